namespace WebSocketSharp.Net.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes;
    using WebSocketSharp.Net;
    using WebSocketSharp.Net.WebSockets;
    using System.Reflection;
    using System.Security.Principal;

    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Net.HttpListenerContext" />.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplay("Shim of HttpListenerContext")]
    [ShimClassAttribute(typeof(HttpListenerContext))]
    public class ShimHttpListenerContext : ShimBase<HttpListenerContext>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerContext"/> class.
        /// </summary>
        public ShimHttpListenerContext()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimHttpListenerContext" /> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public ShimHttpListenerContext(HttpListenerContext instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the AcceptWebSocket(System.String) method.
        /// </summary>
        /// <value>The AcceptWebSocket(System.String) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<string, HttpListenerWebSocketContext> AcceptWebSocketString
        {
            // The binding flags must agree with the call below. Public members are registered with
            // SetShimPublicInstance and non-public ones with SetShimNonPublicInstance.
            [ShimMethod("AcceptWebSocket", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify turns this instance-less delegate into one whose first argument is the
                // HttpListenerContext, which is the form the runtime stores. Passing this.Instance
                // limits the detour to calls made on that one object. The name, return type and
                // Type array must match the real AcceptWebSocket(string) exactly, or no member is
                // matched.
                ShimRuntime.SetShimPublicInstance(
                    value.Uncurrify<HttpListenerContext, string, HttpListenerWebSocketContext>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "AcceptWebSocket",
                    typeof(HttpListenerWebSocketContext),
                    new System.Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Sets the Authenticate method.
        /// </summary>
        /// <value>The Authenticate method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<bool> Authenticate
        {
            [ShimMethod("Authenticate", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Authenticate is non-public, so it goes through SetShimNonPublicInstance. The
                // empty Type array selects the overload with no parameters.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, bool>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "Authenticate",
                    typeof(bool),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Causes this shim type to behave like its CurrentProxy.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // This changes how every HttpListenerContext handles unshimmed members, not only the
            // object wrapped by one shim.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Causes this shim type to throw a not-implemented exception for methods that have no shim.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this call, any member of HttpListenerContext that has no delegate fails when
            // called. A test must then shim every member the code under test touches.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the shim behavior.
        /// </summary>
        /// <value>The shim behavior.</value>
        /// <remarks>
        /// The behavior is attached to the type <see cref="WebSocketSharp.Net.HttpListenerContext" />.
        /// </remarks>
        public static IShimBehavior Behavior
        {
            set
            {
                // The behavior is stored against typeof(HttpListenerContext) through
                // ShimBehaviors, not on this shim object. Every shim of this type therefore shares
                // one setting for members that have no delegate.
                ShimBehaviors.AttachToType(typeof(HttpListenerContext), value);
            }
        }

        /// <summary>
        /// Sets the get_ErrorMessage method.
        /// </summary>
        /// <value>The get_ErrorMessage method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<string> ErrorMessageGet
        {
            [ShimMethod("get_ErrorMessage", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Properties are shimmed through their accessor methods, so the member name is
                // get_ErrorMessage rather than ErrorMessage.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, string>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_ErrorMessage",
                    typeof(string),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the set_ErrorMessage(System.String) method.
        /// </summary>
        /// <value>The set_ErrorMessage(System.String) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Action<string> ErrorMessageSetString
        {
            // A property's getter and setter are separate members, each shimmed on its own.
            // Shimming only the getter leaves writes going to the real setter.
            [ShimMethod("set_ErrorMessage", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The setter returns nothing, hence typeof(void). The single string in the Type
                // array must stay in step with the property type.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, string>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "set_ErrorMessage",
                    typeof(void),
                    new System.Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Sets the get_ErrorStatus method.
        /// </summary>
        /// <value>The get_ErrorStatus method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<int> ErrorStatusGet
        {
            [ShimMethod("get_ErrorStatus", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The delegate's int result is handed to callers in place of the real ErrorStatus
                // value.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, int>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_ErrorStatus",
                    typeof(int),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the set_ErrorStatus(System.Int32) method.
        /// </summary>
        /// <value>The set_ErrorStatus(System.Int32) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Action<int> ErrorStatusSetInt32
        {
            [ShimMethod("set_ErrorStatus", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Action<int> and the Int32 entry in the Type array describe the same parameter
                // and must change together.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, int>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "set_ErrorStatus",
                    typeof(void),
                    new System.Type[] { typeof(int) });
            }
        }

        /// <summary>
        /// Sets the get_HasError method.
        /// </summary>
        /// <value>The get_HasError method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<bool> HasErrorGet
        {
            [ShimMethod("get_HasError", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Only reads of HasError can be redirected here; this shim offers no setter for
                // it.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, bool>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_HasError",
                    typeof(bool),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the get_Listener method.
        /// </summary>
        /// <value>The get_Listener method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<HttpListener> ListenerGet
        {
            [ShimMethod("get_Listener", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Listener is non-public, so the flags and the registration call both say
                // NonPublic. The HttpListener returned by the delegate is what the caller
                // receives.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, HttpListener>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_Listener",
                    typeof(HttpListener),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the set_Listener(WebSocketSharp.Net.HttpListener) method.
        /// </summary>
        /// <value>The set_Listener(WebSocketSharp.Net.HttpListener) method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Action<HttpListener> ListenerSetHttpListener
        {
            [ShimMethod("set_Listener", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The Type array names HttpListener as the one parameter, matching the
                // Action<HttpListener> signature.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, HttpListener>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "set_Listener",
                    typeof(void),
                    new System.Type[] { typeof(HttpListener) });
            }
        }

        /// <summary>
        /// Sets the Register method.
        /// </summary>
        /// <value>The Register method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<bool> Register
        {
            [ShimMethod("Register", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Register takes no arguments and returns bool. The delegate's result is what the
                // caller of Register sees.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext, bool>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "Register",
                    typeof(bool),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the get_Request method.
        /// </summary>
        /// <value>The get_Request method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<HttpListenerRequest> RequestGet
        {
            [ShimMethod("get_Request", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Request, Response and User are public, so they go through SetShimPublicInstance.
                // The visibility passed must agree with the member's own.
                ShimRuntime.SetShimPublicInstance(
                    value.Uncurrify<HttpListenerContext, HttpListenerRequest>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_Request",
                    typeof(HttpListenerRequest),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the get_Response method.
        /// </summary>
        /// <value>The get_Response method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<HttpListenerResponse> ResponseGet
        {
            [ShimMethod("get_Response", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The return type given here must be the declared HttpListenerResponse type for
                // the getter to be matched.
                ShimRuntime.SetShimPublicInstance(
                    value.Uncurrify<HttpListenerContext, HttpListenerResponse>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_Response",
                    typeof(HttpListenerResponse),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the Unregister method.
        /// </summary>
        /// <value>The Unregister method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Action Unregister
        {
            [ShimMethod("Unregister", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Unregister returns nothing and takes no arguments, so the delegate is a plain
                // Action and the return type is void.
                ShimRuntime.SetShimNonPublicInstance(
                    value.Uncurrify<HttpListenerContext>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "Unregister",
                    typeof(void),
                    new System.Type[] {  });
            }
        }

        /// <summary>
        /// Sets the get_User method.
        /// </summary>
        /// <value>The get_User method.</value>
        /// <remarks>
        /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
        /// </remarks>
        public FakesDelegates.Func<IPrincipal> UserGet
        {
            [ShimMethod("get_User", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // The return type is given as the IPrincipal interface, not any concrete principal
                // type.
                ShimRuntime.SetShimPublicInstance(
                    value.Uncurrify<HttpListenerContext, IPrincipal>(),
                    typeof(HttpListenerContext),
                    this.Instance,
                    "get_User",
                    typeof(System.Security.Principal.IPrincipal),
                    new System.Type[] {  });
            }
        }

        #region AllInstances
        /// <summary>
        /// Fakes all instance methods defined for the type <see cref="WebSocketSharp.Net.HttpListenerContext"/> that are not explicitly faked.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the AcceptWebSocket(System.String) method.
            /// </summary>
            /// <value>The AcceptWebSocket(System.String) method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, string, HttpListenerWebSocketContext> AcceptWebSocketString
            {
                // This uses the same member key as the per-instance AcceptWebSocketString. Both
                // must name the same method, flags and signature so that they target one member.
                [ShimMethod("AcceptWebSocket", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance registers the delegate for every HttpListenerContext. The
                    // delegate already takes the context as its first argument, so no Uncurrify is
                    // needed. An object that has its own per-instance shim for this member uses
                    // that shim instead.
                    ShimRuntime.SetShimPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "AcceptWebSocket",
                        typeof(HttpListenerWebSocketContext),
                        new System.Type[] { typeof(string) });
                }
            }

            /// <summary>
            /// Sets the Authenticate method.
            /// </summary>
            /// <value>The Authenticate method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, bool> Authenticate
            {
                [ShimMethod("Authenticate", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The context being called arrives as the first argument, so one delegate can
                    // tell instances apart.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "Authenticate",
                        typeof(bool),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the get_ErrorMessage method.
            /// </summary>
            /// <value>The get_ErrorMessage method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, string> ErrorMessageGet
            {
                [ShimMethod("get_ErrorMessage", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The getter registered here serves every context that lacks a per-instance
                    // ErrorMessage shim.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_ErrorMessage",
                        typeof(string),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the set_ErrorMessage(System.String) method.
            /// </summary>
            /// <value>The set_ErrorMessage(System.String) method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Action<WebSocketSharp.Net.HttpListenerContext, string> ErrorMessageSetString
            {
                [ShimMethod("set_ErrorMessage", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // This applies to writes on every context. The first argument is the target
                    // and the second is the new message.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "set_ErrorMessage",
                        typeof(void),
                        new System.Type[] { typeof(string) });
                }
            }

            /// <summary>
            /// Sets the get_ErrorStatus method.
            /// </summary>
            /// <value>The get_ErrorStatus method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, int> ErrorStatusGet
            {
                [ShimMethod("get_ErrorStatus", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // It returns the ErrorStatus seen by every context without its own shim for
                    // this getter.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_ErrorStatus",
                        typeof(int),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the set_ErrorStatus(System.Int32) method.
            /// </summary>
            /// <value>The set_ErrorStatus(System.Int32) method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Action<WebSocketSharp.Net.HttpListenerContext, int> ErrorStatusSetInt32
            {
                [ShimMethod("set_ErrorStatus", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The first argument is the target context and the second is the new status
                    // code.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "set_ErrorStatus",
                        typeof(void),
                        new System.Type[] { typeof(int) });
                }
            }

            /// <summary>
            /// Sets the get_HasError method.
            /// </summary>
            /// <value>The get_HasError method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, bool> HasErrorGet
            {
                [ShimMethod("get_HasError", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // This covers reads of HasError on all contexts; there is no matching setter.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_HasError",
                        typeof(bool),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the get_Listener method.
            /// </summary>
            /// <value>The get_Listener method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, HttpListener> ListenerGet
            {
                [ShimMethod("get_Listener", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Every reader of Listener on an unshimmed context gets this delegate's
                    // result, including null if it returns null.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_Listener",
                        typeof(HttpListener),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the set_Listener(WebSocketSharp.Net.HttpListener) method.
            /// </summary>
            /// <value>The set_Listener(WebSocketSharp.Net.HttpListener) method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Action<WebSocketSharp.Net.HttpListenerContext, HttpListener> ListenerSetHttpListener
            {
                [ShimMethod("set_Listener", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The Type array must list HttpListener to match the set_Listener signature
                    // used per instance.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "set_Listener",
                        typeof(void),
                        new System.Type[] { typeof(HttpListener) });
                }
            }

            /// <summary>
            /// Sets the Register method.
            /// </summary>
            /// <value>The Register method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, bool> Register
            {
                [ShimMethod("Register", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // Register is replaced for all contexts, except those with their own Register
                    // shim.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "Register",
                        typeof(bool),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the get_Request method.
            /// </summary>
            /// <value>The get_Request method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, HttpListenerRequest> RequestGet
            {
                [ShimMethod("get_Request", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The binding must stay public here, as in the per-instance RequestGet.
                    ShimRuntime.SetShimPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_Request",
                        typeof(HttpListenerRequest),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the get_Response method.
            /// </summary>
            /// <value>The get_Response method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, HttpListenerResponse> ResponseGet
            {
                [ShimMethod("get_Response", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // The return type must match the per-instance ResponseGet registration so that
                    // both refer to one getter.
                    ShimRuntime.SetShimPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_Response",
                        typeof(HttpListenerResponse),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the Unregister method.
            /// </summary>
            /// <value>The Unregister method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Action<WebSocketSharp.Net.HttpListenerContext> Unregister
            {
                [ShimMethod("Unregister", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    // The Action carries only the context, because Unregister has no parameters of
                    // its own.
                    ShimRuntime.SetShimNonPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "Unregister",
                        typeof(void),
                        new System.Type[] {  });
                }
            }

            /// <summary>
            /// Sets the get_User method.
            /// </summary>
            /// <value>The get_User method.</value>
            /// <remarks>
            /// To set this property, use the <see cref="ShimHttpListenerContext" /> or <see cref="ShimHttpListenerContext.AllInstances" /> class.
            /// </remarks>
            public static FakesDelegates.Func<WebSocketSharp.Net.HttpListenerContext, IPrincipal> UserGet
            {
                [ShimMethod("get_User", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // typeof(IPrincipal) matches the per-instance registration, so both refer to
                    // the same getter.
                    ShimRuntime.SetShimPublicInstance(
                        value,
                        typeof(HttpListenerContext),
                        null,
                        "get_User",
                        typeof(System.Security.Principal.IPrincipal),
                        new System.Type[] {  });
                }
            }
        }
        #endregion
    }
}
