using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Server.Fakes {
    /// <summary>Shim type for <see cref="WebSocketServer" /></summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(WebSocketServer))]
    [DebuggerDisplay("Shim of WebSocketServer")]
    [DebuggerNonUserCode]
    public class ShimWebSocketServer : ShimBase<WebSocketServer> {
        
        /// <summary>Initializes a new instance of the <see cref="ShimWebSocketServer" /> class</summary>
        public ShimWebSocketServer() {}
                               
        /// <summary>Initializes a new instance of the <see cref="ShimWebSocketServer" /> class</summary>
        /// <param name="instance">WebSocketSharp.Server.WebSocketServer instance to shim</param>
        /// <remarks>You should not be using this apart from when inheriting <see cref="ShimWebSocketServer" /></remarks>
        public ShimWebSocketServer(WebSocketServer instance)
            : base(instance) {}
        
        /// <summary>Sets the shim behavior by using the delegates defined in the current shim instance.</summary>
        /// <seealso cref="ShimBehaviors.CurrentProxy" />
        public static void BehaveAsCurrent() {
            // This goes through the Behavior setter, so it affects the whole type rather than this
            // shim's instance.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Sets the shim behavior to a delegate that throws <see cref="NotImplementedException" /> for all the methods.</summary>
        /// <seealso cref="ShimBehaviors.NotImplemented" />
        public static void BehaveAsNotImplemented() {
            // After this, calling any member that has no delegate on any WebSocketServer throws
            // NotImplementedException. That makes a call the test did not set up fail at once.
            // Delegates set explicitly still take precedence.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior of the shim by attaching it to the shimmed type</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            set {
                // AttachToType applies the behavior to WebSocketServer as a type. It covers every
                // member that has no delegate of its own, on every instance, not only the one
                // wrapped here. The property is write-only, so the behavior in force cannot be
                // read back through it.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(WebSocketServer), value);
            }
        }

        /// <summary>Sets the shim behavior for the <see cref="WebSocketServer.AddWebSocketService{TBehaviorWithNew}(string)" /> method</summary>
        [ShimMethod("AddWebSocketService",20)]
        public void AddWebSocketServiceOf1String<TBehaviorWithNew>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> shim) where TBehaviorWithNew : WebSocketBehavior,new() {         
          // Uncurrify turns the instance-less Action<string> into one that takes the
          // WebSocketServer first, and this.Instance limits the shim to the wrapped object. The
          // Type[] of type arguments picks one closed instantiation: a shim set for one behavior
          // type does not touch AddWebSocketService for another.
          ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String>(shim), typeof(WebSocketServer), this.Instance, "AddWebSocketService",new System.Type[]{typeof( TBehaviorWithNew)},typeof(void),new System.Type[]{typeof(System.String)});
        }
        
        /// <summary>Sets an individual shim behavior for the method <see cref="WebSocketServer.AddWebSocketService{TBehavior}(string, System.Func{TBehavior})" />
        ///            that matches the given type parameters.</summary>
        [ShimMethod("AddWebSocketService",20)]
        public void AddWebSocketServiceOf1StringFuncOfM0<TBehavior>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String,System.Func<TBehavior>> shim) where TBehavior : WebSocketBehavior {         
          // The Func<TBehavior> entry must use the same TBehavior as the type-argument array, or
          // the signature will not match. This overload is separate from the string-only form, so
          // shimming one leaves the other real.
          ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String, System.Func<TBehavior>>(shim), typeof(WebSocketServer), this.Instance, "AddWebSocketService",new System.Type[]{typeof( TBehavior)},typeof(void),new System.Type[]{typeof(System.String),typeof(System.Func<TBehavior>)});
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Address" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Net.IPAddress> AddressGet {
            // Getters take no parameters, so the parameter array is empty, and the return type
            // entry must be IPAddress to match get_Address.
            [ShimMethod("get_Address",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Net.IPAddress>(value), typeof(WebSocketServer), this.Instance, "get_Address",typeof(System.Net.IPAddress),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AllowForwardedRequest" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> AllowForwardedRequestGet {
            [ShimMethod("get_AllowForwardedRequest",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "get_AllowForwardedRequest",typeof(System.Boolean),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AllowForwardedRequest.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean> AllowForwardedRequestSetBoolean {
            [ShimMethod("set_AllowForwardedRequest",20)] set {
                 // A setter shim and a getter shim are separate methods. Replacing
                 // set_AllowForwardedRequest does not change what get_AllowForwardedRequest
                 // returns, so a test that needs both must shim both.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "set_AllowForwardedRequest",typeof(void),new System.Type[]{typeof(System.Boolean)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AuthenticationSchemes" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesGet {
            [ShimMethod("get_AuthenticationSchemes",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Net.AuthenticationSchemes>(value), typeof(WebSocketServer), this.Instance, "get_AuthenticationSchemes",typeof(WebSocketSharp.Net.AuthenticationSchemes),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AuthenticationSchemes.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesSetAuthenticationSchemes {
            [ShimMethod("set_AuthenticationSchemes",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Net.AuthenticationSchemes>(value), typeof(WebSocketServer), this.Instance, "set_AuthenticationSchemes",typeof(void),new System.Type[]{typeof(WebSocketSharp.Net.AuthenticationSchemes)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer(string)" /> constructor</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.String> ConstructorString {
            [ShimMethod(".ctor",20)] set {
                 // Constructors have no existing object to bind to, so null is passed as the
                 // instance. The delegate receives the object under construction as its first
                 // argument and applies to every WebSocketServer built with this overload.
                 ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, ".ctor",typeof(void),new System.Type[]{typeof(System.String)});
            }
        }

        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer(int, bool)" /> constructor</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Int32, System.Boolean> ConstructorInt32Boolean {
            [ShimMethod(".ctor",20)] set {
                 // Each constructor overload is matched by its own parameter list. Setting
                 // ConstructorInt32 does not catch a call that passes a port and a bool; that call
                 // goes here.
                 ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, ".ctor",typeof(void),new System.Type[]{typeof(System.Int32),typeof(System.Boolean)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer(int)" /> constructor</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Int32> ConstructorInt32 {
            [ShimMethod(".ctor",20)] set {
                 ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, ".ctor",typeof(void),new System.Type[]{typeof(System.Int32)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer(System.Net.IPAddress, int, bool)" /> constructor</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Net.IPAddress, System.Int32, System.Boolean> ConstructorIPAddressInt32Boolean {
            [ShimMethod(".ctor",20)] set {
                 ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, ".ctor",typeof(void),new System.Type[]{typeof(System.Net.IPAddress),typeof(System.Int32),typeof(System.Boolean)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer(System.Net.IPAddress, int)" /> constructor</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Net.IPAddress, System.Int32> ConstructorIPAddressInt32 {
            [ShimMethod(".ctor",20)] set {
                 ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, ".ctor",typeof(void),new System.Type[]{typeof(System.Net.IPAddress),typeof(System.Int32)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer()" /> constructor</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer> Constructor {
            [ShimMethod(".ctor",20)] set {
                 // The empty parameter array selects the parameterless constructor only. The
                 // overloads taking a string, an int or an IPAddress keep running the real code
                 // unless shimmed separately.
                 ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, ".ctor",typeof(void),new System.Type[]{});
            }
        }

        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.IsListening" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsListeningGet {
            [ShimMethod("get_IsListening",20)] set {
                 // Replacing this getter changes only the value reported. It neither starts nor
                 // stops the server; Start and Stop still run their own code unless they are
                 // shimmed too.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "get_IsListening",typeof(System.Boolean),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.IsSecure" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsSecureGet {
            [ShimMethod("get_IsSecure",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "get_IsSecure",typeof(System.Boolean),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.KeepClean" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> KeepCleanGet {
            [ShimMethod("get_KeepClean",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "get_KeepClean",typeof(System.Boolean),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.KeepClean.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean> KeepCleanSetBoolean {
            [ShimMethod("set_KeepClean",20)] set {
                 // The return type is void and the single parameter is bool, matching the setter's
                 // signature. Values passed in go only to the delegate, and the real setter never
                 // runs for this object.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "set_KeepClean",typeof(void),new System.Type[]{typeof(System.Boolean)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Log" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Logger> LogGet {
            [ShimMethod("get_Log",20)] set {
                 // The Logger the delegate returns is what every caller of Log on this object
                 // receives.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Logger>(value), typeof(WebSocketServer), this.Instance, "get_Log",typeof(WebSocketSharp.Logger),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Port" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32> PortGet {
            [ShimMethod("get_Port",20)] set {
                 // The return type must stay Int32. Whatever the delegate returns is what callers
                 // read, with no range check applied here.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Int32>(value), typeof(WebSocketServer), this.Instance, "get_Port",typeof(System.Int32),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Realm" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> RealmGet {
            [ShimMethod("get_Realm",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String>(value), typeof(WebSocketServer), this.Instance, "get_Realm",typeof(System.String),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Realm.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> RealmSetString {
            [ShimMethod("set_Realm",20)] set {
                 // set_Realm and the non-public getRealm are matched by different names, so
                 // shimming one has no effect on the other.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String>(value), typeof(WebSocketServer), this.Instance, "set_Realm",typeof(void),new System.Type[]{typeof(System.String)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.RemoveWebSocketService(string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Boolean> RemoveWebSocketServiceString {
            [ShimMethod("RemoveWebSocketService",20)] set {
                 // The bool the delegate returns is what the caller sees as the outcome of the
                 // removal. No service is removed unless the delegate does it.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "RemoveWebSocketService",typeof(System.Boolean),new System.Type[]{typeof(System.String)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.ReuseAddress" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> ReuseAddressGet {
            [ShimMethod("get_ReuseAddress",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "get_ReuseAddress",typeof(System.Boolean),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.ReuseAddress.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean> ReuseAddressSetBoolean {
            [ShimMethod("set_ReuseAddress",20)] set {
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "set_ReuseAddress",typeof(void),new System.Type[]{typeof(System.Boolean)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.SslConfiguration" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.ServerSslConfiguration> SslConfigurationGet {
            [ShimMethod("get_SslConfiguration",20)] set {
                 // Shimming get_SslConfiguration does not affect the non-public
                 // getSslConfiguration, which is a different method with its own name string.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Net.ServerSslConfiguration>(value), typeof(WebSocketServer), this.Instance, "get_SslConfiguration",typeof(WebSocketSharp.Net.ServerSslConfiguration),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Start" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Start {
            [ShimMethod("Start",20)] set {
                 // For the wrapped object, nothing of the real Start runs once this is set. Any
                 // work Start would have done must be provided by the delegate if the test depends
                 // on it.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer>(value), typeof(WebSocketServer), this.Instance, "Start",typeof(void),new System.Type[]{});
            }
        }

        /// <summary>Gets or sets the behavior of the static constructor of <see cref="WebSocketServer" /></summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor {
            [ShimMethod(".cctor",40)] set {
                 // This replaces the type initializer, which the runtime runs at most once per
                 // application domain. To have any effect it must be set before WebSocketServer is
                 // first touched in that domain.
                 ShimRuntime.SetShimNonPublicStatic(value, typeof(WebSocketServer), ".cctor",typeof(void),new System.Type[]{});
            }
        }

        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Stop(WebSocketSharp.CloseStatusCode, string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseStatusCode, System.String> StopCloseStatusCodeString {
            [ShimMethod("Stop",20)] set {
                 // The CloseStatusCode entry selects this overload rather than the ushort one,
                 // even though both take a trailing string.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.CloseStatusCode, System.String>(value), typeof(WebSocketServer), this.Instance, "Stop",typeof(void),new System.Type[]{typeof(WebSocketSharp.CloseStatusCode),typeof(System.String)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Stop(ushort, string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.UInt16, System.String> StopUInt16String {
            [ShimMethod("Stop",20)] set {
                 // UInt16 here must stay UInt16. An Int32 entry would match no Stop overload.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.UInt16, System.String>(value), typeof(WebSocketServer), this.Instance, "Stop",typeof(void),new System.Type[]{typeof(System.UInt16),typeof(System.String)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Stop()" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Stop {
            [ShimMethod("Stop",20)] set {
                 // Three Stop overloads share one name, and only the Type[] decides which is
                 // replaced. An empty array selects Stop(), {UInt16, String} selects Stop(ushort,
                 // string), and {CloseStatusCode, String} selects the enum form. Shimming one
                 // leaves the other two running the real code.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer>(value), typeof(WebSocketServer), this.Instance, "Stop",typeof(void),new System.Type[]{});
            }
        }

        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.UserCredentialsFinder" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderGet {
            [ShimMethod("get_UserCredentialsFinder",20)] set {
                 // The property's own type is a delegate, so this shim is a delegate that returns
                 // a Func<IIdentity, NetworkCredential>. The return type entry must spell that
                 // same closed Func type.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>>(value), typeof(WebSocketServer), this.Instance, "get_UserCredentialsFinder",typeof(System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.UserCredentialsFinder.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderSetFuncOfIIdentityNetworkCredential {
            [ShimMethod("set_UserCredentialsFinder",20)] set {
                 // The single parameter entry is the full Func<IIdentity, NetworkCredential> type.
                 // A different generic argument would name no existing setter.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>>(value), typeof(WebSocketServer), this.Instance, "set_UserCredentialsFinder",typeof(void),new System.Type[]{typeof(System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.WaitTime" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.TimeSpan> WaitTimeGet {
            [ShimMethod("get_WaitTime",20)] set {
                 // The TimeSpan return type must match the property type exactly for the lookup to
                 // succeed.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.TimeSpan>(value), typeof(WebSocketServer), this.Instance, "get_WaitTime",typeof(System.TimeSpan),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.WaitTime.set" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.TimeSpan> WaitTimeSetTimeSpan {
            [ShimMethod("set_WaitTime",20)] set {
                 // The parameter entry must be TimeSpan. The delegate receives the value that was
                 // assigned, and the server's own field is left as it was.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.TimeSpan>(value), typeof(WebSocketServer), this.Instance, "set_WaitTime",typeof(void),new System.Type[]{typeof(System.TimeSpan)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.WebSocketServices" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServiceManager> WebSocketServicesGet {
            [ShimMethod("get_WebSocketServices",20)] set {
                 // The delegate decides which WebSocketServiceManager callers get for this object.
                 ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Server.WebSocketServiceManager>(value), typeof(WebSocketServer), this.Instance, "get_WebSocketServices",typeof(WebSocketSharp.Server.WebSocketServiceManager),new System.Type[]{});
            }
        }

        /// <summary>Sets an individual shim behavior for the generated factory used by <see cref="WebSocketServer.AddWebSocketService{TBehaviorWithNew}(string)" />
        ///            that matches the given type parameters.</summary>
        [ShimMethod("<AddWebSocketService>b__3",40)]
        public static void _AddWebSocketServiceb__3Of1<TBehaviorWithNew>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TBehaviorWithNew> shim) where TBehaviorWithNew : WebSocketBehavior,new() {         
          // The target is found only by this literal name together with the closed type argument,
          // and nothing at compile time checks the string. Any change to the body of
          // AddWebSocketService can leave it naming a method that no longer exists. The call is
          // static with no instance, so the delegate's return value replaces the TBehaviorWithNew
          // object for every server, not just the one this shim wraps.
          ShimRuntime.SetGenericShimNonPublicStatic(shim, typeof(WebSocketServer), "<AddWebSocketService>b__3",new System.Type[]{typeof( TBehaviorWithNew)},typeof(TBehaviorWithNew),new System.Type[]{});
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.abort()" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action abort {
            [ShimMethod("abort",36)] set {
                 // abort is non-public, which is why SetShimNonPublicInstance is used. The name is
                 // a plain string, so a rename in WebSocketServer is not caught when this file is
                 // built.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer>(value), typeof(WebSocketServer), this.Instance, "abort",typeof(void),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkHostNameForRequest(string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Boolean> checkHostNameForRequestString {
            [ShimMethod("checkHostNameForRequest",36)] set {
                 // The name and the single string parameter together identify the private method.
                 // The bool the delegate returns is used in place of the real check.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "checkHostNameForRequest",typeof(System.Boolean),new System.Type[]{typeof(System.String)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkIfAvailable(bool, bool, bool, bool, out string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<System.Boolean, System.Boolean, System.Boolean, System.Boolean, System.String, System.Boolean> checkIfAvailableBooleanBooleanBooleanBooleanStringOut {
            [ShimMethod("checkIfAvailable",36)] set {
                 // The last entry is built with MakeByRefType because the target's final parameter
                 // is out string. A plain typeof(string) would describe a different signature and
                 // match nothing. As with any C# out parameter, the OutFunc delegate must assign
                 // the string before it returns.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Boolean, System.Boolean, System.Boolean, System.Boolean, System.String, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "checkIfAvailable",typeof(System.Boolean),new System.Type[]{typeof(System.Boolean),typeof(System.Boolean),typeof(System.Boolean),typeof(System.Boolean),typeof(System.String).MakeByRefType()});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkServicePath(string, out string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<System.String, System.String, System.Boolean> checkServicePathStringStringOut {
            [ShimMethod("checkServicePath",36)] set {
                 // The second entry is the by-ref form of string because checkServicePath returns
                 // its message through an out parameter. The delegate must set that string on
                 // every path, including when it returns true.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String, System.String, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "checkServicePath",typeof(System.Boolean),new System.Type[]{typeof(System.String),typeof(System.String).MakeByRefType()});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkSslConfiguration(WebSocketSharp.Net.ServerSslConfiguration, out string)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<WebSocketSharp.Net.ServerSslConfiguration, System.String, System.Boolean> checkSslConfigurationServerSslConfigurationStringOut {
            [ShimMethod("checkSslConfiguration",36)] set {
                 // The by-ref string entry matches the out message parameter. The bool the
                 // delegate returns is what the server sees as the result of the check, whatever
                 // the ServerSslConfiguration argument holds.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Net.ServerSslConfiguration, System.String, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "checkSslConfiguration",typeof(System.Boolean),new System.Type[]{typeof(WebSocketSharp.Net.ServerSslConfiguration),typeof(System.String).MakeByRefType()});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.getRealm()" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> getRealm {
            [ShimMethod("getRealm",36)] set {
                 // This is distinct from get_Realm. The delegate replaces getRealm alone, and
                 // callers of the public property are not redirected by it.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String>(value), typeof(WebSocketServer), this.Instance, "getRealm",typeof(System.String),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.getSslConfiguration()" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.ServerSslConfiguration> getSslConfiguration {
            [ShimMethod("getSslConfiguration",36)] set {
                 // The return type entry must be ServerSslConfiguration exactly for the signature
                 // to match.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, WebSocketSharp.Net.ServerSslConfiguration>(value), typeof(WebSocketServer), this.Instance, "getSslConfiguration",typeof(WebSocketSharp.Net.ServerSslConfiguration),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.init(string, System.Net.IPAddress, int, bool)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.Net.IPAddress, System.Int32, System.Boolean> initStringIPAddressInt32Boolean {
            [ShimMethod("init",36)] set {
                 // The four parameter entries follow the target's order: string, IPAddress, Int32,
                 // Boolean. The delegate's arguments must appear in the same order after the
                 // server argument.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.String, System.Net.IPAddress, System.Int32, System.Boolean>(value), typeof(WebSocketServer), this.Instance, "init",typeof(void),new System.Type[]{typeof(System.String),typeof(System.Net.IPAddress),typeof(System.Int32),typeof(System.Boolean)});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.receiveRequest()" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action receiveRequest {
            [ShimMethod("receiveRequest",36)] set {
                 // The empty parameter array and void return type identify the private
                 // receiveRequest. For this object, the real method body does not run once the
                 // delegate is set.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer>(value), typeof(WebSocketServer), this.Instance, "receiveRequest",typeof(void),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.startReceiving()" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action startReceiving {
            [ShimMethod("startReceiving",36)] set {
                 // Matched by name, with no parameters and a void return. The delegate replaces
                 // the private method for the wrapped object only.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer>(value), typeof(WebSocketServer), this.Instance, "startReceiving",typeof(void),new System.Type[]{});
            }
        }
        
        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.stopReceiving(int)" /> method</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Int32> stopReceivingInt32 {
            [ShimMethod("stopReceiving",36)] set {
                 // The single Int32 entry selects stopReceiving(int). No range is enforced on the
                 // value passed to the delegate.
                 ShimRuntime.SetShimNonPublicInstance(FakesExtensions.Uncurrify<WebSocketServer, System.Int32>(value), typeof(WebSocketServer), this.Instance, "stopReceiving",typeof(void),new System.Type[]{typeof(System.Int32)});
            }
        }

        /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.tryCreateUri(string, out System.Uri, out string)" /> method</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutOutFunc<System.String, System.Uri, System.String, System.Boolean> tryCreateUriStringUriOutStringOut {
            [ShimMethod("tryCreateUri",40)] set {
                 // This member is static, so the delegate is passed as it is, without Uncurrify:
                 // its arguments hold no server object and it applies to every call. The two
                 // by-ref entries match out Uri and out string, in that order.
                 ShimRuntime.SetShimNonPublicStatic(value, typeof(WebSocketServer), "tryCreateUri",typeof(System.Boolean),new System.Type[]{typeof(System.String),typeof(System.Uri).MakeByRefType(),typeof(System.String).MakeByRefType()});
            }
        }
        
        /// <summary>Shim methods that work on <see cref="ShimWebSocketServer" /> instances</summary>
        public static class AllInstances{

            /// <summary>Sets an individual shim behavior for the method <see cref="WebSocketServer.AddWebSocketService{TBehaviorWithNew}(string)" />
            ///            that matches the given type parameters.</summary>
            [ShimMethod("AddWebSocketService",20)]
            public static void AddWebSocketServiceOf1String<TBehaviorWithNew>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketServer, System.String> shim) where TBehaviorWithNew : WebSocketBehavior,new() {         
              // A null instance makes this apply to every WebSocketServer. The delegate already
              // takes the server as its first argument, so it is passed without Uncurrify. As in
              // the per-instance form, only the given TBehaviorWithNew instantiation is affected.
              ShimRuntime.SetGenericShimPublicInstance(shim, typeof(WebSocketServer), null, "AddWebSocketService",new System.Type[]{typeof( TBehaviorWithNew)},typeof(void),new System.Type[]{typeof(System.String)});
            }

            /// <summary>Sets an individual shim behavior for the method <see cref="WebSocketServer.AddWebSocketService{TBehavior}(string, System.Func{TBehavior})" />
            ///            that matches the given type parameters.</summary>
            [ShimMethod("AddWebSocketService",20)]
            public static void AddWebSocketServiceOf1StringFuncOfM0<TBehavior>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketServer, System.String, System.Func<TBehavior>> shim) where TBehavior : WebSocketBehavior {         
              // Both the type-argument array and the Func<TBehavior> parameter entry must name the
              // same TBehavior for the lookup to match.
              ShimRuntime.SetGenericShimPublicInstance(shim, typeof(WebSocketServer), null, "AddWebSocketService",new System.Type[]{typeof( TBehavior)},typeof(void),new System.Type[]{typeof(System.String),typeof(System.Func<TBehavior>)});
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Address" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Net.IPAddress> AddressGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Address",20)] set {
                    // Every WebSocketServer, not only shimmed ones, gets this getter. The delegate
                    // receives the server, so it can return different addresses for different
                    // objects.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_Address",typeof(System.Net.IPAddress),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AllowForwardedRequest" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Boolean> AllowForwardedRequestGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_AllowForwardedRequest",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_AllowForwardedRequest",typeof(System.Boolean),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AllowForwardedRequest.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Boolean> AllowForwardedRequestSetBoolean {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_AllowForwardedRequest",20)] set {
                    // Only the setter is replaced. Getters for AllowForwardedRequest on all
                    // instances still run the real code unless AllowForwardedRequestGet is set
                    // too.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_AllowForwardedRequest",typeof(void),new System.Type[]{typeof(System.Boolean)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AuthenticationSchemes" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_AuthenticationSchemes",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_AuthenticationSchemes",typeof(WebSocketSharp.Net.AuthenticationSchemes),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.AuthenticationSchemes.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesSetAuthenticationSchemes {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_AuthenticationSchemes",20)] set {
                    // The parameter entry must be AuthenticationSchemes, the property's enum type,
                    // for the setter to match.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_AuthenticationSchemes",typeof(void),new System.Type[]{typeof(WebSocketSharp.Net.AuthenticationSchemes)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.IsListening" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Boolean> IsListeningGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_IsListening",20)] set {
                    // This applies to every WebSocketServer in the process while the shim is in
                    // force, including servers created by code under test.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_IsListening",typeof(System.Boolean),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.IsSecure" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Boolean> IsSecureGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_IsSecure",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_IsSecure",typeof(System.Boolean),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.KeepClean" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Boolean> KeepCleanGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_KeepClean",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_KeepClean",typeof(System.Boolean),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.KeepClean.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Boolean> KeepCleanSetBoolean {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_KeepClean",20)] set {
                    // Like the per-instance form, setting KeepClean through this shim leaves the
                    // getter untouched.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_KeepClean",typeof(void),new System.Type[]{typeof(System.Boolean)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Log" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Logger> LogGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Log",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_Log",typeof(WebSocketSharp.Logger),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Port" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Int32> PortGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Port",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_Port",typeof(System.Int32),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Realm" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.String> RealmGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Realm",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_Realm",typeof(System.String),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Realm.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.String> RealmSetString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_Realm",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_Realm",typeof(void),new System.Type[]{typeof(System.String)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.RemoveWebSocketService(string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.String, System.Boolean> RemoveWebSocketServiceString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("RemoveWebSocketService",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "RemoveWebSocketService",typeof(System.Boolean),new System.Type[]{typeof(System.String)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.ReuseAddress" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Boolean> ReuseAddressGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_ReuseAddress",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_ReuseAddress",typeof(System.Boolean),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.ReuseAddress.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Boolean> ReuseAddressSetBoolean {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_ReuseAddress",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_ReuseAddress",typeof(void),new System.Type[]{typeof(System.Boolean)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.SslConfiguration" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Net.ServerSslConfiguration> SslConfigurationGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_SslConfiguration",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_SslConfiguration",typeof(WebSocketSharp.Net.ServerSslConfiguration),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Start" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer> Start {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Start",20)] set {
                    // Every Start call on any WebSocketServer goes to the delegate instead, so no
                    // server is actually started unless the delegate does it.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "Start",typeof(void),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Stop()" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer> Stop {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Stop",20)] set {
                    // The empty parameter array selects Stop() only. The two Stop overloads with
                    // arguments still need their own shims.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "Stop",typeof(void),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Stop(WebSocketSharp.CloseStatusCode, string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.CloseStatusCode, System.String> StopCloseStatusCodeString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Stop",20)] set {
                    // The CloseStatusCode entry distinguishes this from the ushort overload below.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "Stop",typeof(void),new System.Type[]{typeof(WebSocketSharp.CloseStatusCode),typeof(System.String)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.Stop(ushort, string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.UInt16, System.String> StopUInt16String {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Stop",20)] set {
                    // The UInt16 entry must match the target exactly. The delegate receives the
                    // raw code value unchecked.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "Stop",typeof(void),new System.Type[]{typeof(System.UInt16),typeof(System.String)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.UserCredentialsFinder" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_UserCredentialsFinder",20)] set {
                    // The return type is a closed Func<IIdentity, NetworkCredential>, so the shim
                    // returns a delegate for each server it is asked about.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_UserCredentialsFinder",typeof(System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.UserCredentialsFinder.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderSetFuncOfIIdentityNetworkCredential {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_UserCredentialsFinder",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_UserCredentialsFinder",typeof(void),new System.Type[]{typeof(System.Func<System.Security.Principal.IIdentity, WebSocketSharp.Net.NetworkCredential>)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.WaitTime" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.TimeSpan> WaitTimeGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WaitTime",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_WaitTime",typeof(System.TimeSpan),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.WaitTime.set" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.TimeSpan> WaitTimeSetTimeSpan {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_WaitTime",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "set_WaitTime",typeof(void),new System.Type[]{typeof(System.TimeSpan)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.WebSocketServices" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Server.WebSocketServiceManager> WebSocketServicesGet {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WebSocketServices",20)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServer), null, "get_WebSocketServices",typeof(WebSocketSharp.Server.WebSocketServiceManager),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.abort()" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer> abort {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("abort",36)] set {
                    // abort is non-public, so the NonPublic registration is used. A null instance
                    // applies this to every server object.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "abort",typeof(void),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkHostNameForRequest(string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.String, System.Boolean> checkHostNameForRequestString {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("checkHostNameForRequest",36)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "checkHostNameForRequest",typeof(System.Boolean),new System.Type[]{typeof(System.String)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkIfAvailable(bool, bool, bool, bool, out string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<WebSocketSharp.Server.WebSocketServer, System.Boolean, System.Boolean, System.Boolean, System.Boolean, System.String, System.Boolean> checkIfAvailableBooleanBooleanBooleanBooleanStringOut {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("checkIfAvailable",36)] set {
                    // The final by-ref string entry matches the out message parameter. The four
                    // bool entries must stay in the same order as the target's parameters.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "checkIfAvailable",typeof(System.Boolean),new System.Type[]{typeof(System.Boolean),typeof(System.Boolean),typeof(System.Boolean),typeof(System.Boolean),typeof(System.String).MakeByRefType()});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkServicePath(string, out string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<WebSocketSharp.Server.WebSocketServer, System.String, System.String, System.Boolean> checkServicePathStringStringOut {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("checkServicePath",36)] set {
                    // The by-ref entry marks the out string. The delegate must assign it before
                    // returning, as with any out parameter.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "checkServicePath",typeof(System.Boolean),new System.Type[]{typeof(System.String),typeof(System.String).MakeByRefType()});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.checkSslConfiguration(WebSocketSharp.Net.ServerSslConfiguration, out string)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Net.ServerSslConfiguration, System.String, System.Boolean> checkSslConfigurationServerSslConfigurationStringOut {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("checkSslConfiguration",36)] set {
                    // The ServerSslConfiguration argument is followed by the by-ref string for the
                    // out message. Both must match the private signature.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "checkSslConfiguration",typeof(System.Boolean),new System.Type[]{typeof(WebSocketSharp.Net.ServerSslConfiguration),typeof(System.String).MakeByRefType()});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.getRealm()" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, System.String> getRealm {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("getRealm",36)] set {
                    // This replaces getRealm on all instances. It does not touch the public Realm
                    // getter, which is a separate method.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "getRealm",typeof(System.String),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.getSslConfiguration()" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServer, WebSocketSharp.Net.ServerSslConfiguration> getSslConfiguration {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("getSslConfiguration",36)] set {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "getSslConfiguration",typeof(WebSocketSharp.Net.ServerSslConfiguration),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.init(string, System.Net.IPAddress, int, bool)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.String, System.Net.IPAddress, System.Int32, System.Boolean> initStringIPAddressInt32Boolean {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("init",36)] set {
                    // The parameter order string, IPAddress, Int32, Boolean must match both the
                    // private init and the delegate's arguments after the server.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "init",typeof(void),new System.Type[]{typeof(System.String),typeof(System.Net.IPAddress),typeof(System.Int32),typeof(System.Boolean)});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.receiveRequest()" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer> receiveRequest {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("receiveRequest",36)] set {
                    // With no parameters and a void return, the name alone must match the private
                    // method exactly.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "receiveRequest",typeof(void),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.startReceiving()" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer> startReceiving {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("startReceiving",36)] set {
                    // Every server's private startReceiving goes to the delegate while this is
                    // set.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "startReceiving",typeof(void),new System.Type[]{});
                }
            }

            /// <summary>Gets or sets the behavior of the <see cref="WebSocketServer.stopReceiving(int)" /> method for all instances of <see cref="WebSocketServer" /></summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServer, System.Int32> stopReceivingInt32 {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("stopReceiving",36)] set {
                    // The Int32 entry selects stopReceiving(int) on every instance.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServer), null, "stopReceiving",typeof(void),new System.Type[]{typeof(System.Int32)});
                }
            }
        }
    }
}
