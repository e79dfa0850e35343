/*
 * Lets tests swap the behaviour of WebSocketSharp's HttpServer at run time through Microsoft Fakes
 * detours. Each setter or method here passes a delegate to ShimRuntime, together with the target
 * member's name, return type and parameter types, and later calls of that exact member run the
 * delegate. Members on ShimHttpServer pass base.Instance, so they affect only that one server.
 * They first wrap the delegate with Uncurrify, so it need not take the receiver. Members of the
 * nested AllInstances class pass null and cover every HttpServer, with the receiver as the
 * delegate's first argument. Static setters reach constructors and static helpers, and Behavior
 * sets a fallback for members left without a delegate.
 */
using WebSocketSharp.Server;

namespace WebSocketSharp.Server.Fakes
{
  using System;
  using System.Net;
  using System.Security.Principal;
  using Microsoft.QualityTools.Testing.Fakes;
  using Microsoft.QualityTools.Testing.Fakes.Shims;
  
  
  /// <summary>
  /// Shim type for <see cref="WebSocketSharp.Server.HttpServer"/>.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of HttpServer")]
  [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::WebSocketSharp.Server.HttpServer))]
  public class ShimHttpServer : ShimBase<HttpServer>
  {
    /// <summary>
    /// Constructs a new instance shim for the detour of instance methods.
    /// </summary>
    public ShimHttpServer()
    {
    }
    
    /// <summary>
    /// Constructs an instance shim of the specified instance for the detour of instance methods.
    /// </summary>
    public ShimHttpServer(HttpServer instance) : 
            base(instance)
    {
    }
    /// <summary>
    ///     Apply this stub using the behavior returned by
    ///     Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.Current.
    /// </summary>
    public static void BehaveAsCurrent()
    {
      // Sends the proxy for the currently selected shim behaviour through the Behavior setter, so
      // it reaches the whole HttpServer type rather than the one instance this object wraps.
      Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
    }
    /// <summary>Replaces accessors to always throw a NotImplementedException.</summary>
    public static void BehaveAsNotImplemented()
    {
      // Goes through the same Behavior setter as BehaveAsCurrent. Whichever of the two a test
      // uses, the fallback is keyed to the HttpServer type as a whole, not to this shim's
      // Instance.
      Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
    }
    
    /// <summary>
    ///     Sets implementation to apply to all instances of the type.
    ///     Typically assigned with behavior delegates; e.g. ... Behavior = ShimBehaviors.Wrap.
    /// </summary>
    /// <value>
    ///     Implementation to apply to all instances of the type.
    /// </value>
    public static IShimBehavior Behavior
    {
      // The property has only a setter, so a test cannot read back which behaviour is attached. To
      // change it, assign again or call one of the two BehaveAs helpers above.
      set 
      {
        // The behaviour is attached by typeof(HttpServer), not by an instance. A fallback set here
        // therefore applies even to servers that no ShimHttpServer object wraps.
        global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Server.HttpServer), value);
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.HttpServer()
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.HttpServer> Constructor
    {
      // The setter is static and registers with a null instance, because no HttpServer exists yet
      // when a constructor runs. The detour therefore applies to every parameterless construction.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
      set
      {
        // The signature key is the name ".ctor", return type void and an empty parameter list. The
        // delegate receives the freshly allocated HttpServer as its only argument, so it can set
        // up that object in place of the real constructor body.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value, typeof(global::WebSocketSharp.Server.HttpServer), null, ".ctor", typeof(void));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.HttpServer(System.Net.IPAddress address, Int32 port)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.HttpServer, System.Net.IPAddress, Int32> ConstructorIPAddressInt32
    {
      // Uses the same ".ctor" name as the other constructor setters. Only the parameter types
      // passed below decide which overload is detoured.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
      set
      {
        // Matches only the overload taking (IPAddress, int). For example, new
        // HttpServer(IPAddress.Loopback, 8080) calls the delegate with the new server, the
        // loopback address and 8080, while new HttpServer(8080) is not affected.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value, typeof(global::WebSocketSharp.Server.HttpServer), null, ".ctor", typeof(void), typeof(global::System.Net.IPAddress), typeof(int));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.HttpServer(System.Net.IPAddress address, Int32 port, Boolean secure)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.HttpServer, System.Net.IPAddress, Int32, Boolean> ConstructorIPAddressInt32Boolean
    {
      // Registered statically with a null instance, like every constructor setter here, so it
      // covers every HttpServer built through this overload.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
      set
      {
        // The key is ".ctor", void, IPAddress, int, bool. The trailing bool parameter is what
        // separates this overload from the two-argument one above. The delegate gets the new
        // server followed by all three constructor arguments in declaration order.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value, typeof(global::WebSocketSharp.Server.HttpServer), null, ".ctor", typeof(void), typeof(global::System.Net.IPAddress), typeof(int), typeof(bool));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.HttpServer(Int32 port)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.HttpServer, Int32> ConstructorInt32
    {
      // Static like the other constructor setters, since the detour has to exist before any
      // instance does.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
      set
      {
        // Matches the single-int constructor only. A test calling new HttpServer(4649) reaches the
        // delegate with the new server and 4649, and the address-taking overloads are left
        // untouched.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value, typeof(global::WebSocketSharp.Server.HttpServer), null, ".ctor", typeof(void), typeof(int));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.HttpServer(Int32 port, Boolean secure)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.HttpServer, Int32, Boolean> ConstructorInt32Boolean
    {
      // Another ".ctor" registration. Only the parameter type list below separates it from the
      // other overloads.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
      set
      {
        // Keyed on (int, bool). This keeps it apart from both the (int) overload and the
        // (IPAddress, int, bool) overload, even though all three share the name and return type.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value, typeof(global::WebSocketSharp.Server.HttpServer), null, ".ctor", typeof(void), typeof(int), typeof(bool));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.HttpServer(System.String url)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.HttpServer, System.String> ConstructorString
    {
      // Static registration with a null instance, so the detour covers every HttpServer
      // constructed from a string.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
      set
      {
        // Matches the constructor taking one string. The delegate receives the new server and that
        // string unchanged, so any parsing the real constructor would do is skipped while the
        // detour is active.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value, typeof(global::WebSocketSharp.Server.HttpServer), null, ".ctor", typeof(void), typeof(string));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.AddWebSocketService[TBehaviorWithNew](System.String path)
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("AddWebSocketService", 20)]
    public void AddWebSocketServiceOf1String<TBehaviorWithNew>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string> shim)
      where TBehaviorWithNew : WebSocketSharp.Server.WebSocketBehavior, new()
    {
      // Holds the generic argument that closes AddWebSocketService. The detour is tied to that
      // instantiation, so setting it for one behaviour type leaves calls with a different
      // TBehaviorWithNew running the real code.
      Type[] types = new Type[] {typeof(TBehaviorWithNew)};
      // Uncurrify widens the path-only delegate into one that also takes the HttpServer receiver,
      // as its type arguments show. base.Instance limits the detour to this wrapped server. The
      // key is void return and one string parameter.
      Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicInstance(
          shim.Uncurrify<WebSocketSharp.Server.HttpServer, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "AddWebSocketService", types, typeof(void), typeof(string));
    }

    /// <summary>
    ///     Sets the stub of HttpServer.AddWebSocketService[TBehavior](System.String path, System.Func`1[TBehavior] initializer)
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("AddWebSocketService", 20)]
    public void AddWebSocketServiceOf1StringFuncOfM0<TBehavior>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, System.Func<TBehavior>> shim)
      where TBehavior : WebSocketSharp.Server.WebSocketBehavior
    {
      // Again a one-element array holding the method's single type argument. The runtime picks the
      // generic instantiation from it, for example AddWebSocketService<Echo>(path, initializer)
      // when TBehavior is Echo.
      Type[] types = new Type[] {typeof(TBehavior)};
      // Keyed on (string, Func<TBehavior>) with a void return. That keeps it apart from the
      // one-parameter AddWebSocketService overload, even though both share the name and the
      // generic arity.
      Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicInstance(
          shim.Uncurrify<WebSocketSharp.Server.HttpServer, System.String, System.Func<TBehavior>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "AddWebSocketService", types, typeof(void), typeof(string), typeof(global::System.Func<TBehavior>));
    }

    /// <summary>
    ///     Sets the stub of HttpServer.get_Address()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Net.IPAddress> AddressGet
    {
      // An instance-level setter: it goes through base.Instance, so only the server wrapped by
      // this shim object sees the replaced getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Address", 20)]
      set
      {

        // Targets the property getter by its accessor name get_Address, with no parameters and an
        // IPAddress return. Uncurrify lets the test write a delegate that returns an address
        // without taking the server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Net.IPAddress>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_Address", typeof(System.Net.IPAddress));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_AuthenticationSchemes()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesGet
    {
      // Binds to base.Instance, so other HttpServer objects keep their real AuthenticationSchemes
      // getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_AuthenticationSchemes", 20)]
      set
      {

        // The getter is identified by name get_AuthenticationSchemes and return type only. The
        // matching setter is a separate member with its own key, so detouring reads does not stop
        // writes from reaching the real setter.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.AuthenticationSchemes>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_AuthenticationSchemes", typeof(WebSocketSharp.Net.AuthenticationSchemes));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_Port()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Int32> PortGet
    {
      // Scoped to this shim's Instance. For a type-wide replacement, use AllInstances.PortGet
      // instead.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Port", 20)]
      set
      {

        // Keyed on get_Port returning int with no parameters. A delegate returning 0 makes every
        // read of Port on this server give 0, whatever port the server was constructed with.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Int32>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_Port", typeof(int));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_Realm()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> RealmGet
    {
      // Instance-bound detour of the Realm getter for the single wrapped server.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Realm", 20)]
      set
      {

        // Matches get_Realm with a string return. The set_Realm counterpart is registered
        // separately by RealmSetString.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_Realm", typeof(string));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_ReuseAddress()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> ReuseAddressGet
    {
      // Replaces only this server's ReuseAddress reads. Other instances and the setter keep their
      // real code.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ReuseAddress", 20)]
      set
      {

        // The key is get_ReuseAddress returning bool with no parameters. Uncurrify adapts the
        // parameterless Func<bool> to the receiver-taking shape the runtime needs.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_ReuseAddress", typeof(bool));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_RootPath()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> RootPathGet
    {
      // Instance-bound like the other getters on ShimHttpServer.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RootPath", 20)]
      set
      {

        // Matches get_RootPath returning string. The detour is independent of set_RootPath, so a
        // value written through the real setter is not what a detoured getter returns.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_RootPath", typeof(string));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_SslConfiguration()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Net.ServerSslConfiguration> SslConfigurationGet
    {
      // Scoped to base.Instance, so other servers keep their real SslConfiguration getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SslConfiguration", 20)]
      set
      {

        // Registers get_SslConfiguration with return type ServerSslConfiguration and no
        // parameters. The delegate decides which configuration object callers of this server see.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.ServerSslConfiguration>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_SslConfiguration", typeof(WebSocketSharp.Net.ServerSslConfiguration));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_UserCredentialsFinder()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderGet
    {
      // Instance-level detour of the credentials-finder getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_UserCredentialsFinder", 20)]
      set
      {

        // The return type in the key is itself a delegate type, Func<IIdentity,
        // NetworkCredential>. The test's delegate therefore returns a function rather than a
        // credential.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_UserCredentialsFinder", typeof(System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_WaitTime()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.TimeSpan> WaitTimeGet
    {
      // Bound to the wrapped server only, through base.Instance.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_WaitTime", 20)]
      set
      {

        // Keyed on get_WaitTime returning TimeSpan. For example, a delegate returning
        // TimeSpan.FromSeconds(1) makes WaitTime read as one second on this server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.TimeSpan>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_WaitTime", typeof(System.TimeSpan));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.get_WebSocketServices()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Server.WebSocketServiceManager> WebSocketServicesGet
    {
      // Instance-scoped replacement for the WebSocketServices getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_WebSocketServices", 20)]
      set
      {
        // Matches get_WebSocketServices with a WebSocketServiceManager return and no parameters.
        // Code that reaches services through this property on the wrapped server gets whatever
        // manager the delegate returns.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Server.WebSocketServiceManager>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_WebSocketServices", typeof(WebSocketSharp.Server.WebSocketServiceManager));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.GetFile(System.String)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Byte[]> GetFileString
    {
      // Scoped to base.Instance. The property name carries the String suffix from the target
      // method's single parameter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetFile", 20)]
      set
      {
        // MakeArrayType on typeof(byte) builds the byte[] return type. The return type comes
        // first, then the string parameter, matching the order every registration in this class
        // uses.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String, System.Byte[]>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "GetFile", typeof(byte).MakeArrayType(), typeof(string));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Start()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Start
    {
      // Instance-bound detour of the public Start method.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Start", 20)]
      set
      {
        // The key is Start with a void return and no parameters. Uncurrify turns the parameterless
        // Action into an action on the HttpServer receiver, so Start on other servers runs
        // normally.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "Start", typeof(void));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Stop()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Stop
    {
      // Covers only the parameterless Stop. The two overloads that take a code and a reason have
      // their own setters below.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 20)]
      set
      {
        // Keyed on Stop, void, no parameters. For example, after setting only this, server.Stop()
        // runs the delegate while server.Stop(1000, "bye") still runs the real method.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "Stop", typeof(void));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Stop(WebSocketSharp.CloseStatusCode code, System.String reason)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseStatusCode, System.String> StopCloseStatusCodeString
    {
      // Shares the name Stop with two other setters. Its parameter list alone picks the overload.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 20)]
      set
      {
        // Matches Stop(CloseStatusCode, string). The enum type in the key is what separates it
        // from the ushort overload registered by StopUInt16String.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.CloseStatusCode, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "Stop", typeof(void), typeof(global::WebSocketSharp.CloseStatusCode), typeof(string));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Stop(System.UInt16 code, System.String reason)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.UInt16, System.String> StopUInt16String
    {
      // Instance-level detour of the numeric-code Stop overload.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 20)]
      set
      {
        // Keyed on (ushort, string). A call such as Stop(1001, "going away") on the wrapped server
        // passes 1001 and the reason to the delegate.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.UInt16, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "Stop", typeof(void), typeof(ushort), typeof(string));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Boolean IsListening()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsListeningGet
    {
      // Bound to base.Instance. Replacing this getter does not change the server's real listening
      // state, only what callers read.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsListening", 20)]
      set
      {
        // Matches get_IsListening returning bool with no parameters. A delegate returning true
        // makes this server report that it is listening even if Start was never called.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_IsListening", typeof(bool));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Boolean IsSecure()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> IsSecureGet
    {
      // Instance-level detour of the IsSecure getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsSecure", 20)]
      set
      {
        // Keyed on get_IsSecure returning bool. The result the delegate returns replaces the real
        // value for every read on the wrapped server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_IsSecure", typeof(bool));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Boolean KeepClean()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Boolean> KeepCleanGet
    {
      // Replaces only reads of KeepClean. Writes go through set_KeepClean, which
      // KeepCleanSetBoolean detours separately.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_KeepClean", 20)]
      set
      {
        // Registered under get_KeepClean with a bool return and no parameters, scoped to this
        // shim's Instance.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_KeepClean", typeof(bool));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.Void KeepClean(Boolean value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean> KeepCleanSetBoolean
    {
      // The setter's key includes its bool parameter and a void return, matching how a property
      // setter appears as a method.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_KeepClean", 20)]
      set
      {
        // Targets set_KeepClean(bool). The delegate receives the value being assigned. If it does
        // not forward it anywhere, the assignment is simply absorbed while the detour is active.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_KeepClean", typeof(void), typeof(bool));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.WebSocketSharp.Logger Log()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.Logger> LogGet
    {
      // Instance-bound replacement for the Log getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Log", 20)]
      set
      {
        // Keyed on get_Log returning Logger. Code on the wrapped server that logs through this
        // property will use the Logger the delegate returns.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Logger>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "get_Log", typeof(WebSocketSharp.Logger));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.OnConnect
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnConnectAddEventHandlerOfHttpRequestEventArgs
    {
      // Event accessors are detoured like methods: add_OnConnect is the method run when a handler
      // is attached with += to OnConnect.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnConnect", 20)]
      set
      {
        // The key is add_OnConnect, void, EventHandler<HttpRequestEventArgs>. The delegate
        // receives each handler being attached, so a test can capture it and raise it itself.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnConnect", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnConnect
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnConnectRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Detours the remove accessor, which is separate from add. Replacing only the add accessor
      // leaves -= running the real removal code.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnConnect", 20)]
      set
      {
        // Matches remove_OnConnect taking one EventHandler<HttpRequestEventArgs>. The delegate
        // sees each handler a caller detaches from this server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnConnect", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnDelete
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnDeleteAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-bound detour of the add accessor for OnDelete.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnDelete", 20)]
      set
      {
        // Keyed on add_OnDelete with the handler type as its only parameter. Handlers attached
        // while this is active reach the delegate instead of the server's real event.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnDelete", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnDelete
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnDeleteRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Covers the removal side of OnDelete. It is independent of the add detour above.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnDelete", 20)]
      set
      {
        // Matches remove_OnDelete(EventHandler<HttpRequestEventArgs>) on the wrapped server only.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnDelete", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnGet
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnGetAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-level detour of add_OnGet.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnGet", 20)]
      set
      {
        // Keyed on add_OnGet with void return and one handler parameter. For example, server.OnGet
        // += h calls the delegate with h.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnGet", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnGet
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnGetRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Removal accessor for OnGet, registered separately from the add accessor.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnGet", 20)]
      set
      {
        // Matches remove_OnGet. Each handler passed to -= on the wrapped server goes to the
        // delegate.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnGet", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnHead
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnHeadAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-scoped detour of add_OnHead.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnHead", 20)]
      set
      {
        // Registers add_OnHead with the EventHandler<HttpRequestEventArgs> parameter type, so the
        // delegate receives every handler attached to OnHead on this server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnHead", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnHead
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnHeadRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Removal side of OnHead, independent of its add detour.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnHead", 20)]
      set
      {
        // Keyed on remove_OnHead with one handler parameter and no return value.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnHead", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnOptions
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnOptionsAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-level detour of the OnOptions add accessor.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnOptions", 20)]
      set
      {
        // Matches add_OnOptions(EventHandler<HttpRequestEventArgs>). Only the server behind
        // base.Instance is affected.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnOptions", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnOptions
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnOptionsRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Covers detaching handlers from OnOptions.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnOptions", 20)]
      set
      {
        // Keyed on remove_OnOptions. The delegate receives the handler being removed.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnOptions", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnPatch
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPatchAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-scoped detour of add_OnPatch.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnPatch", 20)]
      set
      {
        // Registers add_OnPatch with a void return and the handler type as its single parameter.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnPatch", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnPatch
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPatchRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Removal accessor for OnPatch, set separately from the add accessor.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnPatch", 20)]
      set
      {
        // Matches remove_OnPatch on the wrapped server. Other servers keep the real accessor.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnPatch", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnPost
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPostAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-level detour of the OnPost add accessor.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnPost", 20)]
      set
      {
        // Keyed on add_OnPost(EventHandler<HttpRequestEventArgs>). A test can store the handler
        // here and call it later with its own event args.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnPost", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnPost
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPostRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Removal side of OnPost.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnPost", 20)]
      set
      {
        // Matches remove_OnPost with one handler parameter, for this shim's Instance only.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnPost", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnPut
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPutAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-scoped detour of add_OnPut.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnPut", 20)]
      set
      {
        // Registers add_OnPut with the same handler parameter type as every other HTTP-method
        // event accessor in this class.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnPut", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnPut
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPutRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Removal accessor for OnPut, detoured independently.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnPut", 20)]
      set
      {
        // Keyed on remove_OnPut. Each handler detached from the wrapped server's OnPut goes to the
        // delegate.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnPut", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnTrace
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnTraceAddEventHandlerOfHttpRequestEventArgs
    {
      // Instance-level detour of add_OnTrace.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnTrace", 20)]
      set
      {
        // Matches add_OnTrace(EventHandler<HttpRequestEventArgs>), returning void.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "add_OnTrace", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.OnTrace
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnTraceRemoveEventHandlerOfHttpRequestEventArgs
    {
      // Removal side of OnTrace. It is the last of the event accessors detoured per instance here.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnTrace", 20)]
      set
      {
        // Keyed on remove_OnTrace with one handler parameter on the wrapped server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "remove_OnTrace", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.RemoveWebSocketService(System.String path)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Boolean> RemoveWebSocketServiceString
    {
      // Instance-bound detour of RemoveWebSocketService.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("RemoveWebSocketService", 20)]
      set
      {
        // The key puts the bool return type before the string path parameter. The delegate gets
        // the path and its bool result replaces the real one, so a test can report success or
        // failure for any path.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "RemoveWebSocketService", typeof(bool), typeof(string));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.set_AuthenticationSchemes(WebSocketSharp.Net.AuthenticationSchemes value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesSetAuthenticationSchemes
    {
      // Write side of AuthenticationSchemes, registered apart from the getter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_AuthenticationSchemes", 20)]
      set
      {
        // Matches set_AuthenticationSchemes taking one AuthenticationSchemes value. The delegate
        // receives the value assigned on the wrapped server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.AuthenticationSchemes>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_AuthenticationSchemes", typeof(void), typeof(global::WebSocketSharp.Net.AuthenticationSchemes));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Void set_ReuseAddress(Boolean value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Boolean> ReuseAddressSetBoolean
    {
      // Instance-level detour of the ReuseAddress setter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ReuseAddress", 20)]
      set
      {
        // Keyed on set_ReuseAddress(bool) with a void return. Pair it with ReuseAddressGet if
        // reads should reflect what the delegate records.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_ReuseAddress", typeof(void), typeof(bool));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Void set_Realm(System.String value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> RealmSetString
    {
      // Scoped to base.Instance, like the other setters on this class.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Realm", 20)]
      set
      {
        // Matches set_Realm(string). The assigned string reaches the delegate in place of the real
        // setter.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_Realm", typeof(void), typeof(string));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Void set_RootPath(System.String value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String> RootPathSetString
    {
      // Instance-level detour of the RootPath setter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_RootPath", 20)]
      set
      {
        // Keyed on set_RootPath with one string parameter and no return value.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_RootPath", typeof(void), typeof(string));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.Void set_SslConfiguration(WebSocketSharp.Net.ServerSslConfiguration value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.ServerSslConfiguration> SslConfigurationSetServerSslConfiguration
    {
      // Replaces writes of SslConfiguration on the wrapped server.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SslConfiguration", 20)]
      set
      {
        // Matches set_SslConfiguration(ServerSslConfiguration). The delegate receives the
        // configuration object being assigned.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.ServerSslConfiguration>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_SslConfiguration", typeof(void), typeof(global::WebSocketSharp.Net.ServerSslConfiguration));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Void set_UserCredentialsFinder(System.Func`2[System.Security.Principal.IIdentity,WebSocketSharp.Net.NetworkCredential] value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderSetFuncOfIIdentityNetworkCredential
    {
      // Instance-level detour of the credentials-finder setter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_UserCredentialsFinder", 20)]
      set
      {
        // The parameter type in the key is the delegate type Func<IIdentity, NetworkCredential>,
        // so the test's delegate is handed the finder function being assigned.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_UserCredentialsFinder", typeof(void), typeof(global::System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Void set_WaitTime(System.TimeSpan value)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.TimeSpan> WaitTimeSetTimeSpan
    {
      // Scoped to the wrapped server's WaitTime setter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_WaitTime", 20)]
      set
      {
        // Keyed on set_WaitTime(TimeSpan). For example, assigning TimeSpan.FromSeconds(5) passes
        // that value to the delegate.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.TimeSpan>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "set_WaitTime", typeof(void), typeof(global::System.TimeSpan));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.Boolean tryCreateUri(System.String, System.Uri&amp;, System.String&amp;)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutOutFunc<System.String, System.Uri, System.String, System.Boolean> tryCreateUriStringUriOutStringOut
    {
      // Static and registered without an instance, since the target, tryCreateUri, is a non-public
      // static method.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("tryCreateUri", 40)]
      set
      {
        // MakeByRefType turns Uri and string into by-reference types, matching the two out
        // parameters. The OutOutFunc delegate takes the input string, produces both out values,
        // and returns the bool result.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(
            value, typeof(global::WebSocketSharp.Server.HttpServer), "tryCreateUri", typeof(bool), typeof(string), typeof(global::System.Uri).MakeByRefType(), typeof(string).MakeByRefType());
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.&lt;AddWebSocketService&gt;b__3()
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("<AddWebSocketService>b__3", 40)]
    public static void _AddWebSocketServiceb__3Of1<TBehaviorWithNew>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TBehaviorWithNew> shim)
      where TBehaviorWithNew : WebSocketSharp.Server.WebSocketBehavior, new()
    {
      // Holds the single type argument that closes the non-public static generic member named
      // <AddWebSocketService>b__3. The detour only applies to that instantiation.
      Type[] types = new Type[] {typeof(TBehaviorWithNew)};
      // No instance and no parameters are passed. The return type is the type argument itself, so
      // the Func<TBehaviorWithNew> delegate must produce an instance of that type.
      Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicStatic(
          shim, typeof(global::WebSocketSharp.Server.HttpServer), "<AddWebSocketService>b__3", types, typeof(TBehaviorWithNew));
    }

    /// <summary>
    ///     Sets the stub of HttpServer.abort()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action abort
    {
      // Instance-level detour of the non-public abort method, registered through the NonPublic
      // variant of ShimRuntime.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("abort", 36)]
      set
      {
        // Keyed on abort, void, no parameters. Uncurrify adapts the parameterless Action to take
        // the wrapped HttpServer.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "abort", typeof(void));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Boolean checkIfAvailable(Boolean ready, Boolean start, Boolean shutting, Boolean failure, System.String& message)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<System.Boolean, System.Boolean, System.Boolean, System.Boolean, System.String, System.Boolean> checkIfAvailableBooleanBooleanBooleanBooleanStringOut
    {
      // Detours the non-public instance method checkIfAvailable for the wrapped server only.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("checkIfAvailable", 36)]
      set
      {
        // The key has a bool return, four bool inputs and a by-reference string for the out
        // message. The OutFunc delegate must set that message and return the bool result.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Boolean, System.Boolean, System.Boolean, System.Boolean, System.String, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "checkIfAvailable", typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(string).MakeByRefType());
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.System.String checkIfCertificateExists()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> checkIfCertificateExists
    {
      // Instance-level detour of the non-public checkIfCertificateExists.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("checkIfCertificateExists", 36)]
      set
      {
        // Matches checkIfCertificateExists returning string with no parameters, through the
        // non-public registration path.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "checkIfCertificateExists", typeof(string));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.System.String convertToString(System.Net.IPAddress address)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Net.IPAddress, System.String> convertToStringIPAddress
    {
      // Static, because convertToString is a non-public static helper. The delegate is passed as
      // given, with no Uncurrify step.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("convertToString", 40)]
      set
      {
        // Keyed on convertToString(IPAddress) returning string. Every call of that helper goes to
        // the delegate while it is registered.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(
            value, typeof(global::WebSocketSharp.Server.HttpServer), "convertToString", typeof(string), typeof(global::System.Net.IPAddress));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.System.String getHost(System.Uri uri)
    /// </summary>
    public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Uri, System.String> getHostUri
    {
      // Static detour of the non-public getHost helper.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("getHost", 40)]
      set
      {
        // Matches getHost(Uri) with a string return. The delegate receives the Uri and its string
        // result replaces the real one.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(
            value, typeof(global::WebSocketSharp.Server.HttpServer), "getHost", typeof(string), typeof(global::System.Uri));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.Void init(System.String hostname, System.Net.IPAddress address, Int32 port, Boolean secure)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.String, System.Net.IPAddress, System.Int32, System.Boolean> initStringIPAddressInt32Boolean
    {
      // Instance-level detour of the non-public init method.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("init", 36)]
      set
      {
        // The key is void followed by string, IPAddress, int, bool in declaration order. The
        // delegate receives all four arguments for calls on the wrapped server.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.String, System.Net.IPAddress, System.Int32, System.Boolean>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "init", typeof(void), typeof(string), typeof(global::System.Net.IPAddress), typeof(int), typeof(bool));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Void processRequest(WebSocketSharp.Net.HttpListenerContext context)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.HttpListenerContext> processRequestHttpListenerContext
    {
      // One of two processRequest overloads. This one is selected by its HttpListenerContext
      // parameter.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("processRequest", 36)]
      set
      {
        // Matches processRequest(HttpListenerContext) through the non-public path. The
        // WebSocket-context overload stays real unless detoured below.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.HttpListenerContext>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "processRequest", typeof(void), typeof(global::WebSocketSharp.Net.HttpListenerContext));
      }
    }
    
    /// <summary>
    ///     Sets the stub of HttpServer.Void processRequest(WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext context)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext> processRequestHttpListenerWebSocketContext
    {
      // Second processRequest overload, told apart from the first only by its parameter type.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("processRequest", 36)]
      set
      {
        // Keyed on processRequest(HttpListenerWebSocketContext), for the wrapped server only.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "processRequest", typeof(void), typeof(global::WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Void receiveRequest()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action receiveRequest
    {
      // Instance-level detour of the non-public receiveRequest.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("receiveRequest", 36)]
      set
      {
        // Matches receiveRequest with a void return and no parameters. Uncurrify supplies the
        // receiver slot.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "receiveRequest", typeof(void));
      }
    }
    /// <summary>
    ///     Sets the stub of HttpServer.Void startReceiving()
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action startReceiving
    {
      // Detours the non-public startReceiving on the wrapped server.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("startReceiving", 36)]
      set
      {
        // Keyed on startReceiving, void, no parameters, through SetShimNonPublicInstance.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "startReceiving", typeof(void));
      }
    }

    /// <summary>
    ///     Sets the stub of HttpServer.Void stopReceiving(Int32 millisecondsTimeout)
    /// </summary>
    public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Int32> stopReceivingInt32
    {
      // Instance-level detour of stopReceiving, which takes an int.
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("stopReceiving", 36)]
      set
      {
        // Matches stopReceiving(int). For example, a call with 5000 passes 5000 to the delegate in
        // place of running the real method.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
            value.Uncurrify<WebSocketSharp.Server.HttpServer, System.Int32>(), typeof(global::WebSocketSharp.Server.HttpServer), base.Instance, "stopReceiving", typeof(void), typeof(int));
      }
    }
    /// <summary>
    /// Provides all-instances stubs for <see cref="WebSocketSharp.Server.HttpServer"/>.
    /// </summary>
    public static class AllInstances
    {
      /// <summary>
      ///     Sets the stub of HttpServer.AddWebSocketService[TBehaviorWithNew](System.String path)
      /// </summary>
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("AddWebSocketService", 20)]
      public static void AddWebSocketServiceOf1String<TBehaviorWithNew>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.String> shim)
        where TBehaviorWithNew : WebSocketSharp.Server.WebSocketBehavior, new()
      {
        // AllInstances members take a delegate whose first parameter is already the HttpServer, so
        // none of them call Uncurrify.
        Type[] types = new Type[] {typeof(TBehaviorWithNew)};
        // A null instance makes this detour apply to AddWebSocketService<TBehaviorWithNew>(string)
        // on every HttpServer. The receiver arrives as the delegate's first argument.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicInstance(
            shim, typeof(global::WebSocketSharp.Server.HttpServer), null, "AddWebSocketService", types, typeof(void), typeof(string));
      }

      /// <summary>
      ///     Sets the stub of HttpServer.AddWebSocketService[TBehavior](System.String path, System.Func`1[TBehavior] initializer)
      /// </summary>
      [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("AddWebSocketService", 20)]
      public static void AddWebSocketServiceOf1StringFuncOfM0<TBehavior>(Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.String, System.Func<TBehavior>> shim)
        where TBehavior : WebSocketSharp.Server.WebSocketBehavior
      {
        // One-element array with the type argument, selecting which instantiation of the
        // two-parameter AddWebSocketService is detoured.
        Type[] types = new Type[] {typeof(TBehavior)};
        // Null instance with key (string, Func<TBehavior>) and a void return. It covers that
        // overload on every server, including servers that no ShimHttpServer object wraps.
        Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicInstance(
            shim, typeof(global::WebSocketSharp.Server.HttpServer), null, "AddWebSocketService", types, typeof(void), typeof(string), typeof(global::System.Func<TBehavior>));
      }
      /// <summary>
      ///     Sets the stub of HttpServer.get_Address()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Net.IPAddress> AddressGet
      {
        // Type-wide counterpart of the instance-level AddressGet.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Address", 20)]
        set
        {
          // The delegate takes the HttpServer whose Address is read, so one delegate can return
          // different addresses for different servers.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_Address", typeof(System.Net.IPAddress));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_AuthenticationSchemes()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesGet
      {
        // Type-wide detour of the AuthenticationSchemes getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_AuthenticationSchemes", 20)]
        set
        {
          // Null instance: every HttpServer's get_AuthenticationSchemes goes to the delegate,
          // which receives the server being read.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_AuthenticationSchemes", typeof(WebSocketSharp.Net.AuthenticationSchemes));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_Port()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Int32> PortGet
      {
        // Type-wide detour of the Port getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Port", 20)]
        set
        {
          // Keyed on get_Port returning int. The delegate sees each server, so it can for example
          // return 80 for one and 443 for another.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_Port", typeof(int));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_Realm()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.String> RealmGet
      {
        // Covers get_Realm for every HttpServer.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Realm", 20)]
        set
        {
          // Null instance with a string return. The receiver is the delegate's only argument.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_Realm", typeof(string));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_ReuseAddress()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Boolean> ReuseAddressGet
      {
        // Type-wide detour of the ReuseAddress getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_ReuseAddress", 20)]
        set
        {
          // Matches get_ReuseAddress returning bool on any server.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_ReuseAddress", typeof(bool));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_RootPath()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.String> RootPathGet
      {
        // Covers get_RootPath for all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_RootPath", 20)]
        set
        {
          // Keyed on get_RootPath with a string return and a null instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_RootPath", typeof(string));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_SslConfiguration()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.ServerSslConfiguration> SslConfigurationGet
      {
        // Type-wide detour of the SslConfiguration getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_SslConfiguration", 20)]
        set
        {
          // Every server's get_SslConfiguration calls the delegate with that server as its
          // argument.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_SslConfiguration", typeof(WebSocketSharp.Net.ServerSslConfiguration));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_UserCredentialsFinder()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderGet
      {
        // Covers the credentials-finder getter on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_UserCredentialsFinder", 20)]
        set
        {
          // The delegate's result type is Func<IIdentity, NetworkCredential>, so for each server
          // it returns a finder function.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_UserCredentialsFinder", typeof(System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_WaitTime()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.TimeSpan> WaitTimeGet
      {
        // Type-wide detour of the WaitTime getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_WaitTime", 20)]
        set
        {
          // Keyed on get_WaitTime returning TimeSpan, for every HttpServer.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_WaitTime", typeof(System.TimeSpan));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.get_WebSocketServices()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Server.WebSocketServiceManager> WebSocketServicesGet
      {
        // Covers get_WebSocketServices on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_WebSocketServices", 20)]
        set
        {
          // The delegate receives the server and returns the WebSocketServiceManager callers will
          // see.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_WebSocketServices", typeof(WebSocketSharp.Server.WebSocketServiceManager));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.GetFile(System.String)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.String, System.Byte[]> GetFileString
      {
        // Type-wide detour of GetFile.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetFile", 20)]
        set
        {
          // Return type byte[] from MakeArrayType, then the string parameter. The delegate
          // receives the server first and then the string.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "GetFile", typeof(byte).MakeArrayType(), typeof(string));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Start()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer> Start
      {
        // Covers Start on every server, including servers created after the detour is set.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Start", 20)]
        set
        {
          // Keyed on Start with no parameters. The Action's only argument is the server being
          // started.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "Start", typeof(void));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Stop()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer> Stop
      {
        // Type-wide detour of the parameterless Stop only.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 20)]
        set
        {
          // Matches Stop() on any server. The two overloads with a code and a reason keep their
          // own setters.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "Stop", typeof(void));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Stop(WebSocketSharp.CloseStatusCode code, System.String reason)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.CloseStatusCode, System.String> StopCloseStatusCodeString
      {
        // Covers Stop(CloseStatusCode, string) on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 20)]
        set
        {
          // The delegate receives the server, the CloseStatusCode and the reason, in that order.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "Stop", typeof(void), typeof(global::WebSocketSharp.CloseStatusCode), typeof(string));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Stop(System.UInt16 code, System.String reason)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.UInt16, System.String> StopUInt16String
      {
        // Covers Stop(ushort, string) on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 20)]
        set
        {
          // Keyed on (ushort, string). For example, any server's Stop(1000, "done") calls the
          // delegate with that server, 1000 and "done".
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "Stop", typeof(void), typeof(ushort), typeof(string));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Boolean IsListening()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Boolean> IsListeningGet
      {
        // Type-wide detour of the IsListening getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsListening", 20)]
        set
        {
          // Null instance with a bool return. The delegate decides per server what IsListening
          // reports.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_IsListening", typeof(bool));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Boolean IsSecure()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Boolean> IsSecureGet
      {
        // Covers get_IsSecure on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsSecure", 20)]
        set
        {
          // Keyed on get_IsSecure returning bool, with the receiver as the only delegate argument.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_IsSecure", typeof(bool));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Boolean KeepClean()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.Boolean> KeepCleanGet
      {
        // Type-wide detour of the KeepClean getter, separate from its setter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_KeepClean", 20)]
        set
        {
          // Matches get_KeepClean for all servers.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_KeepClean", typeof(bool));
        }
      }
      /// <summary>
      ///     Sets the stub of HttpServer.Void KeepClean(Boolean value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.Boolean> KeepCleanSetBoolean
      {
        // Covers set_KeepClean on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_KeepClean", 20)]
        set
        {
          // Keyed on set_KeepClean(bool). The delegate gets the server and the assigned value.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_KeepClean", typeof(void), typeof(bool));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.WebSocketSharp.Logger Log()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Logger> LogGet
      {
        // Type-wide detour of the Log getter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Log", 20)]
        set
        {
          // Every server's get_Log goes to the delegate, which can hand each server its own
          // Logger.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "get_Log", typeof(WebSocketSharp.Logger));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.OnConnect
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnConnectAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnConnect. It captures handlers attached on any server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnConnect", 20)]
        set
        {
          // The delegate receives the server and the handler, so a test can track which server
          // each handler was attached to.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnConnect", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnConnect
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnConnectRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnConnect on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnConnect", 20)]
        set
        {
          // Keyed on remove_OnConnect with the handler type, and a null instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnConnect", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnDelete
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnDeleteAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnDelete.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnDelete", 20)]
        set
        {
          // Matches add_OnDelete on any server. The arguments are the server and the handler.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnDelete", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnDelete
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnDeleteRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnDelete on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnDelete", 20)]
        set
        {
          // Keyed on remove_OnDelete(EventHandler<HttpRequestEventArgs>) with no instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnDelete", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnGet
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnGetAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnGet.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnGet", 20)]
        set
        {
          // Every OnGet += on any server calls the delegate with that server and the handler.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnGet", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnGet
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnGetRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnGet on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnGet", 20)]
        set
        {
          // Keyed on remove_OnGet with one handler parameter.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnGet", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnHead
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnHeadAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnHead.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnHead", 20)]
        set
        {
          // Null instance, void return, handler parameter: it covers OnHead attachment on every
          // server.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnHead", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnHead
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnHeadRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnHead on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnHead", 20)]
        set
        {
          // Matches remove_OnHead. The delegate gets the server and the handler being removed.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnHead", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnOptions
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnOptionsAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnOptions.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnOptions", 20)]
        set
        {
          // Keyed on add_OnOptions with the handler type, for any HttpServer.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnOptions", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnOptions
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnOptionsRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnOptions on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnOptions", 20)]
        set
        {
          // Matches remove_OnOptions with a null instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnOptions", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnPatch
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPatchAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnPatch.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnPatch", 20)]
        set
        {
          // The delegate receives each server and handler attached through OnPatch.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnPatch", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnPatch
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPatchRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnPatch on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnPatch", 20)]
        set
        {
          // Keyed on remove_OnPatch(EventHandler<HttpRequestEventArgs>).
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnPatch", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnPost
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPostAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnPost.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnPost", 20)]
        set
        {
          // Matches add_OnPost on any server, with the receiver first.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnPost", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnPost
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPostRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnPost on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnPost", 20)]
        set
        {
          // Keyed on remove_OnPost with one handler parameter and no instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnPost", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnPut
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPutAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnPut.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnPut", 20)]
        set
        {
          // Every OnPut += on any server calls the delegate.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnPut", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnPut
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnPutRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnPut on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnPut", 20)]
        set
        {
          // Matches remove_OnPut. The delegate gets the server and the detached handler.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnPut", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnTrace
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnTraceAddEventHandlerOfHttpRequestEventArgs
      {
        // Type-wide detour of add_OnTrace.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("add_OnTrace", 20)]
        set
        {
          // Keyed on add_OnTrace with the handler type and a null instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "add_OnTrace", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.OnTrace
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>> OnTraceRemoveEventHandlerOfHttpRequestEventArgs
      {
        // Covers remove_OnTrace on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("remove_OnTrace", 20)]
        set
        {
          // Matches remove_OnTrace. It is the last event accessor in the type-wide set.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "remove_OnTrace", typeof(void), typeof(global::System.EventHandler<WebSocketSharp.Server.HttpRequestEventArgs>));
        }
      }
      /// <summary>
      ///     Sets the stub of HttpServer.RemoveWebSocketService(System.String path)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.String, System.Boolean> RemoveWebSocketServiceString
      {
        // Type-wide detour of RemoveWebSocketService.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("RemoveWebSocketService", 20)]
        set
        {
          // Bool return, then the string path. The delegate receives the server and the path, and
          // its result is returned to the caller.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "RemoveWebSocketService", typeof(bool), typeof(string));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.set_AuthenticationSchemes(WebSocketSharp.Net.AuthenticationSchemes value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.AuthenticationSchemes> AuthenticationSchemesSetAuthenticationSchemes
      {
        // Covers set_AuthenticationSchemes on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_AuthenticationSchemes", 20)]
        set
        {
          // Keyed on set_AuthenticationSchemes(AuthenticationSchemes). The delegate gets the
          // server and the new value.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_AuthenticationSchemes", typeof(void), typeof(global::WebSocketSharp.Net.AuthenticationSchemes));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Void set_ReuseAddress(Boolean value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.Boolean> ReuseAddressSetBoolean
      {
        // Type-wide detour of the ReuseAddress setter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_ReuseAddress", 20)]
        set
        {
          // Matches set_ReuseAddress(bool) on any server.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_ReuseAddress", typeof(void), typeof(bool));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Void set_Realm(System.String value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.String> RealmSetString
      {
        // Covers set_Realm on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_Realm", 20)]
        set
        {
          // Keyed on set_Realm(string) with a null instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_Realm", typeof(void), typeof(string));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Void set_RootPath(System.String value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.String> RootPathSetString
      {
        // Type-wide detour of the RootPath setter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_RootPath", 20)]
        set
        {
          // Matches set_RootPath(string). The server and the assigned path go to the delegate.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_RootPath", typeof(void), typeof(string));
        }
      }
      /// <summary>
      ///     Sets the stub of HttpServer.Void set_SslConfiguration(WebSocketSharp.Net.ServerSslConfiguration value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.ServerSslConfiguration> SslConfigurationSetServerSslConfiguration
      {
        // Covers set_SslConfiguration on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_SslConfiguration", 20)]
        set
        {
          // Keyed on set_SslConfiguration(ServerSslConfiguration) with no instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_SslConfiguration", typeof(void), typeof(global::WebSocketSharp.Net.ServerSslConfiguration));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Void set_UserCredentialsFinder(System.Func`2[System.Security.Principal.IIdentity,WebSocketSharp.Net.NetworkCredential] value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>> UserCredentialsFinderSetFuncOfIIdentityNetworkCredential
      {
        // Type-wide detour of the credentials-finder setter.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_UserCredentialsFinder", 20)]
        set
        {
          // The parameter type is Func<IIdentity, NetworkCredential>. The delegate receives the
          // server and the finder being assigned.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_UserCredentialsFinder", typeof(void), typeof(global::System.Func<IIdentity, WebSocketSharp.Net.NetworkCredential>));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Void set_WaitTime(System.TimeSpan value)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.TimeSpan> WaitTimeSetTimeSpan
      {
        // Covers set_WaitTime on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("set_WaitTime", 20)]
        set
        {
          // Keyed on set_WaitTime(TimeSpan) with a null instance.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "set_WaitTime", typeof(void), typeof(global::System.TimeSpan));
        }
      }
      /// <summary>
      ///     Sets the stub of HttpServer.abort()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer> abort
      {
        // Type-wide detour of the non-public abort, through SetShimNonPublicInstance.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("abort", 36)]
        set
        {
          // Null instance, void return, no parameters. The Action's argument is the server being
          // aborted.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "abort", typeof(void));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Boolean checkIfAvailable(Boolean ready, Boolean start, Boolean shutting, Boolean failure, System.String& message)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<global::WebSocketSharp.Server.HttpServer, System.Boolean, System.Boolean, System.Boolean, System.Boolean, System.String, System.Boolean> checkIfAvailableBooleanBooleanBooleanBooleanStringOut
      {
        // Covers checkIfAvailable on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("checkIfAvailable", 36)]
        set
        {
          // Four bool inputs and a by-reference string make up the key. The OutFunc gets the
          // server first, sets the out message and returns the bool.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "checkIfAvailable", typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(bool), typeof(string).MakeByRefType());
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.System.String checkIfCertificateExists()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::WebSocketSharp.Server.HttpServer, System.String> checkIfCertificateExists
      {
        // Type-wide detour of the non-public checkIfCertificateExists.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("checkIfCertificateExists", 36)]
        set
        {
          // Keyed on checkIfCertificateExists returning string, with the receiver as the only
          // argument.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "checkIfCertificateExists", typeof(string));
        }
      }
      /// <summary>
      ///     Sets the stub of HttpServer.Void init(System.String hostname, System.Net.IPAddress address, Int32 port, Boolean secure)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.String, System.Net.IPAddress, System.Int32, System.Boolean> initStringIPAddressInt32Boolean
      {
        // Covers init on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("init", 36)]
        set
        {
          // Matches init(string, IPAddress, int, bool). The delegate receives the server followed
          // by the four values.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "init", typeof(void), typeof(string), typeof(global::System.Net.IPAddress), typeof(int), typeof(bool));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Void processRequest(WebSocketSharp.Net.HttpListenerContext context)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.HttpListenerContext> processRequestHttpListenerContext
      {
        // Type-wide detour of the HttpListenerContext overload of processRequest.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("processRequest", 36)]
        set
        {
          // Keyed on processRequest(HttpListenerContext) with a null instance. The
          // WebSocket-context overload is separate.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "processRequest", typeof(void), typeof(global::WebSocketSharp.Net.HttpListenerContext));
        }
      }
      
      /// <summary>
      ///     Sets the stub of HttpServer.Void processRequest(WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext context)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext> processRequestHttpListenerWebSocketContext
      {
        // Covers the HttpListenerWebSocketContext overload of processRequest on all servers.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("processRequest", 36)]
        set
        {
          // Matches processRequest(HttpListenerWebSocketContext). Only the parameter type
          // separates it from the other overload.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "processRequest", typeof(void), typeof(global::WebSocketSharp.Net.WebSockets.HttpListenerWebSocketContext));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Void receiveRequest()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer> receiveRequest
      {
        // Type-wide detour of the non-public receiveRequest.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("receiveRequest", 36)]
        set
        {
          // Keyed on receiveRequest with no parameters and a void return, for any server.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "receiveRequest", typeof(void));
        }
      }
      /// <summary>
      ///     Sets the stub of HttpServer.Void startReceiving()
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer> startReceiving
      {
        // Covers startReceiving on every server.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("startReceiving", 36)]
        set
        {
          // Matches startReceiving, void, no parameters, with the server as the Action's argument.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "startReceiving", typeof(void));
        }
      }

      /// <summary>
      ///     Sets the stub of HttpServer.Void stopReceiving(Int32 millisecondsTimeout)
      /// </summary>
      public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.HttpServer, System.Int32> stopReceivingInt32
      {
        // Type-wide detour of stopReceiving.
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("stopReceiving", 36)]
        set
        {
          // Keyed on stopReceiving(int). For example, a call with 1000 on any server passes that
          // server and 1000 to the delegate.
          Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
              value, typeof(global::WebSocketSharp.Server.HttpServer), null, "stopReceiving", typeof(void), typeof(int));
        }
      }
    }
  }
}
