namespace WebSocketSharp.Net.Fakes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Net.Security;
    using System.Security.Authentication;
    using System.Security.Authentication.ExtendedProtection;
    using System.Security.Cryptography.X509Certificates;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of WebSocketSharp.Net.HttpListenerException</summary>
    [StubClass(typeof(HttpListenerException))]
    [DebuggerDisplay("Stub of HttpListenerException")]
    [DebuggerNonUserCode]
    public class StubHttpListenerException : HttpListenerException, IStub<HttpListenerException>, IStubObservable, IPartialStub
    {
        /// <summary>
        /// Per-instance behavior. Null means the stub defers to whichever behavior is current when
        /// a member is reached, read through InstanceBehavior.
        /// </summary>
        private IStubBehavior ___instanceBehavior;
        
        /// <summary>
        /// Per-instance observer. Null likewise defers to the current observer, read through
        /// InstanceObserver.
        /// </summary>
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// Defaults to false. Until a test sets CallBase, a member with no delegate assigned goes
        /// to the stub behavior, never to the real HttpListenerException code.
        /// </summary>
        private bool ___callBase;

        /// <summary>Initializes a new instance of the <see cref="StubHttpListenerException" /> class.</summary>
        public StubHttpListenerException()
        {
            // Any virtual member the base constructor calls runs before this line. At that point
            // every delegate is null and CallBase is false, so such calls reach the stub behavior.
            this.InitializeStub();
        }
        /// <summary>Initializes a new instance of the <see cref="StubHttpListenerException" /> class.</summary>
        /// <param name="errorCode">The <paramref name="errorCode" /> parameter.</param>
        public StubHttpListenerException(int errorCode)
            : base(errorCode)
        {
            // The error code is stored by the base only; ErrorCode on this stub still returns it
            // only when CallBase is true.
            this.InitializeStub();
        }
        /// <summary>Initializes a new instance of the <see cref="StubHttpListenerException" /> class.</summary>
        /// <param name="errorCode">The <paramref name="errorCode" /> parameter.</param>
        /// <param name="message">The <paramref name="message" /> parameter.</param>
        public StubHttpListenerException(int errorCode, string message)
            : base(errorCode, message)
        {
            // The message is kept by the base; Message on this stub reports it only when CallBase
            // is true.
            this.InitializeStub();
        }
        /// <summary>Initializes a new instance of the <see cref="StubHttpListenerException" /> class.</summary>
        /// <param name="serializationInfo">The <paramref name="serializationInfo" /> parameter.</param>
        /// <param name="streamingContext">The <paramref name="streamingContext" /> parameter.</param>
        public StubHttpListenerException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // Properties restored from the serialization info live in the base and are read back
            // only through CallBase.
            this.InitializeStub();
        }
        /// <summary>Gets or sets a value indicating whether the stub should call the base class implementation when the virtual method does not have a delegate assigned.</summary>
        /// <returns>true if the base class implementation should be called; otherwise, false.</returns>
        public bool CallBase { get { return ___callBase;} set { ___callBase = value;} }
        
        /// <summary>Attaches delegates to emulate <see cref="WebSocketSharp.Net.HttpListenerException.HelpLink"/>.</summary>
        public void AttachBackingFieldToHelpLink()
        {
            IStubBehavior behavior = ((IStub)this).InstanceBehavior;
            string value;
            // Attaches only when neither HelpLink delegate is set, CallBase is off and the
            // behavior supplies a value. Once attached, both delegates are non-null, so later
            // calls leave them alone.
            if (HelpLinkGet == null && HelpLinkSetString == null && !___callBase && behavior.TryGetValue<string>(this, out value)) {
                // One holder backs both delegates. A value set through HelpLink is then returned
                // by later gets, starting from the value the behavior supplied.
                StubValueHolder<string> holder = new StubValueHolder<string>(value);
                HelpLinkGet = holder.GetGetter();
                HelpLinkSetString = holder.GetSetter();
            }
        }
        
        /// <summary>Sets the stub of HttpListenerException.GetObjectData(SerializationInfo info, StreamingContext context)</summary>
        public FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> GetObjectDataSerializationInfoStreamingContext;
        
        /// <summary>Sets the serialization info with information about the exception.</summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The observer is notified before any handling, so the call is recorded even when the
            // delegate, base or behavior then throws.
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The observer receives a delegate to this override, so replaying it runs the same
                // dispatch again.
                FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> observerHandler = new FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext>(this.GetObjectData);
                observer.Enter(typeof(System.ComponentModel.Win32Exception), observerHandler, info, context);
            }
            // Dispatch order for every stubbed member is: assigned delegate, then the base when
            // CallBase is true, then the instance behavior. An assigned delegate wins even with
            // CallBase set.
            FakesDelegates.Action<System.Runtime.Serialization.SerializationInfo, System.Runtime.Serialization.StreamingContext> handler = this.GetObjectDataSerializationInfoStreamingContext;
            if (handler != null) {
                handler(info, context);
                return;
            }
            if (___callBase)
            {
                // Returning here keeps the behavior from also being consulted after the real
                // implementation ran.
                base.GetObjectData(info, context);
                return;
            }
            ((IStub)this).InstanceBehavior.VoidResult<StubHttpListenerException>(this, "GetObjectData");
        }
        
        /// <summary>Sets the stub of Exception.get_Data()</summary>
        public FakesDelegates.Func<System.Collections.IDictionary> DataGet;
        
        /// <summary>Gets a collection of key/value pairs that provide additional user-defined information about the exception.</summary>
        /// <returns>An object that implements the <see cref="System.Collections.IDictionary" /> interface and contains a collection of user-defined key/value pairs. By default, the collection is empty.</returns>
        public override System.Collections.IDictionary Data
        {
            get {
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    // The true argument binds the getter of Data; setters pass false, as HelpLink
                    // and Source do.
                    FakesDelegates.Func<System.Collections.IDictionary> observerHandler = (FakesDelegates.Func<System.Collections.IDictionary>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<System.Collections.IDictionary>), this, typeof(System.Exception), "Data", true, typeof (System.Collections.IDictionary));
                    observer.Enter(typeof(System.Exception), observerHandler);
                }
                FakesDelegates.Func<System.Collections.IDictionary> handler = this.DataGet;
                if (handler != null) {
                    return handler();
                }
                if (___callBase)
                {
                    return base.Data;
                }
                // With no delegate and CallBase off, the dictionary returned is whatever the
                // behavior produces, not the exception's own collection.
                return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, System.Collections.IDictionary>(this, "get_Data");
            }
        }
        
        /// <summary>Sets the stub of HttpListenerException.get_ErrorCode()</summary>
        public FakesDelegates.Func<int> ErrorCodeGet;
        
        /// <summary>Gets a Win32 error code.</summary>
        public override int ErrorCode
        {
            get {
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Func<int> observerHandler = (FakesDelegates.Func<int>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<int>), this, typeof(HttpListenerException), "ErrorCode", true, typeof (int));
                    observer.Enter(typeof(HttpListenerException), observerHandler);
                }
                FakesDelegates.Func<int> handler = this.ErrorCodeGet;
                if (handler != null) {
                    return handler();
                }
                if (___callBase)
                {
                    return base.ErrorCode;
                }
                // ErrorCode comes from the behavior here, not from the code given to the
                // constructor, unless ErrorCodeGet is assigned or CallBase is true.
                return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, int>(this, "get_ErrorCode");
            }
        }
        
        /// <summary>Sets the stub of Exception.GetBaseException()</summary>
        public FakesDelegates.Func<System.Exception> GetBaseException01;
        
        /// <summary>When overridden in a derived class, returns the <see cref="T:System.Exception" /> that is the root cause of one or more subsequent exceptions.</summary>
        /// <returns>The first exception.</returns>
        public override System.Exception GetBaseException()
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if (observer != null) {
                FakesDelegates.Func<System.Exception> observerHandler = new FakesDelegates.Func<System.Exception>(this.GetBaseException);
                observer.Enter(typeof(System.Exception), observerHandler);
            }
            FakesDelegates.Func<System.Exception> handler = this.GetBaseException01;
            if (handler != null) {
                return handler();
            }
            if (___callBase)
            {
                return base.GetBaseException();
            }
            return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, System.Exception>(this, "GetBaseException");
        }

        /// <summary>Sets the stub of Exception.get_HelpLink()</summary>
        public FakesDelegates.Func<string> HelpLinkGet;
        
        /// <summary>Sets the stub of Exception.set_HelpLink(String value)</summary>
        public FakesDelegates.Action<string> HelpLinkSetString;
        
        /// <summary>Gets or sets a link to the help file associated with this exception.</summary>
        /// <returns>The Uniform Resource Name (URN) or Universal Resource Locator (URL) for the Help file.</returns>
        public override string HelpLink
        {
            get {
                
                // Runs before the observer and the delegate lookup, so a holder attached here
                // already serves this same get.
                this.AttachBackingFieldToHelpLink();
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Func<string> observerHandler = (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "HelpLink", true, typeof (string));
                    observer.Enter(typeof(System.Exception), observerHandler);
                }
                FakesDelegates.Func<string> handler = this.HelpLinkGet;
                if (handler != null) {
                    return handler();
                }
                if (___callBase)
                {
                    return base.HelpLink;
                }
                return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, string>(this, "get_HelpLink");
            }
            set {
                
                // The setter attaches too, so a HelpLink set before any get is still stored in the
                // holder that later gets read.
                this.AttachBackingFieldToHelpLink();
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Action<string> observerHandler = (FakesDelegates.Action<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Action<string>), this, typeof(System.Exception), "HelpLink", false, typeof (string));
                    observer.Enter(typeof(System.Exception), observerHandler, value);
                }
                FakesDelegates.Action<string> handler = this.HelpLinkSetString;
                if (handler != null) {
                    handler(value);
                    return;
                }
                if (___callBase)
                {
                    base.HelpLink = value;
                    return;
                }
                ((IStub)this).InstanceBehavior.VoidResult<StubHttpListenerException>(this, "set_HelpLink");
            }
        }
        
        /// <summary>Initializes the stub.</summary>
        private void InitializeStub()
        {
        }
        /// <summary>
        /// A null field falls back to the behavior current at call time, so changing the current
        /// behavior affects every stub that has none of its own.
        /// </summary>
        public IStubBehavior InstanceBehavior { get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); } set { ___instanceBehavior = value; } }
        /// <summary>
        /// Same fallback for the observer. When both are absent, no call is recorded.
        /// </summary>
        public IStubObserver InstanceObserver { get { return StubObservers.GetValueOrCurrent(___instanceObserver); } set { ___instanceObserver = value; } }
        /// <summary>Sets the stub of Exception.get_Message()</summary>
        public FakesDelegates.Func<string> MessageGet;
        
        /// <summary>Gets a message that describes the current exception.</summary>
        /// <returns>The error message that explains the reason for the exception, or an empty string("").</returns>
        public override string Message
        {
            get {
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Func<string> observerHandler = (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "Message", true, typeof (string));
                    observer.Enter(typeof(System.Exception), observerHandler);
                }
                FakesDelegates.Func<string> handler = this.MessageGet;
                if (handler != null) {
                    return handler();
                }
                if (___callBase)
                {
                    return base.Message;
                }
                // Message comes from the behavior, not from the message given to the constructor,
                // unless MessageGet is assigned or CallBase is true.
                return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, string>(this, "get_Message");
            }
        }
        
        /// <summary>Sets the stub of Exception.get_Source()</summary>
        public FakesDelegates.Func<string> SourceGet;
        
        /// <summary>Sets the stub of Exception.set_Source(String value)</summary>
        public FakesDelegates.Action<string> SourceSetString;
        
        /// <summary>Attaches delegates to emulate <see cref="WebSocketSharp.Net.HttpListenerException.Source"/>.</summary>
        public void AttachBackingFieldToSource()
        {
            IStubBehavior behavior = ((IStub)this).InstanceBehavior;
            string value;
            // Same conditions as the HelpLink attachment. Source gets its own holder, so the two
            // properties never share a stored value.
            if (SourceGet == null && SourceSetString == null && !___callBase && behavior.TryGetValue<string>(this, out value)) {
                StubValueHolder<string> holder = new StubValueHolder<string>(value);
                SourceGet = holder.GetGetter();
                SourceSetString = holder.GetSetter();
            }
        }
        /// <summary>Gets or sets the name of the application or the object that causes the error.</summary>
        /// <returns>The name of the application or the object that causes the error.</returns>
        public override string Source
        {
            get {
                
                // Attaching on both get and set means whichever is used first creates the holder.
                this.AttachBackingFieldToSource();
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Func<string> observerHandler = (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "Source", true, typeof (string));
                    observer.Enter(typeof(System.Exception), observerHandler);
                }
                FakesDelegates.Func<string> handler = this.SourceGet;
                if (handler != null) {
                    return handler();
                }
                if (___callBase)
                {
                    return base.Source;
                }
                return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, string>(this, "get_Source");
            }
            set {
                
                this.AttachBackingFieldToSource();
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Action<string> observerHandler = (FakesDelegates.Action<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Action<string>), this, typeof(System.Exception), "Source", false, typeof (string));
                    observer.Enter(typeof(System.Exception), observerHandler, value);
                }
                FakesDelegates.Action<string> handler = this.SourceSetString;
                if (handler != null) {
                    handler(value);
                    return;
                }
                if (___callBase)
                {
                    base.Source = value;
                    return;
                }
                ((IStub)this).InstanceBehavior.VoidResult<StubHttpListenerException>(this, "set_Source");
            }
        }
        /// <summary>Sets the stub of Exception.get_StackTrace()</summary>
        public FakesDelegates.Func<string> StackTraceGet;
        
        /// <summary>Gets a string representation of the immediate frames on the call stack.</summary>
        /// <returns>A string that describes the immediate frames of the call stack.</returns>
        public override string StackTrace
        {
            get {
                IStubObserver observer = ((IStubObservable)this).InstanceObserver;
                if (observer != null) {
                    FakesDelegates.Func<string> observerHandler = (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(System.Exception), "StackTrace", true, typeof (string));
                    observer.Enter(typeof(System.Exception), observerHandler);
                }
                FakesDelegates.Func<string> handler = this.StackTraceGet;
                if (handler != null) {
                    return handler();
                }
                if (___callBase)
                {
                    return base.StackTrace;
                }
                return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, string>(this, "get_StackTrace");
            }
        }
        
        /// <summary>Sets the stub of Exception.ToString()</summary>
        public FakesDelegates.Func<string> ToString01;
        
        /// <summary>Creates and returns a string representation of the current exception.</summary>
        /// <returns>A string representation of the current exception.</returns>
        public override string ToString()
        {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if (observer != null) {
                FakesDelegates.Func<string> observerHandler = new FakesDelegates.Func<string>(this.ToString);
                observer.Enter(typeof(System.Runtime.InteropServices.ExternalException), observerHandler);
            }
            FakesDelegates.Func<string> handler = this.ToString01;
            if (handler != null) {
                return handler();
            }
            if (___callBase)
            {
                return base.ToString();
            }
            return ((IStub)this).InstanceBehavior.Result<StubHttpListenerException, string>(this, "ToString");
        }
    }
}
