/*
 * Lets a test replace, on one HttpListener only, any of its public or non-public instance methods
 * and property accessors by assigning a delegate to the matching ShimHttpListener property. Each
 * setter passes the delegate through FakesExtensions.Uncurrify, which gives it a leading
 * HttpListener parameter so it fits the instance method it replaces. It then registers the result
 * with ShimRuntime for base.Instance, the listener this shim wraps. The target is found by its CLR
 * name, then its return type, then its parameter types. Public members register through
 * SetShimPublicInstance and non-public ones through SetShimNonPublicInstance.
 */
namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using System;
    
    
    /// <summary>
    /// Shim type for <see cref="T:WebSocketSharp.Net.HttpListener" />.
    /// </summary>
    public partial class ShimHttpListener
    {
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Abort" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Abort
        {
            // Abort takes no arguments and returns nothing, so Uncurrify needs only the
            // HttpListener type argument and the runtime gets typeof(void) with no parameter types
            // after it.
            [ShimMethod("Abort", 20)]
            set
            {
                // The assigned delegate has no parameters, so it cannot see which listener it runs
                // on; the listener is fixed as base.Instance in this call.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "Abort", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemeSelector" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Func<HttpListenerRequest, AuthenticationSchemes>> AuthenticationSchemeSelectorGet
        {
            // The getter's result is itself a delegate, so the test supplies a function that
            // returns a Func<HttpListenerRequest, AuthenticationSchemes> rather than the selector
            // itself; get_AuthenticationSchemeSelector is the CLR name of the property's getter.
            [ShimMethod("get_AuthenticationSchemeSelector", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.Func<HttpListenerRequest, AuthenticationSchemes>>(value), typeof(HttpListener), base.Instance, "get_AuthenticationSchemeSelector", typeof(System.Func<HttpListenerRequest, AuthenticationSchemes>));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemeSelector" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Func<HttpListenerRequest, AuthenticationSchemes>> AuthenticationSchemeSelectorSetFuncOfHttpListenerRequestAuthenticationSchemes
        {
            // The Uncurrify type arguments match the getter's, but here the delegate is an Action,
            // so the Func type is a parameter, not a result. The typeof(void) return type followed
            // by that Func type is what points the runtime at the setter's signature.
            [ShimMethod("set_AuthenticationSchemeSelector", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.Func<HttpListenerRequest, AuthenticationSchemes>>(value), typeof(HttpListener), base.Instance, "set_AuthenticationSchemeSelector", typeof(void), typeof(System.Func<HttpListenerRequest, AuthenticationSchemes>));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemes" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<AuthenticationSchemes> AuthenticationSchemesGet
        {
            // A lambda returning a fixed AuthenticationSchemes value makes each read of the
            // property on this listener yield that value, because the accessor's body is replaced.
            [ShimMethod("get_AuthenticationSchemes", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, AuthenticationSchemes>(value), typeof(HttpListener), base.Instance, "get_AuthenticationSchemes", typeof(AuthenticationSchemes));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.AuthenticationSchemes" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<AuthenticationSchemes> AuthenticationSchemesSetAuthenticationSchemes
        {
            // The setter shim receives the value being assigned. If the delegate does not store it
            // somewhere, the assignment leaves no trace, since the real set_AuthenticationSchemes
            // body is replaced rather than wrapped.
            [ShimMethod("set_AuthenticationSchemes", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, AuthenticationSchemes>(value), typeof(HttpListener), base.Instance, "set_AuthenticationSchemes", typeof(void), typeof(AuthenticationSchemes));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.BeginGetContext" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.AsyncCallback, object, System.IAsyncResult> BeginGetContextAsyncCallbackObject
        {
            // Uncurrify<HttpListener, AsyncCallback, object, IAsyncResult> lists the listener,
            // both parameters, then the result. The runtime call instead gives
            // typeof(IAsyncResult) first, then typeof(AsyncCallback) and typeof(object), because
            // in every registration here the return type comes before the parameter types.
            [ShimMethod("BeginGetContext", 20)]
            set
            {
                // Whatever IAsyncResult the delegate returns becomes the result of BeginGetContext
                // on this listener. The property name carries the parameter type names
                // AsyncCallback and Object, the same pattern that gives EndGetContextIAsyncResult
                // and closeBoolean their suffixes, while parameterless GetContext has none.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.AsyncCallback, object, System.IAsyncResult>(value), typeof(HttpListener), base.Instance, "BeginGetContext", typeof(System.IAsyncResult), typeof(System.AsyncCallback), typeof(object));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.CertificateFolderPath" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> CertificateFolderPathGet
        {
            // CertificateFolderPath's getter is replaced by a parameterless string function. The
            // member's name ends in Get to keep it apart from the setter member that follows.
            [ShimMethod("get_CertificateFolderPath", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, string>(value), typeof(HttpListener), base.Instance, "get_CertificateFolderPath", typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.CertificateFolderPath" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> CertificateFolderPathSetString
        {
            // The setter member's name ends in String, the type of its single parameter. The same
            // naming is used by every other setter shim here.
            [ShimMethod("set_CertificateFolderPath", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, string>(value), typeof(HttpListener), base.Instance, "set_CertificateFolderPath", typeof(void), typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.CheckDisposed" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action CheckDisposed
        {
            // CheckDisposed is not public, so this member uses SetShimNonPublicInstance. Its
            // ShimMethod second argument is 36, as on every member in this class that registers
            // that way, while the public ones carry 20.
            [ShimMethod("CheckDisposed", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "CheckDisposed", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Close" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Close
        {
            // This is the public parameterless Close. The lower-case close taking a bool is a
            // separate method, shimmed by closeBoolean, and since CLR member names are
            // case-sensitive the two name strings reach different methods.
            [ShimMethod("Close", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "Close", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.EndGetContext(System.IAsyncResult)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.IAsyncResult, HttpListenerContext> EndGetContextIAsyncResult
        {
            // EndGetContext takes the IAsyncResult and yields an HttpListenerContext. So the
            // Uncurrify type list is listener, IAsyncResult, HttpListenerContext, and the runtime
            // gets typeof(HttpListenerContext) before typeof(IAsyncResult).
            [ShimMethod("EndGetContext", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.IAsyncResult, HttpListenerContext>(value), typeof(HttpListener), base.Instance, "EndGetContext", typeof(HttpListenerContext), typeof(System.IAsyncResult));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.GetContext" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListenerContext> GetContext
        {
            // GetContext has no parameters. The delegate's HttpListenerContext is what callers of
            // GetContext on this listener receive in place of the real method's result.
            [ShimMethod("GetContext", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, HttpListenerContext>(value), typeof(HttpListener), base.Instance, "GetContext", typeof(HttpListenerContext));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.GetRealm" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> GetRealm
        {
            // GetRealm is a non-public method distinct from the public Realm property, whose
            // accessors are shimmed by RealmGet and RealmSetString. Replacing one does not touch
            // the other, as they are different CLR methods.
            [ShimMethod("GetRealm", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, string>(value), typeof(HttpListener), base.Instance, "GetRealm", typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.GetUserCredentialsFinder" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Func<System.Security.Principal.IIdentity, NetworkCredential>> GetUserCredentialsFinder
        {
            // GetUserCredentialsFinder is likewise a non-public method, separate from
            // get_UserCredentialsFinder behind UserCredentialsFinderGet. Both return a
            // Func<IIdentity, NetworkCredential>, so the test's delegate produces such a function.
            [ShimMethod("GetUserCredentialsFinder", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.Func<System.Security.Principal.IIdentity, NetworkCredential>>(value), typeof(HttpListener), base.Instance, "GetUserCredentialsFinder", typeof(System.Func<System.Security.Principal.IIdentity, NetworkCredential>));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IgnoreWriteExceptions" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IgnoreWriteExceptionsGet
        {
            // The Func<bool> result is what each read of IgnoreWriteExceptions on this listener
            // returns.
            [ShimMethod("get_IgnoreWriteExceptions", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "get_IgnoreWriteExceptions", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.IgnoreWriteExceptions" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> IgnoreWriteExceptionsSetBoolean
        {
            // The setter shim receives the bool being assigned. The runtime gets typeof(void) and
            // typeof(bool) to find set_IgnoreWriteExceptions.
            [ShimMethod("set_IgnoreWriteExceptions", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "set_IgnoreWriteExceptions", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IsDisposed" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsDisposedGet
        {
            // IsDisposed's getter is non-public, so even a property accessor can need
            // SetShimNonPublicInstance. The accessor's accessibility, not whether it belongs to a
            // property, decides which call is used.
            [ShimMethod("get_IsDisposed", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "get_IsDisposed", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.IsListening" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsListeningGet
        {
            // IsListening's getter is public. Assigning () => true makes this listener report that
            // it is listening whether or not Start has run.
            [ShimMethod("get_IsListening", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "get_IsListening", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.Log" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Logger> LogGet
        {
            // The Logger returned here is what code reading Log on this listener gets, which lets
            // a test supply its own logger to capture messages.
            [ShimMethod("get_Log", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, WebSocketSharp.Logger>(value), typeof(HttpListener), base.Instance, "get_Log", typeof(WebSocketSharp.Logger));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.Prefixes" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListenerPrefixCollection> PrefixesGet
        {
            // The HttpListenerPrefixCollection the delegate returns is what callers of Prefixes on
            // this listener receive.
            [ShimMethod("get_Prefixes", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, HttpListenerPrefixCollection>(value), typeof(HttpListener), base.Instance, "get_Prefixes", typeof(HttpListenerPrefixCollection));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.Realm" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> RealmGet
        {
            // RealmGet replaces the public Realm getter, not the non-public GetRealm method.
            [ShimMethod("get_Realm", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, string>(value), typeof(HttpListener), base.Instance, "get_Realm", typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.Realm" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> RealmSetString
        {
            // set_Realm is matched by typeof(void) and typeof(string), the same types as
            // set_CertificateFolderPath. Only the name string separates the two registrations.
            [ShimMethod("set_Realm", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, string>(value), typeof(HttpListener), base.Instance, "set_Realm", typeof(void), typeof(string));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.RegisterContext(WebSocketSharp.Net.HttpListenerContext)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListenerContext, bool> RegisterContextHttpListenerContext
        {
            // RegisterContext is non-public and returns a bool for an HttpListenerContext. In
            // Uncurrify<HttpListener, HttpListenerContext, bool> the last type argument is the
            // result, whereas for an Action the last type argument is a parameter.
            [ShimMethod("RegisterContext", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, HttpListenerContext, bool>(value), typeof(HttpListener), base.Instance, "RegisterContext", typeof(bool), typeof(HttpListenerContext));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.ReuseAddress" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> ReuseAddressGet
        {
            // Both ReuseAddress accessors are non-public, unlike every other getter-and-setter
            // pair here. So this getter and the setter that follows register through
            // SetShimNonPublicInstance.
            [ShimMethod("get_ReuseAddress", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "get_ReuseAddress", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.ReuseAddress" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> ReuseAddressSetBoolean
        {
            [ShimMethod("set_ReuseAddress", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "set_ReuseAddress", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.SelectAuthenticationScheme(WebSocketSharp.Net.HttpListenerRequest)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListenerRequest, AuthenticationSchemes> SelectAuthenticationSchemeHttpListenerRequest
        {
            // SelectAuthenticationScheme maps a request to AuthenticationSchemes, the same shape
            // as the selector returned by AuthenticationSchemeSelectorGet. It is a separate
            // non-public method, though, so shimming the property leaves this method alone, and
            // the reverse.
            [ShimMethod("SelectAuthenticationScheme", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, HttpListenerRequest, AuthenticationSchemes>(value), typeof(HttpListener), base.Instance, "SelectAuthenticationScheme", typeof(AuthenticationSchemes), typeof(HttpListenerRequest));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.SslConfiguration" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ServerSslConfiguration> SslConfigurationGet
        {
            // The ServerSslConfiguration returned is what reads of SslConfiguration on this
            // listener yield.
            [ShimMethod("get_SslConfiguration", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, ServerSslConfiguration>(value), typeof(HttpListener), base.Instance, "get_SslConfiguration", typeof(ServerSslConfiguration));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.SslConfiguration" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<ServerSslConfiguration> SslConfigurationSetServerSslConfiguration
        {
            // The setter shim receives the ServerSslConfiguration being assigned and is matched by
            // typeof(void) and typeof(ServerSslConfiguration).
            [ShimMethod("set_SslConfiguration", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, ServerSslConfiguration>(value), typeof(HttpListener), base.Instance, "set_SslConfiguration", typeof(void), typeof(ServerSslConfiguration));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Start" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Start
        {
            // Start, like Stop and Abort, is shimmed with a parameterless Action. Assigning an
            // empty lambda makes a call to Start on this listener do nothing.
            [ShimMethod("Start", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "Start", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.Stop" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Stop
        {
            // Stop is a separate method from Abort and Close, so each must be shimmed on its own
            // when a test needs all three replaced.
            [ShimMethod("Stop", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "Stop", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.System#IDisposable#Dispose" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action SystemIDisposableDispose
        {
            // System.IDisposable.Dispose is the name of an explicit interface implementation,
            // which C# emits as a private method. That is why this member goes through
            // SetShimNonPublicInstance even though the method is reachable through IDisposable.
            [ShimMethod("System.IDisposable.Dispose", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "System.IDisposable.Dispose", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.UnregisterContext(WebSocketSharp.Net.HttpListenerContext)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<HttpListenerContext> UnregisterContextHttpListenerContext
        {
            // UnregisterContext takes the same HttpListenerContext as RegisterContext but returns
            // nothing. So its shim is an Action<HttpListenerContext> and the return type given is
            // typeof(void).
            [ShimMethod("UnregisterContext", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, HttpListenerContext>(value), typeof(HttpListener), base.Instance, "UnregisterContext", typeof(void), typeof(HttpListenerContext));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.UnsafeConnectionNtlmAuthentication" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> UnsafeConnectionNtlmAuthenticationGet
        {
            // The getter is public and returns a bool, so it is registered with typeof(bool) as
            // the return type and no parameter types.
            [ShimMethod("get_UnsafeConnectionNtlmAuthentication", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "get_UnsafeConnectionNtlmAuthentication", typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.UnsafeConnectionNtlmAuthentication" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> UnsafeConnectionNtlmAuthenticationSetBoolean
        {
            [ShimMethod("set_UnsafeConnectionNtlmAuthentication", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "set_UnsafeConnectionNtlmAuthentication", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the getter of <see cref="P:WebSocketSharp.Net.HttpListener.UserCredentialsFinder" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Func<System.Security.Principal.IIdentity, NetworkCredential>> UserCredentialsFinderGet
        {
            // The UserCredentialsFinder getter returns a Func<IIdentity, NetworkCredential>, so
            // the value a test supplies is a function that produces that finder function.
            [ShimMethod("get_UserCredentialsFinder", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.Func<System.Security.Principal.IIdentity, NetworkCredential>>(value), typeof(HttpListener), base.Instance, "get_UserCredentialsFinder", typeof(System.Func<System.Security.Principal.IIdentity, NetworkCredential>));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of the setter of <see cref="P:WebSocketSharp.Net.HttpListener.UserCredentialsFinder" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Func<System.Security.Principal.IIdentity, NetworkCredential>> UserCredentialsFinderSetFuncOfIIdentityNetworkCredential
        {
            // The member name spells the generic parameter type as
            // FuncOfIIdentityNetworkCredential, the same convention as
            // AuthenticationSchemeSelectorSetFuncOfHttpListenerRequestAuthenticationSchemes.
            [ShimMethod("set_UserCredentialsFinder", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.Func<System.Security.Principal.IIdentity, NetworkCredential>>(value), typeof(HttpListener), base.Instance, "set_UserCredentialsFinder", typeof(void), typeof(System.Func<System.Security.Principal.IIdentity, NetworkCredential>));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupConnections" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action cleanupConnections
        {
            // cleanupConnections and the other lower-case members that follow are non-public. Each
            // is found by its exact name, so the lower-case spelling in the string must match the
            // method on HttpListener.
            [ShimMethod("cleanupConnections", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "cleanupConnections", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupContextQueue(System.Boolean)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> cleanupContextQueueBoolean
        {
            // cleanupContextQueue takes a bool, so the runtime gets typeof(void) then
            // typeof(bool), and the shim is an Action<bool> that receives that flag.
            [ShimMethod("cleanupContextQueue", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "cleanupContextQueue", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupContextRegistry" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action cleanupContextRegistry
        {
            // cleanupContextRegistry takes no arguments, the same signature shape as
            // cleanupConnections. Only the name string keeps the two apart.
            [ShimMethod("cleanupContextRegistry", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener>(value), typeof(HttpListener), base.Instance, "cleanupContextRegistry", typeof(void));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.cleanupWaitQueue(System.Exception)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Exception> cleanupWaitQueueException
        {
            // cleanupWaitQueue takes a System.Exception, and the shim receives that exception
            // object. The shim can inspect it, since the replaced body never runs.
            [ShimMethod("cleanupWaitQueue", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, System.Exception>(value), typeof(HttpListener), base.Instance, "cleanupWaitQueue", typeof(void), typeof(System.Exception));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.close(System.Boolean)" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> closeBoolean
        {
            // This lower-case close with a bool is distinct from the public Close. The runtime
            // gets "close" with typeof(void) and typeof(bool).
            [ShimMethod("close", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, bool>(value), typeof(HttpListener), base.Instance, "close", typeof(void), typeof(bool));
            }
        }
        
        /// <summary>
        /// Sets the method implementation of <see cref="M:WebSocketSharp.Net.HttpListener.getContextFromQueue" />.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<HttpListenerContext> getContextFromQueue
        {
            // getContextFromQueue returns an HttpListenerContext and takes no parameters, the same
            // signature as the public GetContext. Its distinct name and the non-public
            // registration keep the two shims apart.
            [ShimMethod("getContextFromQueue", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<HttpListener, HttpListenerContext>(value), typeof(HttpListener), base.Instance, "getContextFromQueue", typeof(HttpListenerContext));
            }
        }
    }
}
