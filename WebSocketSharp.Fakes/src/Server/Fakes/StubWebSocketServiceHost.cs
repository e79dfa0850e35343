/*
 * Provides a Microsoft Fakes stub of WebSocketServiceHost whose overridden members can be replaced
 * per test by assigning public delegate fields. Every override follows the same order. First, the
 * KeepClean and WaitTime accessors try to attach a backing value. Next, any instance observer is
 * told of the call. Then the matching delegate runs if it is set, and otherwise the instance
 * behavior supplies the result by member name. The CallBase flag, the behavior and the observer
 * are per-instance state that all overrides read, and delegate fields are read afresh on each
 * call.
 */
namespace WebSocketSharp.Server.Fakes {
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using System;
    
    
    /// <summary>Stub type of WebSocketSharp.Server.WebSocketServiceHost</summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::WebSocketSharp.Server.WebSocketServiceHost))]
    [System.Diagnostics.DebuggerDisplayAttribute("Stub of WebSocketServiceHost")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StubWebSocketServiceHost : global::WebSocketSharp.Server.WebSocketServiceHost, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::WebSocketSharp.Server.WebSocketServiceHost>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub {
        
        /// <summary>
        /// Within this class it is read only by the AttachBackingFieldTo methods, where true stops
        /// a backing value from being attached.
        /// </summary>
        private bool ___callBase;
        
        /// <summary>
        /// Null until a behavior is assigned; the overrides read it through the InstanceBehavior
        /// property rather than directly.
        /// </summary>
        private IStubBehavior ___instanceBehavior;
        
        /// <summary>
        /// Null until an observer is assigned; each override calls Enter only when the resolved
        /// observer is not null.
        /// </summary>
        private IStubObserver ___instanceObserver;
        
        /// <summary>Gets or sets a value indicating whether the corresponding members on the base class should be called if there is no behavior specified.</summary>
        public bool CallBase {
            get {
                return this.___callBase;
            }
            set {
                // Changing this after a backing value has been attached does not remove the getter
                // and setter delegates already installed.
                this.___callBase = value;
            }
        }
        
        /// <summary>Gets or sets the instance behavior.</summary>
        public IStubBehavior InstanceBehavior {
            get {
                // Returns the assigned behavior, or what StubBehaviors.GetValueOrCurrent supplies
                // in its place when the field is null.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set {
                // Takes effect on the next call, but delegates already installed by an
                // AttachBackingFieldTo method stay in place and keep bypassing the behavior for
                // that property.
                this.___instanceBehavior = value;
            }
        }
        
        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver {
            get {
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set {
                this.___instanceObserver = value;
            }
        }
        
        /// <summary>Initializes a new instance</summary>
        public StubWebSocketServiceHost() {
            // The InitializeStub body is empty, so a new stub starts with every delegate null,
            // CallBase false, and no assigned behavior or observer.
            this.InitializeStub();
        }
        
        /// <summary>
        /// Has an empty body; the constructor calls it and nothing is set up here.
        /// </summary>
        private void InitializeStub() {
        }
        
        /// <summary>Sets the stub of WebSocketServiceHost.CreateSession()</summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketBehavior> CreateSession01;
        
        /// <summary>Sets the backing field for property WebSocketSharp.Server.WebSocketServiceHost.KeepClean with the getter and setter set to null. If a getter or setter is set, the back will not be used.</summary>
        public void AttachBackingFieldToKeepClean() {
            // Read through the interface property so that an unassigned behavior is resolved
            // before use.
            IStubBehavior hook = ((IStub)this).InstanceBehavior;
            bool backingValue;
            // Attaches only when neither accessor delegate is set and CallBase is false, so a
            // delegate a test assigned is never overwritten. Once attached, the non-null getter
            // makes every later call skip this block.
            if (((this.KeepCleanGet == null) 
                        && ((this.KeepCleanSetBoolean == null) 
                        && (this.___callBase == false)))) {
                // If the behavior yields no value, nothing is attached, and both accessors keep
                // falling back to the behavior by name.
                if (hook.TryGetValue<bool>(this, out backingValue)) {
                    // Both delegates come from one holder, so a value written through the setter
                    // is read back by the getter. For example, if the behavior yields true, a read
                    // returns true; after a write of false, the next read returns false.
                    StubValueHolder<bool> holder = new StubValueHolder<bool>(backingValue);
                    this.KeepCleanGet = holder.GetGetter();
                    this.KeepCleanSetBoolean = holder.GetSetter();
                }
            }
        }
        
        /// <summary>Sets the delegate that will be used instead of the getter and setter for the property WebSocketSharp.Server.WebSocketServiceHost.KeepClean</summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> KeepCleanGet;
        
        /// <summary>
        /// Replaces the KeepClean setter. It pairs with KeepCleanGet, and setting either one stops
        /// AttachBackingFieldToKeepClean from attaching a backing value.
        /// </summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> KeepCleanSetBoolean;
        
        /// <summary>Sets the delegate that will be used instead of the getter and setter for the property WebSocketSharp.Server.WebSocketServiceHost.Path</summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> PathGet;
        
        /// <summary>Sets the delegate that will be used instead of the getter and setter for the property WebSocketSharp.Server.WebSocketServiceHost.Sessions</summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketSessionManager> SessionsGet;
        
        /// <summary>Sets the delegate that will be used instead of the getter and setter for the property WebSocketSharp.Server.WebSocketServiceHost.Type</summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Type> TypeGet;
        
        /// <summary>Sets the backing field for property WebSocketSharp.Server.WebSocketServiceHost.WaitTime with the getter and setter set to null. If a getter or setter is set, the back will not be used.</summary>
        public void AttachBackingFieldToWaitTime() {
            // Same steps as AttachBackingFieldToKeepClean, applied to WaitTime with TimeSpan
            // values and its own delegate pair.
            IStubBehavior hook = ((IStub)this).InstanceBehavior;
            global::System.TimeSpan backingValue;
            if (((this.WaitTimeGet == null) 
                        && ((this.WaitTimeSetTimeSpan == null) 
                        && (this.___callBase == false)))) {
                if (hook.TryGetValue<global::System.TimeSpan>(this, out backingValue)) {
                    StubValueHolder<global::System.TimeSpan> holder = new StubValueHolder<global::System.TimeSpan>(backingValue);
                    this.WaitTimeGet = holder.GetGetter();
                    this.WaitTimeSetTimeSpan = holder.GetSetter();
                }
            }
        }
        
        /// <summary>Sets the delegate that will be used instead of the getter and setter for the property WebSocketSharp.Server.WebSocketServiceHost.WaitTime</summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.TimeSpan> WaitTimeGet;
        
        /// <summary>
        /// Replaces the WaitTime setter. Setting it or WaitTimeGet stops
        /// AttachBackingFieldToWaitTime from attaching a backing value.
        /// </summary>
        [Microsoft.QualityTools.Testing.Fakes.FakesImplementationAttribute(Microsoft.QualityTools.Testing.Fakes.FakesImplementationOptions.Instance)]
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.TimeSpan> WaitTimeSetTimeSpan;
        
        /// <summary>Stub for CreateSession</summary>
        protected override global::WebSocketSharp.Server.WebSocketBehavior CreateSession() {
            // The observer is resolved on each call, so one assigned partway through a test sees
            // only later calls.
            var observer = ((IStubObservable)this).InstanceObserver;
            if ((observer != null)) {
                // The delegate handed to the observer points at this override itself, not at the
                // base CreateSession.
                var callee = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketBehavior>(this.CreateSession);
                observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee);
            }
            // Copied to a local so the null check and the invocation use the same delegate even if
            // the field is reassigned between them.
            var stub = this.CreateSession01;
            if ((stub != null)) {
                return stub();
            }
            else {
                // With no delegate assigned, the behavior decides the returned session object,
                // keyed by the method name CreateSession.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketServiceHost, WebSocketSharp.Server.WebSocketBehavior>(this, "CreateSession");
            }
        }
        
        /// <summary>Stub for KeepClean</summary>
        public override bool KeepClean {
            get {
                // Runs before anything else on every read, so the first access may install the
                // KeepCleanGet delegate that this same call then reads below.
                this.AttachBackingFieldToKeepClean();
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    // Binds a delegate to the KeepClean property of this instance for the
                    // observer; true selects the getter.
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "KeepClean", true, typeof(bool))));
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee);
                }
                var stub = this.KeepCleanGet;
                if ((stub != null)) {
                    return stub();
                }
                else {
                    // The string is the compiled accessor name get_KeepClean, which lets the
                    // behavior tell this getter apart from the setter.
                    return ((IStub)this).InstanceBehavior.Result<StubWebSocketServiceHost, bool>(this, "get_KeepClean");
                }
            }
            set {
                // Runs the same attach step as the getter, so a write as the first access can also
                // install the holder delegates before the value is handled.
                this.AttachBackingFieldToKeepClean();
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    // False selects the setter, and the new value is passed to Enter so the
                    // observer sees the argument.
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "KeepClean", false, typeof(bool))));
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee, value);
                }
                // With no setter delegate, the write goes to the behavior as set_KeepClean, and
                // this class keeps no copy of the value.
                var stub = this.KeepCleanSetBoolean;
                if ((stub != null)) {
                    stub(value);
                }
                else {
                    ((IStub)this).InstanceBehavior.VoidResult<StubWebSocketServiceHost>(this, "set_KeepClean");
                }
            }
        }
        
        /// <summary>Stub for Path</summary>
        public override string Path {
            // Only a getter is overridden, so Path has no setter delegate and no backing-field
            // step.
            get {
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "Path", true, typeof(string))));
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee);
                }
                var stub = this.PathGet;
                if ((stub != null)) {
                    return stub();
                }
                else {
                    // With PathGet unset, the returned string is whatever the behavior produces
                    // for get_Path.
                    return ((IStub)this).InstanceBehavior.Result<StubWebSocketServiceHost, string>(this, "get_Path");
                }
            }
        }
        
        /// <summary>Stub for Sessions</summary>
        public override global::WebSocketSharp.Server.WebSocketSessionManager Sessions {
            // Getter only, following the same observer, then delegate, then behavior order as
            // Path.
            get {
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketSessionManager>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.WebSocketSessionManager>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "Sessions", true, typeof(WebSocketSharp.Server.WebSocketSessionManager))));
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee);
                }
                var stub = this.SessionsGet;
                if ((stub != null)) {
                    return stub();
                }
                else {
                    return ((IStub)this).InstanceBehavior.Result<StubWebSocketServiceHost, WebSocketSharp.Server.WebSocketSessionManager>(this, "get_Sessions");
                }
            }
        }
        
        /// <summary>Stub for Type</summary>
        public override global::System.Type Type {
            // Same pattern as Path: the System.Type comes from TypeGet when it is set, or from the
            // behavior as get_Type.
            get {
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Type>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "Type", true, typeof(global::System.Type))));
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee);
                }
                var stub = this.TypeGet;
                if ((stub != null)) {
                    return stub();
                }
                else {
                    return ((IStub)this).InstanceBehavior.Result<StubWebSocketServiceHost, System.Type>(this, "get_Type");
                }
            }
        }
        
        /// <summary>Stub for WaitTime</summary>
        public override global::System.TimeSpan WaitTime {
            get {
                // Like KeepClean, WaitTime may gain holder-backed delegates here on its first
                // access.
                this.AttachBackingFieldToWaitTime();
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.TimeSpan>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.TimeSpan>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "WaitTime", true, typeof(global::System.TimeSpan))));
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee);
                }
                var stub = this.WaitTimeGet;
                if ((stub != null)) {
                    return stub();
                }
                else {
                    // With neither a delegate nor an attached value, the TimeSpan comes from the
                    // behavior under get_WaitTime.
                    return ((IStub)this).InstanceBehavior.Result<StubWebSocketServiceHost, System.TimeSpan>(this, "get_WaitTime");
                }
            }
            set {
                this.AttachBackingFieldToWaitTime();
                var observer = ((IStubObservable)this).InstanceObserver;
                if ((observer != null)) {
                    var callee = ((Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.TimeSpan>)(StubRuntime.BindProperty(typeof(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.TimeSpan>), this, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), "WaitTime", false, typeof(global::System.TimeSpan))));
                    // The new TimeSpan reaches the observer before the setter delegate or the
                    // behavior handles it.
                    observer.Enter(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), callee, value);
                }
                // When set, the setter delegate receives the value; when it is null, the behavior
                // is told of set_WaitTime instead.
                var stub = this.WaitTimeSetTimeSpan;
                if ((stub != null)) {
                    stub(value);
                }
                else {
                    ((IStub)this).InstanceBehavior.VoidResult<StubWebSocketServiceHost>(this, "set_WaitTime");
                }
            }
        }
    }
}
