using System;
using System.Diagnostics;
using System.Dynamic;
using System.Security.Permissions;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using WebSocketSharp;
namespace WebSocketSharp.Fakes
{
    /// <summary>Shim type for WebSocketSharp.LogData</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LogData")]
    [ShimClass(typeof(LogData))]
    public class ShimLogData : ShimBase<LogData>
    {
        /// <summary>Initializes a new instance of the <see cref="T:WebSocketSharp.Fakes.ShimLogData" /> class for specified instance.</summary>
        /// <param name="instance">The instance to be redirected to this shim or null to make all instances redirected to this shim.</param>
        /// <remarks>If <paramref name="instance" /> is null then all instances of type <see cref="T:WebSocketSharp.LogData" />
        /// will be redirected to this shim except those which are individually redirected 
        /// to their own shim instances.</remarks>
        public ShimLogData(LogData instance)
            : base(instance) {}
        /// <summary>Initializes a new instance of the <see cref="T:WebSocketSharp.Fakes.ShimLogData" /> class.</summary>
        public ShimLogData()
            : base() {}

        /// <summary>Sets the shim behavior to <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy" />.</summary>
        public static void BehaveAsCurrent()
        { 
            // Goes through the static Behavior setter, so it affects every LogData instance, not
            // only the one passed to this shim's constructor.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the shim behavior to <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" />.</summary>
        public static void BehaveAsNotImplemented()
        { 
            Behavior = ShimBehaviors.NotImplemented;
        }
        /// <summary>Sets the shim behavior to a delegate of type <see cref="T:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehavior" />.
        /// The behavior delegate will be called when any shim method is called on any instance of
        /// <see cref="T:WebSocketSharp.LogData" />.
        /// This delegate will be removed when the current fakes context exits.</summary>
        public static IShimBehavior Behavior
        {
            set
            { 
                // The attachment is keyed by typeof(LogData) alone, so it cannot be narrowed to
                // the object this shim wraps. Like every shim setter here, it must run while a
                // ShimsContext is open.
                ShimBehaviors.AttachToType(typeof(LogData), value);
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.LogData.Caller" />.</summary>
        public FakesDelegates.Func<StackFrame> CallerGet
        {
            // The number in ShimMethod pairs with the ShimRuntime call below. In these files 20
            // goes with SetShimPublicInstance, 36 with SetShimNonPublicInstance and 40 with
            // SetShimNonPublicStatic. Keep each pair matched when editing.
            [ShimMethod("get_Caller", 20)]
            set 
            {
                // Uncurrify turns the parameterless Func<StackFrame> into a Func<LogData,
                // StackFrame> that ignores its first argument. AllInstances.CallerGet takes that
                // shape directly. Passing Instance limits the detour to this one object. The name,
                // return type and parameter types together identify the target, so the empty
                // Type[] and typeof(StackFrame) must match the getter exactly.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <LogData, StackFrame>(
                        value
                        ), 
                    typeof(LogData),
                    Instance, 
                    "get_Caller", 
                    typeof(StackFrame), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.LogData.#ctor(WebSocketSharp.LogLevel,System.Diagnostics.StackFrame,System.String)" />.</summary>
        public static FakesDelegates.Action<LogData, LogLevel, StackFrame, string> ConstructorLogLevelStackFrameString
        {
            [ShimMethod(".ctor", 36)]
            set 
            {
                // The constructor is registered as non-public, so this uses
                // SetShimNonPublicInstance and ShimMethod flag 36, not 20. Passing null for the
                // instance is needed because no object exists before construction. The delegate
                // receives the LogData being built first, then the level, frame and string in that
                // order.
                ShimRuntime.SetShimNonPublicInstance(
                    value, 
                    typeof(LogData), 
                    null, 
                    ".ctor", 
                    typeof(void), 
                    new Type[] 
                        {typeof(LogLevel), typeof(StackFrame), typeof(string)}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.LogData.Date" />.</summary>
        public FakesDelegates.Func<DateTime> DateGet
        {
            [ShimMethod("get_Date", 20)]
            set 
            {
                // Same pattern as CallerGet; only the member name and the DateTime return type
                // differ.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <LogData, DateTime>(
                        value
                        ), 
                    typeof(LogData),
                    Instance, 
                    "get_Date", 
                    typeof(DateTime), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.LogData.Level" />.</summary>
        public FakesDelegates.Func<LogLevel> LevelGet
        {
            [ShimMethod("get_Level", 20)]
            set 
            {
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <LogData, LogLevel>(
                        value
                        ), 
                    typeof(LogData),
                    Instance, 
                    "get_Level", 
                    typeof(LogLevel), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="P:WebSocketSharp.LogData.Message" />.</summary>
        public FakesDelegates.Func<string> MessageGet
        {
            [ShimMethod("get_Message", 20)]
            set 
            {
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <LogData, string>(
                        value
                        ), 
                    typeof(LogData),
                    Instance, 
                    "get_Message", 
                    typeof(string), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Sets the shim implementation for 
        /// <see cref="M:WebSocketSharp.LogData.ToString" />.</summary>
        public FakesDelegates.Func<string> ToString
        {
            [ShimMethod("ToString", 20)]
            set 
            {
                // As a property named ToString, this hides object.ToString on the shim type.
                // Assigning it replaces LogData.ToString; it does not call it.
                ShimRuntime.SetShimPublicInstance(
                    (Delegate)Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify
                    <LogData, string>(
                        value
                        ), 
                    typeof(LogData),
                    Instance, 
                    "ToString", 
                    typeof(string), 
                    new Type[] {}
                    );
            }
        }
        /// <summary>Provides access to shim implementations for static or instance members invoked on any instance of type <see cref="T:WebSocketSharp.LogData" />.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.LogData.Caller" />.</summary>
            public static FakesDelegates.Func<LogData, StackFrame> CallerGet
            {
                // Delegates in this class take the receiver explicitly as their first argument.
                // One delegate therefore serves every LogData, and no Uncurrify step is needed.
                [ShimMethod("get_Caller", 20)]
                set 
                {
                    // A null instance registers the detour for all LogData objects rather than
                    // one.
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(LogData), 
                        null, 
                        "get_Caller", 
                        typeof(StackFrame), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.LogData.Date" />.</summary>
            public static FakesDelegates.Func<LogData, DateTime> DateGet
            {
                [ShimMethod("get_Date", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(LogData), 
                        null, 
                        "get_Date", 
                        typeof(DateTime), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.LogData.Level" />.</summary>
            public static FakesDelegates.Func<LogData, LogLevel> LevelGet
            {
                [ShimMethod("get_Level", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(LogData), 
                        null, 
                        "get_Level", 
                        typeof(LogLevel), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="P:WebSocketSharp.LogData.Message" />.</summary>
            public static FakesDelegates.Func<LogData, string> MessageGet
            {
                [ShimMethod("get_Message", 20)]
                set 
                {
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(LogData), 
                        null, 
                        "get_Message", 
                        typeof(string), 
                        new Type[] {}
                        );
                }
            }
            /// <summary>Sets the shim implementation for 
            /// <see cref="M:WebSocketSharp.LogData.ToString" />.</summary>
            public static FakesDelegates.Func<LogData, string> ToString01
            {
                [ShimMethod("ToString", 20)]
                set 
                {
                    // ToString01 is the all-instances counterpart of ToString. The suffix does not
                    // change the target, which is still "ToString".
                    ShimRuntime.SetShimPublicInstance(
                        value, 
                        typeof(LogData), 
                        null, 
                        "ToString", 
                        typeof(string), 
                        new Type[] {}
                        );
                }
            }
        }
    }
}
