/*
 * Redirects calls on WebSocketServiceHost during tests by registering replacement delegates with
 * the shim runtime. Each member is write-only. Assigning a delegate calls
 * ShimRuntime.SetShimNonPublicInstance with the target type and a method name, plus the parameter
 * types for Start Session and Stop, so the runtime can tell which member to replace. Instance
 * properties pass the wrapped object and affect only that host, while the static Constructor and
 * the AllInstances members pass null and affect every host. Behavior and its two helpers decide
 * what happens on members that have no delegate assigned. Warning 1591, missing XML documentation
 * on public members, is silenced here and restored at the end.
 */
#pragma warning disable 1591

namespace WebSocketSharp.Server.Fakes
{
    using global::System;
    using global::Microsoft.QualityTools.Testing.Fakes;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat this class as non-user code, so stepping passes
    /// through the shim plumbing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of WebSocketServiceHost")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::WebSocketSharp.Server.WebSocketServiceHost))]
    public class ShimWebSocketServiceHost:
        global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::WebSocketSharp.Server.WebSocketServiceHost>
    {
        
        /// <summary>
        /// Initializes a runtime instance of the <see cref="WebSocketSharp.Server.WebSocketServiceHost"/> type shim.
        /// </summary>
        public ShimWebSocketServiceHost(WebSocketSharp.Server.WebSocketServiceHost instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Clears all shim behavior (behaves as currently defined on the object).
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // CurrentProxy lets members with no assigned delegate run their real implementation,
            // which undoes an earlier BehaveAsNotImplemented.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Configures the shim to throw <see cref="System.NotImplementedException"/> from all members.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this call, invoking a member of any host whose delegate was not set throws
            // NotImplementedException, which exposes calls a test did not plan for.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Gets or sets the behavior of the shim class.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // There is no getter, so the current behavior cannot be read back through this class.
            set
            {
                // The behavior is attached to the type, not to base.Instance, so it covers every
                // WebSocketServiceHost, including hosts wrapped by other shim objects.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.Server.WebSocketServiceHost), value);
            }
        }
        
        /// <summary>
        /// Sets the constructor of the <see cref="WebSocketSharp.Server.WebSocketServiceHost"/> shimmed type.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.Server.WebSocketServiceHost> Constructor
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 36)]
            set
            {
                // Passing null as the instance makes the delegate run in place of the constructor
                // for every new host, and the delegate receives the object being built.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(
                    value,
                    typeof(global::WebSocketSharp.Server.WebSocketServiceHost),
                    null,
                    ".ctor",
                    typeof(void));
            }
        }

        /// <summary>
        /// Sets the shim implementation of the <see cref="WebSocketSharp.Server.WebSocketServiceHost.Start()" /> method.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Start
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Start", 36)]
            set 
            {
                // Uncurrify turns the parameterless delegate into one that takes the host as its
                // first argument. Passing base.Instance ties the replacement to this one host, so
                // other hosts keep their own behavior.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketSharp.Server.WebSocketServiceHost>(), typeof(global::WebSocketSharp.Server.WebSocketServiceHost), base.Instance, "Start", typeof(void));
            }
        }

        /// <summary>
        /// Sets the shim implementation of the <see cref="WebSocketSharp.Server.WebSocketServiceHost.StartSession(WebSocketSharp.Net.WebSockets.WebSocketContext)" /> method.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Net.WebSockets.WebSocketContext> StartSessionWebSocketContext
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("StartSession", 36)]
            set 
            {
                // The Type array names the single WebSocketContext parameter, which selects the
                // StartSession overload with exactly that signature.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketSharp.Server.WebSocketServiceHost, WebSocketSharp.Net.WebSockets.WebSocketContext>(), typeof(global::WebSocketSharp.Server.WebSocketServiceHost), base.Instance, "StartSession", typeof(void), new System.Type[] {
                            typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext)});
            }
        }

        /// <summary>
        /// Sets the shim implementation of the <see cref="WebSocketSharp.Server.WebSocketServiceHost.Stop(System.UInt16,System.String)" /> method.
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.UInt16, global::System.String> StopUInt16String
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 36)]
            set 
            {
                // The two entries, UInt16 then String, must follow the order of Stop's parameters,
                // so that Stop(ushort, string) is the member picked out.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketSharp.Server.WebSocketServiceHost, UInt16, String>(), typeof(global::WebSocketSharp.Server.WebSocketServiceHost), base.Instance, "Stop", typeof(void), new System.Type[] {
                            typeof(global::System.UInt16), 
                            typeof(global::System.String)});
            }
        }

        /// <summary>
        /// Provides access to all instances of the shimmed type.
        /// </summary>
        public static class AllInstances
        {
            
            /// <summary>
            /// Sets the shim implementation of the <see cref="WebSocketSharp.Server.WebSocketServiceHost.Start()" /> method.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketServiceHost> Start
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Start", 36)]
                set 
                {
                    // A null instance applies this delegate to Start on every host. Its parameter
                    // receives the host the call was made on, so no Uncurrify step is needed.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), null, "Start", typeof(void));
                }
            }

            /// <summary>
            /// Sets the shim implementation of the <see cref="WebSocketSharp.Server.WebSocketServiceHost.StartSession(WebSocketSharp.Net.WebSockets.WebSocketContext)" /> method.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketServiceHost, global::WebSocketSharp.Net.WebSockets.WebSocketContext> StartSessionWebSocketContext
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("StartSession", 36)]
                set 
                {
                    // Same as the per-instance StartSessionWebSocketContext, but with null as the
                    // instance, so StartSession(WebSocketContext) is replaced on every host at
                    // once.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), null, "StartSession", typeof(void), new System.Type[] {
                                typeof(global::WebSocketSharp.Net.WebSockets.WebSocketContext)});
                }
            }

            /// <summary>
            /// Sets the shim implementation of the <see cref="WebSocketSharp.Server.WebSocketServiceHost.Stop(System.UInt16,System.String)" /> method.
            /// </summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::WebSocketSharp.Server.WebSocketServiceHost, global::System.UInt16, global::System.String> StopUInt16String
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Stop", 36)]
                set 
                {
                    // The delegate takes the host first, then the UInt16 and String arguments in
                    // the same order as Stop's parameters; the Type array lists only the latter
                    // two.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::WebSocketSharp.Server.WebSocketServiceHost), null, "Stop", typeof(void), new System.Type[] {
                                typeof(global::System.UInt16), 
                                typeof(global::System.String)});
                }
            }
        }
    }
}
#pragma warning restore 1591
