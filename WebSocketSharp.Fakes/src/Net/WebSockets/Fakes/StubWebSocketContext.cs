/*
 * Stands in for WebSocketContext in tests, letting a test choose what each overridden read-only
 * property returns and watch which properties the code under test reads. Each of the 17 getters
 * follows the same three steps: report the call to the observer if one is set, return the result
 * of the matching public delegate field if that field is non-null, and otherwise ask the stub
 * behavior for a value under the accessor's "get_" name. Behavior and observer are per-instance
 * fields that, when left null, resolve to the Fakes runtime's current defaults on each read. A
 * test only needs to assign the delegates it cares about, for example HostGet = () => "localhost",
 * after which Host returns "localhost" while the other properties still defer to the behavior.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Net;
using System.Security.Principal;

using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using WebSocketSharp.Net;

namespace WebSocketSharp.Net.WebSockets.Fakes
{
    /// <summary>Stub type of WebSocketSharp.Net.WebSockets.WebSocketContext</summary>
    [StubClass(typeof(WebSocketContext))]
    [DebuggerDisplay("Stub of WebSocketContext")]
    [DebuggerNonUserCode]
    public class StubWebSocketContext : WebSocketContext, IStub<WebSocketContext>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>Sets the stub of WebSocketContext.get_CookieCollection()</summary>
        public FakesDelegates.Func<CookieCollection> CookieCollectionGet;
        /// <summary>Sets the stub of WebSocketContext.get_Headers()</summary>
        public FakesDelegates.Func<NameValueCollection> HeadersGet;
        /// <summary>Sets the stub of WebSocketContext.get_Host()</summary>
        public FakesDelegates.Func<string> HostGet;
        /// <summary>Sets the stub of WebSocketContext.get_IsAuthenticated()</summary>
        public FakesDelegates.Func<bool> IsAuthenticatedGet;
        /// <summary>Sets the stub of WebSocketContext.get_IsLocal()</summary>
        public FakesDelegates.Func<bool> IsLocalGet;
        /// <summary>Sets the stub of WebSocketContext.get_IsSecureConnection()</summary>
        public FakesDelegates.Func<bool> IsSecureConnectionGet;
        /// <summary>Sets the stub of WebSocketContext.get_IsWebSocketRequest()</summary>
        public FakesDelegates.Func<bool> IsWebSocketRequestGet;
        /// <summary>Sets the stub of WebSocketContext.get_Origin()</summary>
        public FakesDelegates.Func<string> OriginGet;
        /// <summary>Sets the stub of WebSocketContext.get_QueryString()</summary>
        public FakesDelegates.Func<NameValueCollection> QueryStringGet;
        /// <summary>Sets the stub of WebSocketContext.get_RequestUri()</summary>
        public FakesDelegates.Func<Uri> RequestUriGet;
        /// <summary>Sets the stub of WebSocketContext.get_SecWebSocketKey()</summary>
        public FakesDelegates.Func<string> SecWebSocketKeyGet;
        /// <summary>Sets the stub of WebSocketContext.get_SecWebSocketProtocols()</summary>
        public FakesDelegates.Func<IEnumerable<string>> SecWebSocketProtocolsGet;
        /// <summary>Sets the stub of WebSocketContext.get_SecWebSocketVersion()</summary>
        public FakesDelegates.Func<string> SecWebSocketVersionGet;
        /// <summary>Sets the stub of WebSocketContext.get_ServerEndPoint()</summary>
        public FakesDelegates.Func<IPEndPoint> ServerEndPointGet;
        /// <summary>Sets the stub of WebSocketContext.get_User()</summary>
        public FakesDelegates.Func<IPrincipal> UserGet;
        /// <summary>Sets the stub of WebSocketContext.get_UserEndPoint()</summary>
        public FakesDelegates.Func<IPEndPoint> UserEndPointGet;
        /// <summary>Sets the stub of WebSocketContext.get_WebSocket()</summary>
        public FakesDelegates.Func<WebSocketSharp.WebSocket> WebSocketGet;

        /// <summary>
        /// Per-instance behavior; null means "use the runtime's current behavior", resolved afresh
        /// on every InstanceBehavior read rather than captured once.
        /// </summary>
        private IStubBehavior ___instanceBehavior;
        /// <summary>
        /// Per-instance observer; null means the getters fall back to whatever observer the runtime
        /// currently supplies, which may itself be null.
        /// </summary>
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// Plain auto-property required by IPartialStub; none of the getters in this class read it,
        /// so setting it does not change what they return.
        /// </summary>
        public bool CallBase { get; set; }
        /// <summary>Gets or sets the behavior of the stub.</summary>
        public IStubBehavior InstanceBehavior
        {
            // Passes the stored field through GetValueOrCurrent, so clearing the field to null
            // returns the stub to the runtime-wide behavior instead of leaving it without one.
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            // Stores the value as given, including null, so a later read can fall back to the
            // current default.
            set { ___instanceBehavior = value; }
        }
        /// <summary>Gets or sets the observer of the stub.</summary>
        public IStubObserver InstanceObserver
        {
            // The getters read this through the IStubObservable interface, so the fallback applies
            // there as well; a null result skips the Enter notification.
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            // Setting null removes any per-instance observer and hands observation back to the
            // runtime's current one.
            set { ___instanceObserver = value; }
        }

        /// <summary>Initializes a new instance</summary>
        public StubWebSocketContext()
        {
            // A new instance starts with every delegate field null and no per-instance behavior or
            // observer, so until a test assigns something each property read goes to the behavior.
            this.InitializeStub();
        }

        /// <summary>Sets the stub of WebSocketContext.get_CookieCollection()</summary>
        public override CookieCollection CookieCollection
        {
            get
            {
                // The observer is fetched through the interface on each read, so one installed
                // after construction still sees this call.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<CookieCollection>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<CookieCollection>), this, typeof(WebSocketContext), "CookieCollection", true, typeof(WebSocketSharp.Net.CookieCollection)));
                // Copying the public field to a local before the null check means a concurrent
                // reassignment to null between the check and the invocation cannot cause a null
                // delegate call.
                var func = CookieCollectionGet;
                if (func != null)
                    return func();
                // Reached only when CookieCollectionGet is null; the behavior receives this stub
                // and the accessor name "get_CookieCollection" and decides the result, so the
                // outcome depends entirely on which behavior is in effect.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, CookieCollection>(this, "get_CookieCollection");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_Headers()</summary>
        public override NameValueCollection Headers
        {
            get
            {
                // The observer is notified before the delegate runs, so the read is recorded even
                // if HeadersGet throws.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<NameValueCollection>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<NameValueCollection>), this, typeof(WebSocketContext), "Headers", true, typeof(System.Collections.Specialized.NameValueCollection)));
                // Whatever collection the delegate returns is handed back as is; a fresh
                // collection per call or a shared one is the test's choice.
                var func = HeadersGet;
                if (func != null)
                    return func();
                // The generic arguments tell the behavior both the stub type and
                // NameValueCollection as the expected return type.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, NameValueCollection>(this, "get_Headers");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_Host()</summary>
        public override string Host
        {
            get
            {
                // Enter receives a delegate bound by StubRuntime.BindProperty to this instance's
                // Host getter on WebSocketContext, identifying which member was read.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(WebSocketContext), "Host", true, typeof(string)));
                // For example, with HostGet = () => "example:8080", every Host read returns
                // "example:8080" without consulting the behavior.
                var func = HostGet;
                if (func != null)
                    return func();
                // The string "get_Host" must match the accessor name, since it is the key the
                // behavior is given for this property.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, string>(this, "get_Host");
            }
        }
        /// <summary>Initializes the stub</summary>
        private void InitializeStub()
        {
        }
        /// <summary>Sets the stub of WebSocketContext.get_IsAuthenticated()</summary>
        public override bool IsAuthenticated
        {
            get
            {
                // Same notification step as the other getters, with the bound delegate typed as a
                // bool-returning getter.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<bool>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<bool>), this, typeof(WebSocketContext), "IsAuthenticated", true, typeof(bool)));
                // A delegate returning a constant, such as () => true, makes IsAuthenticated fixed
                // for the stub's lifetime; a closure over a test variable lets it change between
                // reads.
                var func = IsAuthenticatedGet;
                if (func != null)
                    return func();
                // With no delegate the bool comes from the behavior for "get_IsAuthenticated".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, bool>(this, "get_IsAuthenticated");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_IsLocal()</summary>
        public override bool IsLocal
        {
            get
            {
                // Notification happens on each read, so a property read twice is reported twice.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<bool>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<bool>), this, typeof(WebSocketContext), "IsLocal", true, typeof(bool)));
                // IsLocalGet is read at call time, so assigning it after the stub is handed to the
                // code under test still takes effect on the next read.
                var func = IsLocalGet;
                if (func != null)
                    return func();
                // Falls back to the behavior under "get_IsLocal" when no delegate is assigned.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, bool>(this, "get_IsLocal");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_IsSecureConnection()</summary>
        public override bool IsSecureConnection
        {
            get
            {
                // Each getter binds its own property name, here "IsSecureConnection", so the
                // observer can tell the reads apart.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<bool>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<bool>), this, typeof(WebSocketContext), "IsSecureConnection", true, typeof(bool)));
                // Assigning null to IsSecureConnectionGet later sends subsequent reads back to the
                // behavior.
                var func = IsSecureConnectionGet;
                if (func != null)
                    return func();
                // Behavior result for "get_IsSecureConnection", used only when the delegate is
                // null.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, bool>(this, "get_IsSecureConnection");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_IsWebSocketRequest()</summary>
        public override bool IsWebSocketRequest
        {
            get
            {
                // Reports the IsWebSocketRequest read before any value is produced.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<bool>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<bool>), this, typeof(WebSocketContext), "IsWebSocketRequest", true, typeof(bool)));
                // The delegate is invoked on every read rather than cached, so side effects in it
                // repeat per read.
                var func = IsWebSocketRequestGet;
                if (func != null)
                    return func();
                // Behavior result for "get_IsWebSocketRequest" when no delegate is set.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, bool>(this, "get_IsWebSocketRequest");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_Origin()</summary>
        public override string Origin
        {
            get
            {
                // Observer notification for Origin, bound with string as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(WebSocketContext), "Origin", true, typeof(string)));
                // OriginGet may return null; that null is passed straight to the caller without
                // falling through to the behavior.
                var func = OriginGet;
                if (func != null)
                    return func();
                // Only a null delegate, not a null result, leads to this behavior call.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, string>(this, "get_Origin");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_QueryString()</summary>
        public override NameValueCollection QueryString
        {
            get
            {
                // Notification for QueryString, bound with NameValueCollection as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<NameValueCollection>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<NameValueCollection>), this, typeof(WebSocketContext), "QueryString", true, typeof(System.Collections.Specialized.NameValueCollection)));
                // The delegate decides the collection's contents; nothing here relates them to
                // RequestUri or Headers, so a test must keep them consistent itself.
                var func = QueryStringGet;
                if (func != null)
                    return func();
                // Behavior result under "get_QueryString".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, NameValueCollection>(this, "get_QueryString");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_RequestUri()</summary>
        public override Uri RequestUri
        {
            get
            {
                // Notification for RequestUri, bound with System.Uri as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<Uri>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<Uri>), this, typeof(WebSocketContext), "RequestUri", true, typeof(System.Uri)));
                // RequestUriGet is independent of HostGet and QueryStringGet; setting one does not
                // affect what the others return.
                var func = RequestUriGet;
                if (func != null)
                    return func();
                // Behavior result under "get_RequestUri" when the delegate is null.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, Uri>(this, "get_RequestUri");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_SecWebSocketKey()</summary>
        public override string SecWebSocketKey
        {
            get
            {
                // Notification for SecWebSocketKey, bound with string as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(WebSocketContext), "SecWebSocketKey", true, typeof(string)));
                // The returned key string is passed on unchanged; no format check happens in this
                // getter.
                var func = SecWebSocketKeyGet;
                if (func != null)
                    return func();
                // Behavior result under "get_SecWebSocketKey".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, string>(this, "get_SecWebSocketKey");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_SecWebSocketProtocols()</summary>
        public override IEnumerable<string> SecWebSocketProtocols
        {
            get
            {
                // Notification for SecWebSocketProtocols, bound with IEnumerable of string as the
                // return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<IEnumerable<string>>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<IEnumerable<string>>), this, typeof(WebSocketContext), "SecWebSocketProtocols", true, typeof(System.Collections.Generic.IEnumerable<string>)));
                // The sequence is returned without being enumerated here, so a lazy sequence is
                // only evaluated when the caller iterates it.
                var func = SecWebSocketProtocolsGet;
                if (func != null)
                    return func();
                // Behavior result under "get_SecWebSocketProtocols", typed as IEnumerable of
                // string.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, IEnumerable<string>>(this, "get_SecWebSocketProtocols");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_SecWebSocketVersion()</summary>
        public override string SecWebSocketVersion
        {
            get
            {
                // Notification for SecWebSocketVersion, bound with string as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<string>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<string>), this, typeof(WebSocketContext), "SecWebSocketVersion", true, typeof(string)));
                // The version string returned here is not compared with any other property; the
                // delegate alone decides it.
                var func = SecWebSocketVersionGet;
                if (func != null)
                    return func();
                // Behavior result under "get_SecWebSocketVersion".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, string>(this, "get_SecWebSocketVersion");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_ServerEndPoint()</summary>
        public override IPEndPoint ServerEndPoint
        {
            get
            {
                // Notification for ServerEndPoint, bound with IPEndPoint as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<IPEndPoint>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<IPEndPoint>), this, typeof(WebSocketContext), "ServerEndPoint", true, typeof(System.Net.IPEndPoint)));
                // ServerEndPointGet and UserEndPointGet are separate fields, so the two ends of
                // the connection are configured independently.
                var func = ServerEndPointGet;
                if (func != null)
                    return func();
                // Behavior result under "get_ServerEndPoint".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, IPEndPoint>(this, "get_ServerEndPoint");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_User()</summary>
        public override IPrincipal User
        {
            get
            {
                // Notification for User, bound with IPrincipal as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<IPrincipal>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<IPrincipal>), this, typeof(WebSocketContext), "User", true, typeof(System.Security.Principal.IPrincipal)));
                // UserGet and IsAuthenticatedGet are not linked; a test wanting a principal whose
                // identity matches IsAuthenticated must set both.
                var func = UserGet;
                if (func != null)
                    return func();
                // Behavior result under "get_User".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, IPrincipal>(this, "get_User");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_UserEndPoint()</summary>
        public override IPEndPoint UserEndPoint
        {
            get
            {
                // Notification for UserEndPoint, bound with IPEndPoint as the return type.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<IPEndPoint>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<IPEndPoint>), this, typeof(WebSocketContext), "UserEndPoint", true, typeof(System.Net.IPEndPoint)));
                // Returns whatever endpoint object the delegate gives, including null.
                var func = UserEndPointGet;
                if (func != null)
                    return func();
                // Behavior result under "get_UserEndPoint".
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, IPEndPoint>(this, "get_UserEndPoint");
            }
        }
        /// <summary>Sets the stub of WebSocketContext.get_WebSocket()</summary>
        public override WebSocketSharp.WebSocket WebSocket
        {
            get
            {
                // Notification for WebSocket, bound with the library's WebSocket type through the
                // global-qualified name so it cannot be confused with this namespace.
                var ___observer = ((IStubObservable)this).InstanceObserver;
                if (___observer != null)
                    ___observer.Enter(typeof(WebSocketContext), (FakesDelegates.Func<WebSocketSharp.WebSocket>)StubRuntime.BindProperty(typeof(FakesDelegates.Func<WebSocketSharp.WebSocket>), this, typeof(WebSocketContext), "WebSocket", true, typeof(global::WebSocketSharp.WebSocket)));
                // The delegate can return a WebSocket built by the test; the stub itself never
                // creates one.
                var func = WebSocketGet;
                if (func != null)
                    return func();
                // Behavior result under "get_WebSocket" when WebSocketGet is null, as for each of
                // the other 16 properties.
                return ((IStub)this).InstanceBehavior.Result<StubWebSocketContext, WebSocketSharp.WebSocket>(this, "get_WebSocket");
            }
        }
    }
}
