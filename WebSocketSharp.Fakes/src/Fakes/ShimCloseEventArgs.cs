/*
 * Lets tests detour members of WebSocketSharp.CloseEventArgs through the Fakes shim runtime. Each
 * property has only a setter, and assigning a delegate to it registers that delegate as the
 * replacement body of one method of CloseEventArgs. The runtime finds that method by its metadata
 * name, return type and parameter type array. Instance-level properties pass Instance, so the
 * detour applies to the one object this shim wraps. Static properties and those in AllInstances
 * pass null, so the detour applies to every CloseEventArgs. The static Behavior property sets how
 * the type's members behave when no detour is given.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Fakes
{
    /// <summary>
    /// Shim type of WebSocketSharp.CloseEventArgs
    /// </summary>
    [DebuggerDisplay("Shim of CloseEventArgs")]
    [DebuggerNonUserCode]
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(global::WebSocketSharp.CloseEventArgs))]
    public class ShimCloseEventArgs : ShimBase<global::WebSocketSharp.CloseEventArgs>
    {
        /// <summary>
        /// Write-only: it attaches the behavior to the whole CloseEventArgs type rather than to one
        /// object, so it applies to every instance of that type.
        /// </summary>
        public static IShimBehavior Behavior { set { Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::WebSocketSharp.CloseEventArgs), value); } }
        /// <summary>
        /// CurrentProxy makes the type follow whatever shim behavior is current when a call
        /// happens, instead of one fixed behavior chosen here.
        /// </summary>
        public static void BehaveAsCurrent() { Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy; }
        /// <summary>
        /// After this call, members of CloseEventArgs that have no detour throw instead of running
        /// their real code.
        /// </summary>
        public static void BehaveAsNotImplemented() { Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented; }
        public ShimCloseEventArgs() {}
        /// <summary>
        /// Binds the shim to an existing object, so that object is the Instance passed by the
        /// instance-level setters below.
        /// </summary>
        public ShimCloseEventArgs(WebSocketSharp.CloseEventArgs instance) : 
            base(instance) {}
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<ushort> CodeGet
        {
            // Code is a public instance getter, so the attribute carries Public and the public
            // registration call is used.
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Code", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify adapts the parameterless Func<ushort> to a delegate that takes the
                // CloseEventArgs receiver and ignores it, matching an instance getter's shape. For
                // example, shim.CodeGet = () => 1000 makes Code return 1000 on the wrapped object
                // only. The empty type array selects the getter with no parameters.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimPublicInstance(
                    Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::WebSocketSharp.CloseEventArgs, ushort>(value), typeof(global::WebSocketSharp.CloseEventArgs), Instance, "get_Code", typeof(System.UInt16), new System.Type[0]);
            }
        }
        /// <summary>
        /// Static because a constructor detour cannot be tied to an object that does not yet exist.
        /// The delegate receives the object under construction as its only argument.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseEventArgs> Constructor
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // A null instance makes the detour apply to every construction. The empty type
                // array selects the parameterless .ctor among the several overloads.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimNonPublicInstance(
                    value, typeof(global::WebSocketSharp.CloseEventArgs), null, ".ctor", typeof(void), new System.Type[0]);
            }
        }
        /// <summary>
        /// This overload and the three after it differ from Constructor only in the parameter type
        /// array. The delegate receives the new object followed by the constructor arguments in the
        /// same order.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseEventArgs, WebSocketSharp.CloseStatusCode> ConstructorCloseStatusCode
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The single CloseStatusCode entry is what tells this .ctor apart from the UInt16
                // one. A wrong type here would detour a different overload or none.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimNonPublicInstance(
                    value, typeof(global::WebSocketSharp.CloseEventArgs), null, ".ctor", typeof(void), new System.Type[] { typeof(WebSocketSharp.CloseStatusCode) });
            }
        }
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseEventArgs, WebSocketSharp.CloseStatusCode, string> ConstructorCloseStatusCodeString
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Parameter order matters: { CloseStatusCode, string } matches only the
                // two-argument constructor taking a status code and then a reason.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimNonPublicInstance(
                    value, typeof(global::WebSocketSharp.CloseEventArgs), null, ".ctor", typeof(void), new System.Type[] { typeof(WebSocketSharp.CloseStatusCode), typeof(string) });
            }
        }
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseEventArgs, System.UInt16> ConstructorUInt16
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Selects the constructor taking a raw ushort code, as distinct from the
                // CloseStatusCode overload.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimNonPublicInstance(
                    value, typeof(global::WebSocketSharp.CloseEventArgs), null, ".ctor", typeof(void), new System.Type[] { typeof(System.UInt16) });
            }
        }
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseEventArgs, System.UInt16, string> ConstructorUInt16String
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Registers against the (UInt16, String) constructor. The delegate's second and
                // third parameters receive those arguments.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimNonPublicInstance(
                    value, typeof(global::WebSocketSharp.CloseEventArgs), null, ".ctor", typeof(void), new System.Type[] { typeof(System.UInt16), typeof(string) });
            }
        }
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ReasonGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Reason", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Same pattern as CodeGet: the receiver is dropped by Uncurrify and only this
                // shim's Instance is affected. The return type String is part of the lookup key.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimPublicInstance(
                    Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::WebSocketSharp.CloseEventArgs, string>(value), typeof(global::WebSocketSharp.CloseEventArgs), Instance, "get_Reason", typeof(System.String), new System.Type[0]);
            }
        }
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> WasCleanGet
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WasClean", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Registers a detour for the Boolean getter of WasClean on the wrapped object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimPublicInstance(
                    Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::WebSocketSharp.CloseEventArgs, bool>(value), typeof(global::WebSocketSharp.CloseEventArgs), Instance, "get_WasClean", typeof(System.Boolean), new System.Type[0]);
            }
        }
        /// <summary>
        /// The WasClean setter is non-public, so this uses NonPublic binding flags and the
        /// non-public registration call, with a void return and one Boolean parameter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool> WasCleanSetBoolean
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_WasClean", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // Uncurrify turns Action<bool> into an action that also takes the receiver. The
                // bool it passes on is the value being assigned.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                    SetShimNonPublicInstance(
                    Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::WebSocketSharp.CloseEventArgs, bool>(value), typeof(global::WebSocketSharp.CloseEventArgs), Instance, "set_WasClean", typeof(void), new System.Type[] { typeof(System.Boolean) });
            }
        }
        /// <summary>
        /// Static counterparts of the instance-level setters. Each delegate receives the
        /// CloseEventArgs object explicitly as its first argument, so no Uncurrify step is needed.
        /// </summary>
        public static class AllInstances
        {
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.CloseEventArgs, System.UInt16> CodeGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Code", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // A null instance registers the detour for get_Code on every CloseEventArgs,
                    // not just one wrapped object.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                        SetShimPublicInstance(
                        value, typeof(global::WebSocketSharp.CloseEventArgs), null, "get_Code", typeof(System.UInt16), new System.Type[0]);
                }
            }
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.CloseEventArgs, string> ReasonGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Reason", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide detour of the Reason getter. The delegate can inspect its receiver
                    // argument to vary the result per object.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                        SetShimPublicInstance(
                        value, typeof(global::WebSocketSharp.CloseEventArgs), null, "get_Reason", typeof(System.String), new System.Type[0]);
                }
            }
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<WebSocketSharp.CloseEventArgs, bool> WasCleanGet
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WasClean", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // Type-wide detour of the WasClean getter, keyed by name, Boolean return type
                    // and no parameters.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                        SetShimPublicInstance(
                        value, typeof(global::WebSocketSharp.CloseEventArgs), null, "get_WasClean", typeof(System.Boolean), new System.Type[0]);
                }
            }
            /// <summary>
            /// Type-wide detour of the non-public WasClean setter. The delegate gets the target
            /// object and then the value being assigned.
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<WebSocketSharp.CloseEventArgs, bool> WasCleanSetBoolean
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_WasClean", BindingFlags.Instance | BindingFlags.NonPublic)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.
                        SetShimNonPublicInstance(
                        value, typeof(global::WebSocketSharp.CloseEventArgs), null, "set_WasClean", typeof(void), new System.Type[] { typeof(System.Boolean) });
                }
            }
        }
    }
}
