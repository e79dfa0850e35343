/*
 * Provides a test double for WebSocketSharp.Net.WebHeaderCollection: a subclass whose overridden
 * members can be redirected per test. Every override follows the same steps. First, if an observer
 * is present, it is told about the call, along with a delegate that re-enters this member and the
 * arguments. Then the call goes to the matching public delegate field if one is set. Otherwise it
 * goes to the real base member if CallBase is true. Otherwise it falls to the instance behavior,
 * which produces the result. The observer and the behavior are each held per instance and fall
 * back to a current default when unset.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Runtime.Serialization;
using Microsoft.QualityTools.Testing.Fakes;

namespace WebSocketSharp.Net.Fakes
{
    /// <summary>
    /// Stub type of WebSocketSharp.Net.WebHeaderCollection
    /// </summary>
    [DebuggerDisplay("Stub of WebHeaderCollection")]
    [DebuggerNonUserCode]
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(global::WebSocketSharp.Net.WebHeaderCollection))]
    public class StubWebHeaderCollection : global::WebSocketSharp.Net.WebHeaderCollection, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::WebSocketSharp.Net.WebHeaderCollection>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Null until InstanceBehavior is assigned. While null, the getter reports the current
        /// default behavior instead.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior instanceBehavior;
        /// <summary>
        /// Null until InstanceObserver is assigned. While null, the getter reports the current
        /// default observer, which may itself be null, in which case calls are not reported.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver instanceObserver;
        /// <summary>
        /// Parameterless construction goes through the base WebHeaderCollection constructor, so the
        /// base holds an empty collection that CallBase calls will operate on.
        /// </summary>
        public StubWebHeaderCollection() {
            InitializeStub();
        }
        /// <summary>
        /// Deserialization constructor: the base rebuilds its contents from the serialized data
        /// before stub setup runs.
        /// </summary>
        public StubWebHeaderCollection(SerializationInfo serializationInfo, StreamingContext streamingContext) : 
                base(serializationInfo, streamingContext) {
            InitializeStub();
        }
        private void InitializeStub() {
        }
        /// <summary>
        /// Checked only after the member's delegate field, so a set delegate wins even when
        /// CallBase is true. When false and no delegate is set, the instance behavior decides the
        /// result.
        /// </summary>
        public bool CallBase { get; set; }
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior {
            get {
                // Returns the stored behavior, or the current default when none was assigned.
                // Callers therefore never need to check instanceBehavior themselves.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(instanceBehavior);
            }
            set {
                instanceBehavior = value;
            }
        }
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver {
            get {
                // The default observer is used when none was assigned per instance. Every override
                // reads this through the IStubObservable interface before doing anything else.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(instanceObserver);
            }
            set {
                instanceObserver = value;
            }
        }
        /// <summary>
        /// For example, with AllKeysGet = () =&gt; new[] { "Host" }, this returns that array
        /// whatever the base collection holds, and base.AllKeys is not read.
        /// </summary>
        public override string[] AllKeys {
            get {
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    // BindProperty builds a delegate over this object's AllKeys getter, with the
                    // same Func<string[]> shape the observer expects, so a recorded call can be
                    // re-invoked.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String[]> manager = (Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String[]>)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String[]>), this, typeof(WebHeaderCollection), "AllKeys", true, typeof(System.String[]));
                    observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager);
                }
                if (AllKeysGet != null)
                    return AllKeysGet();
                if (CallBase)
                    return base.AllKeys;
                // The behavior is told the getter's metadata name get_AllKeys, not the property
                // name.
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String[]>(this, "get_AllKeys");
            }
        }
        /// <summary>
        /// Replacement body for the AllKeys getter. Leave null to fall through to CallBase or the
        /// behavior.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String[]> AllKeysGet;
        public override void Add(string name, string value) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The delegate is bound to this.Add, so re-invoking it goes back through this
                // override and its dispatch steps, not straight to the base.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.String>(this.Add);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, name, value);
            }
            // Void members use VoidResult rather than Result, since the behavior has no value to
            // supply. Only one of the three branches runs per call.
            if (AddStringString != null)
                AddStringString(name, value);
            else if (CallBase)
                base.Add(name, value);
            else
                ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubWebHeaderCollection>(this, "Add");
        }
        /// <summary>
        /// Replacement for Add(name, value). Setting it has no effect on Set, which has its own
        /// field.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.String> AddStringString;
        public override void Clear() {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The method group Clear is taken with no arguments, and the observer is told the
                // declaring type is WebHeaderCollection.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action(this.Clear);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager);
            }
            if (Clear01 != null)
                Clear01();
            else if (CallBase)
                base.Clear();
            else
                ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubWebHeaderCollection>(this, "Clear");
        }
        /// <summary>
        /// Replacement body for Clear. With CallBase false and this null, the base collection is
        /// left untouched.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Clear01;
        public override int Count {
            get {
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    // Count is a property, so its delegate comes from BindProperty rather than a
                    // method group, as for AllKeys and Keys.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32> manager = (Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32>)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32>), this, typeof(WebHeaderCollection), "Count", true, typeof(System.Int32));
                    observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager);
                }
                // With CountGet = () => 3, Count reports 3 even if the base collection is empty.
                // CallBase is not consulted once a delegate is set.
                if (CountGet != null)
                    return CountGet();
                if (CallBase)
                    return base.Count;
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.Int32>(this, "get_Count");
            }
        }
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32> CountGet;
        /// <summary>
        /// Get(int) and Get(string) both report the name "Get" to the behavior, so a behavior
        /// cannot tell the two overloads apart by name alone.
        /// </summary>
        public override string Get(int index) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The explicit Func<int, string> type picks the int overload of Get from the
                // method group.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String>(this.Get);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, index);
            }
            if (GetInt32 != null)
                return GetInt32(index);
            if (CallBase)
                return base.Get(index);
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String>(this, "Get");
        }
        /// <summary>
        /// Replacement for the index-based Get. It receives the index unchanged, and any range
        /// checking is left to the delegate.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String> GetInt32;
        public override string Get(string name) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Here Func<string, string> selects the name-based Get overload for the observer
                // delegate.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.String>(this.Get);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, name);
            }
            if (GetString != null)
                return GetString(name);
            if (CallBase)
                return base.Get(name);
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String>(this, "Get");
        }
        /// <summary>
        /// Replacement for Get(string). It receives the header name as passed by the caller.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.String> GetString;
        public override IEnumerator GetEnumerator() {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The observer gets a delegate over this.GetEnumerator, so replaying it re-enters
                // this override.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.IEnumerator> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.IEnumerator>(this.GetEnumerator);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager);
            }
            // GetEnumerator01 takes precedence, letting a test enumerate a fixed sequence
            // regardless of the base collection's contents.
            if (GetEnumerator01 != null)
                return GetEnumerator01();
            if (CallBase)
                return base.GetEnumerator();
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.Collections.IEnumerator>(this, "GetEnumerator");
        }
        /// <summary>
        /// Replacement body for GetEnumerator.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<IEnumerator> GetEnumerator01;
        public override string GetKey(int index) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Func<int, string> binds to GetKey here; the same delegate shape is used for
                // Get(int), but the target differs.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String>(this.GetKey);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, index);
            }
            if (GetKeyInt32 != null)
                return GetKeyInt32(index);
            if (CallBase)
                return base.GetKey(index);
            // The behavior is told "GetKey" when no delegate is set and CallBase is false.
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String>(this, "GetKey");
        }
        /// <summary>
        /// Replacement body for GetKey, receiving the index.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String> GetKeyInt32;
        public override void GetObjectData(SerializationInfo serializationInfo, StreamingContext streamingContext) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Both serialization arguments are forwarded to the observer in the order they
                // were received.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext>(this.GetObjectData);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, serializationInfo, streamingContext);
            }
            // When CallBase is true and no delegate is set, the real serialization writes the base
            // collection's data into serializationInfo.
            if (GetObjectDataSerializationInfoStreamingContext != null)
                GetObjectDataSerializationInfoStreamingContext(serializationInfo, streamingContext);
            else if (CallBase)
                base.GetObjectData(serializationInfo, streamingContext);
            else
                ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubWebHeaderCollection>(this, "GetObjectData");
        }
        /// <summary>
        /// Replacement for GetObjectData. It receives the same SerializationInfo and
        /// StreamingContext the caller passed.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<SerializationInfo, StreamingContext> GetObjectDataSerializationInfoStreamingContext;
        public override string[] GetValues(int index) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Func<int, string[]> selects the index-based GetValues overload for the observer
                // delegate.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String[]> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String[]>(this.GetValues);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, index);
            }
            if (GetValuesInt32 != null)
                return GetValuesInt32(index);
            if (CallBase)
                return base.GetValues(index);
            // Like Get, both GetValues overloads report the same name "GetValues" to the behavior.
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String[]>(this, "GetValues");
        }
        /// <summary>
        /// Replacement for GetValues(int).
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32, System.String[]> GetValuesInt32;
        public override string[] GetValues(string header) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Func<string, string[]> selects the header-name overload of GetValues.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.String[]> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.String[]>(this.GetValues);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, header);
            }
            if (GetValuesString != null)
                return GetValuesString(header);
            if (CallBase)
                return base.GetValues(header);
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String[]>(this, "GetValues");
        }
        /// <summary>
        /// Replacement for GetValues(string), receiving the header name.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.String[]> GetValuesString;
        public override NameObjectCollectionBase.KeysCollection Keys {
            get {
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    // Keys returns NameObjectCollectionBase.KeysCollection, so the bound getter
                    // delegate uses that return type.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Specialized.NameObjectCollectionBase.KeysCollection> manager = (Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Specialized.NameObjectCollectionBase.KeysCollection>)Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Specialized.NameObjectCollectionBase.KeysCollection>), this, typeof(WebHeaderCollection), "Keys", true, typeof(System.Collections.Specialized.NameObjectCollectionBase.KeysCollection));
                    observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager);
                }
                if (KeysGet != null)
                    return KeysGet();
                if (CallBase)
                    return base.Keys;
                // Reported to the behavior under the getter name get_Keys.
                return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.Collections.Specialized.NameObjectCollectionBase.KeysCollection>(this, "get_Keys");
            }
        }
        /// <summary>
        /// Replacement body for the Keys getter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Specialized.NameObjectCollectionBase.KeysCollection> KeysGet;
        public override void OnDeserialization(object sender) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The sender argument is passed to the observer as the single call argument.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Object> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Object>(this.OnDeserialization);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, sender);
            }
            // Only runs OnDeserializationObject, the base method or the behavior, never more than
            // one of them.
            if (OnDeserializationObject != null)
                OnDeserializationObject(sender);
            else if (CallBase)
                base.OnDeserialization(sender);
            else
                ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubWebHeaderCollection>(this, "OnDeserialization");
        }
        /// <summary>
        /// Replacement for OnDeserialization, receiving the sender.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Object> OnDeserializationObject;
        public override void Remove(string name) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Action<string> binds this.Remove so a recorded Remove can be replayed through
                // this override.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String>(this.Remove);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, name);
            }
            // With neither RemoveString nor CallBase set, the base collection is not modified by
            // this call.
            if (RemoveString != null)
                RemoveString(name);
            else if (CallBase)
                base.Remove(name);
            else
                ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubWebHeaderCollection>(this, "Remove");
        }
        /// <summary>
        /// Replacement body for Remove(name).
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> RemoveString;
        public override void Set(string name, string value) {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Set has the same (string, string) shape as Add, so the observer distinguishes
                // them only by the bound method.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.String>(this.Set);
                observer.Enter(typeof(global::WebSocketSharp.Net.WebHeaderCollection), manager, name, value);
            }
            // Dispatches independently of Add: SetStringString handles Set calls, and
            // AddStringString has no effect here.
            if (SetStringString != null)
                SetStringString(name, value);
            else if (CallBase)
                base.Set(name, value);
            else
                ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubWebHeaderCollection>(this, "Set");
        }
        /// <summary>
        /// Replacement body for Set(name, value).
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.String> SetStringString;
        public override string ToString() {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // Bound to this ToString, so replaying the observer delegate re-enters this
                // override.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> manager = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String>(ToString);
                // Unlike every other member here, the observer is told the declaring type is
                // System.Object, since ToString is declared there.
                observer.Enter(typeof(System.Object), manager);
            }
            if (ToString01 != null)
                return ToString01();
            if (CallBase)
                return base.ToString();
            // With no delegate and CallBase false, even ToString's text comes from the behavior.
            return ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.Result<StubWebHeaderCollection, System.String>(this, "ToString");
        }
        /// <summary>
        /// Replacement body for ToString. It takes precedence over CallBase.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> ToString01;
    }
}
