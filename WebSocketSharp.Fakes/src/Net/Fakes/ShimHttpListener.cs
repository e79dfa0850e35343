/*
 * Declares the Fakes shim type for HttpListener. ShimHttpListener derives from
 * ShimBase<HttpListener> and is tied to that type by ShimClass. Its constructors either create the
 * shim alone or wrap a given listener, which becomes base.Instance for the per-instance setters.
 * The nested static AllInstances class replaces HttpListener members on every listener at once:
 * each setter registers the delegate as given, with a null instance, and the delegate's first
 * parameter is the listener the call was made on. DebuggerNonUserCode lets the debugger step over
 * this plumbing.
 */
namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Shim type for <see cref="T:WebSocketSharp.Net.HttpListener" />.
    /// </summary>
    [DebuggerNonUserCode()]
    [DebuggerDisplay("Shim of HttpListener")]
    [ShimClass(typeof(HttpListener))]
    public partial class ShimHttpListener : ShimBase<HttpListener>
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListener"/> class.
        /// </summary>
        public ShimHttpListener()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListener"/> class.
        /// </summary>
        public ShimHttpListener(HttpListener instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Defines shims for all instances
        /// of the <see cref="T:WebSocketSharp.Net.HttpListener" />.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Abort" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> Abort
            {
                // Unlike the per-instance Abort shim, this Action<HttpListener> goes to the
                // runtime without Uncurrify, because it already takes the listener as its first
                // argument. Passing null as the instance is what makes it cover every listener.
                [ShimMethod("Abort", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "Abort", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemeSelector" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, System.Func<HttpListenerRequest, AuthenticationSchemes>> AuthenticationSchemeSelectorGet
            {
                // The delegate gets the listener whose AuthenticationSchemeSelector is being read
                // and returns the selector to hand back. This lets different listeners be given
                // different selectors.
                [ShimMethod("get_AuthenticationSchemeSelector", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_AuthenticationSchemeSelector", typeof(System.Func<HttpListenerRequest, AuthenticationSchemes>));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemeSelector" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, System.Func<HttpListenerRequest, AuthenticationSchemes>> AuthenticationSchemeSelectorSetFuncOfHttpListenerRequestAuthenticationSchemes
            {
                // The setter shim receives the listener and the selector being assigned. A test
                // that wants later reads to see that value must keep it itself, for example in a
                // dictionary keyed by listener, since the real setter body no longer runs.
                [ShimMethod("set_AuthenticationSchemeSelector", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_AuthenticationSchemeSelector", typeof(void), typeof(System.Func<HttpListenerRequest, AuthenticationSchemes>));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemes" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, AuthenticationSchemes> AuthenticationSchemesGet
            {
                // Example: with l => l == primary ? a : b for two scheme values a and b, reads on
                // primary yield a and reads on any other listener yield b.
                [ShimMethod("get_AuthenticationSchemes", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_AuthenticationSchemes", typeof(AuthenticationSchemes));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemes" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, AuthenticationSchemes> AuthenticationSchemesSetAuthenticationSchemes
            {
                // The runtime matches set_AuthenticationSchemes by typeof(void) plus
                // typeof(AuthenticationSchemes). The delegate takes the listener and the new enum
                // value.
                [ShimMethod("set_AuthenticationSchemes", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_AuthenticationSchemes", typeof(void), typeof(AuthenticationSchemes));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.BeginGetContext" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, System.AsyncCallback, object, System.IAsyncResult> BeginGetContextAsyncCallbackObject
            {
                // The Func type lists the listener, the AsyncCallback, the state object and then
                // the IAsyncResult result, while the runtime call gives the result type first.
                // Both orders must be kept in step when the signature changes.
                [ShimMethod("BeginGetContext", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "BeginGetContext", typeof(System.IAsyncResult), typeof(System.AsyncCallback), typeof(object));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.CertificateFolderPath" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, string> CertificateFolderPathGet
            {
                // Every listener's CertificateFolderPath reads go through this Func<HttpListener,
                // string>, which may return a different path for each listener.
                [ShimMethod("get_CertificateFolderPath", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_CertificateFolderPath", typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.CertificateFolderPath" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, string> CertificateFolderPathSetString
            {
                // The setter shim takes the listener and the string being assigned, and is matched
                // by typeof(void) and typeof(string).
                [ShimMethod("set_CertificateFolderPath", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_CertificateFolderPath", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.CheckDisposed" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> CheckDisposed
            {
                // CheckDisposed is non-public, so this static member uses SetShimNonPublicInstance
                // with a null instance. An empty lambda, l => { }, turns the call into a no-op on
                // every listener.
                [ShimMethod("CheckDisposed", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "CheckDisposed", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Close" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> Close
            {
                // The delegate learns which listener Close was called on through its single
                // parameter. A test can record it there to check the order in which listeners were
                // closed.
                [ShimMethod("Close", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "Close", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.EndGetContext(System.IAsyncResult)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, System.IAsyncResult, HttpListenerContext> EndGetContextIAsyncResult
            {
                // EndGetContext on any listener runs this delegate with that listener and the
                // IAsyncResult passed in, and the delegate's HttpListenerContext becomes the
                // call's result.
                [ShimMethod("EndGetContext", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "EndGetContext", typeof(HttpListenerContext), typeof(System.IAsyncResult));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.GetContext" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, HttpListenerContext> GetContext
            {
                // The delegate maps a listener to the context GetContext should return, for
                // instance taken from a queue the test prepared for that listener.
                [ShimMethod("GetContext", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "GetContext", typeof(HttpListenerContext));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.GetRealm" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, string> GetRealm
            {
                // GetRealm is non-public. The delegate receives the listener and returns the realm
                // string, and it is registered with typeof(string) as the return type.
                [ShimMethod("GetRealm", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "GetRealm", typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.GetUserCredentialsFinder" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, System.Func<System.Security.Principal.IIdentity, NetworkCredential>> GetUserCredentialsFinder
            {
                // For every listener, the non-public GetUserCredentialsFinder returns whatever
                // Func<IIdentity, NetworkCredential> this delegate produces for that listener.
                [ShimMethod("GetUserCredentialsFinder", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "GetUserCredentialsFinder", typeof(System.Func<System.Security.Principal.IIdentity, NetworkCredential>));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IgnoreWriteExceptions" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, bool> IgnoreWriteExceptionsGet
            {
                // The bool the delegate returns for a listener is what a read of
                // IgnoreWriteExceptions on that listener yields.
                [ShimMethod("get_IgnoreWriteExceptions", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_IgnoreWriteExceptions", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.IgnoreWriteExceptions" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, bool> IgnoreWriteExceptionsSetBoolean
            {
                // The delegate receives the listener and the bool being assigned to
                // IgnoreWriteExceptions.
                [ShimMethod("set_IgnoreWriteExceptions", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_IgnoreWriteExceptions", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IsDisposed" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, bool> IsDisposedGet
            {
                // IsDisposed's getter is non-public here as well. Example: l =>
                // disposed.Contains(l) reports as disposed exactly the listeners the test put in
                // that set.
                [ShimMethod("get_IsDisposed", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "get_IsDisposed", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IsListening" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, bool> IsListeningGet
            {
                // Returning true from l => true makes each listener report that it is listening
                // regardless of its state.
                [ShimMethod("get_IsListening", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_IsListening", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.Log" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, WebSocketSharp.Logger> LogGet
            {
                // Every listener's Log getter returns the Logger this delegate gives for it, so a
                // test can share one logger across all listeners or use one per listener.
                [ShimMethod("get_Log", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_Log", typeof(WebSocketSharp.Logger));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.Prefixes" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, HttpListenerPrefixCollection> PrefixesGet
            {
                // The HttpListenerPrefixCollection returned for a listener is what Prefixes yields
                // on that listener.
                [ShimMethod("get_Prefixes", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_Prefixes", typeof(HttpListenerPrefixCollection));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.Realm" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, string> RealmGet
            {
                // This replaces the public Realm getter on every listener, separately from the
                // non-public GetRealm.
                [ShimMethod("get_Realm", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_Realm", typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.Realm" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, string> RealmSetString
            {
                // The delegate gets the listener and the new realm string, and is matched by
                // typeof(void) and typeof(string).
                [ShimMethod("set_Realm", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_Realm", typeof(void), typeof(string));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.RegisterContext(WebSocketSharp.Net.HttpListenerContext)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, HttpListenerContext, bool> RegisterContextHttpListenerContext
            {
                // RegisterContext on any listener calls this delegate with the listener and the
                // context, and its bool becomes the method's result.
                [ShimMethod("RegisterContext", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "RegisterContext", typeof(bool), typeof(HttpListenerContext));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.ReuseAddress" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, bool> ReuseAddressGet
            {
                // The ReuseAddress getter is non-public, so even the all-instances form registers
                // through SetShimNonPublicInstance.
                [ShimMethod("get_ReuseAddress", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "get_ReuseAddress", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.ReuseAddress" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, bool> ReuseAddressSetBoolean
            {
                // The delegate receives the listener and the bool being assigned to ReuseAddress.
                [ShimMethod("set_ReuseAddress", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "set_ReuseAddress", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.SelectAuthenticationScheme(WebSocketSharp.Net.HttpListenerRequest)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, HttpListenerRequest, AuthenticationSchemes> SelectAuthenticationSchemeHttpListenerRequest
            {
                // The delegate receives both the listener and the HttpListenerRequest, so the
                // AuthenticationSchemes value it chooses may depend on either.
                [ShimMethod("SelectAuthenticationScheme", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "SelectAuthenticationScheme", typeof(AuthenticationSchemes), typeof(HttpListenerRequest));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.SslConfiguration" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, ServerSslConfiguration> SslConfigurationGet
            {
                // The ServerSslConfiguration the delegate returns for a listener is what
                // SslConfiguration yields on it.
                [ShimMethod("get_SslConfiguration", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_SslConfiguration", typeof(ServerSslConfiguration));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.SslConfiguration" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, ServerSslConfiguration> SslConfigurationSetServerSslConfiguration
            {
                // The delegate takes the listener and the ServerSslConfiguration being assigned.
                [ShimMethod("set_SslConfiguration", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_SslConfiguration", typeof(void), typeof(ServerSslConfiguration));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Start" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> Start
            {
                // With l => started.Add(l), a test can see which listeners were started without
                // any of them running the real Start body.
                [ShimMethod("Start", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "Start", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Stop" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> Stop
            {
                // The delegate is called with the listener that Stop was invoked on.
                [ShimMethod("Stop", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "Stop", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.System#IDisposable#Dispose" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> SystemIDisposableDispose
            {
                // The explicit IDisposable.Dispose is private in metadata, hence
                // SetShimNonPublicInstance. A using block around any listener ends in this
                // delegate, because using calls Dispose through IDisposable.
                [ShimMethod("System.IDisposable.Dispose", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "System.IDisposable.Dispose", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.UnregisterContext(WebSocketSharp.Net.HttpListenerContext)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, HttpListenerContext> UnregisterContextHttpListenerContext
            {
                // The delegate takes the listener and the context being unregistered. It returns
                // nothing, matching typeof(void).
                [ShimMethod("UnregisterContext", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "UnregisterContext", typeof(void), typeof(HttpListenerContext));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.UnsafeConnectionNtlmAuthentication" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, bool> UnsafeConnectionNtlmAuthenticationGet
            {
                // The bool the delegate returns is what reads of
                // UnsafeConnectionNtlmAuthentication yield on each listener.
                [ShimMethod("get_UnsafeConnectionNtlmAuthentication", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_UnsafeConnectionNtlmAuthentication", typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.UnsafeConnectionNtlmAuthentication" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, bool> UnsafeConnectionNtlmAuthenticationSetBoolean
            {
                // The delegate receives the listener and the bool being assigned.
                [ShimMethod("set_UnsafeConnectionNtlmAuthentication", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_UnsafeConnectionNtlmAuthentication", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.UserCredentialsFinder" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, System.Func<System.Security.Principal.IIdentity, NetworkCredential>> UserCredentialsFinderGet
            {
                // The delegate returns the Func<IIdentity, NetworkCredential> that reads of
                // UserCredentialsFinder yield for each listener.
                [ShimMethod("get_UserCredentialsFinder", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "get_UserCredentialsFinder", typeof(System.Func<System.Security.Principal.IIdentity, NetworkCredential>));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.UserCredentialsFinder" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, System.Func<System.Security.Principal.IIdentity, NetworkCredential>> UserCredentialsFinderSetFuncOfIIdentityNetworkCredential
            {
                // The delegate receives the listener and the finder function being assigned.
                [ShimMethod("set_UserCredentialsFinder", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(HttpListener), null, "set_UserCredentialsFinder", typeof(void), typeof(System.Func<System.Security.Principal.IIdentity, NetworkCredential>));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupConnections" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> cleanupConnections
            {
                // cleanupConnections is non-public and takes no parameters, so the delegate is an
                // Action<HttpListener> and only the listener is passed to it.
                [ShimMethod("cleanupConnections", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "cleanupConnections", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupContextQueue(System.Boolean)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, bool> cleanupContextQueueBoolean
            {
                // The delegate gets the listener followed by the bool that cleanupContextQueue was
                // called with.
                [ShimMethod("cleanupContextQueue", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "cleanupContextQueue", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupContextRegistry" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener> cleanupContextRegistry
            {
                // cleanupContextRegistry has the same parameterless signature as
                // cleanupConnections. Only the name string decides which one this delegate
                // replaces.
                [ShimMethod("cleanupContextRegistry", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "cleanupContextRegistry", typeof(void));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupWaitQueue(System.Exception)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, System.Exception> cleanupWaitQueueException
            {
                // The delegate receives the listener and the Exception passed to cleanupWaitQueue.
                [ShimMethod("cleanupWaitQueue", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "cleanupWaitQueue", typeof(void), typeof(System.Exception));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.close(System.Boolean)" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListener, bool> closeBoolean
            {
                // This lower-case close with a bool is separate from Close, so shimming one on all
                // listeners leaves the other running its real body.
                [ShimMethod("close", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "close", typeof(void), typeof(bool));
                }
            }
            
            /// <summary>
            /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.getContextFromQueue" />.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListener, HttpListenerContext> getContextFromQueue
            {
                // The delegate returns the HttpListenerContext for each listener. It is registered
                // as non-public, apart from the public GetContext that has the same signature.
                [ShimMethod("getContextFromQueue", 36)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(HttpListener), null, "getContextFromQueue", typeof(HttpListenerContext));
                }
            }
        }
    }
}
