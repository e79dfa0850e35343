/*
 * Lets tests replace what WebSocketServiceManager members do, using Microsoft Fakes shims, either
 * for one wrapped object or for every object of that type. Each property here is write-only. Its
 * setter hands the supplied delegate to ShimRuntime together with the target member's name, its
 * return type and its parameter types; together these select exactly one overload to detour. The
 * instance properties first adapt the delegate with Uncurrify so that it accepts the manager as a
 * leading argument, and they scope the detour to base.Instance. The nested AllInstances class and
 * the static constructor members pass a null instance and take delegates that already receive the
 * manager. The static Behavior setter decides, for the whole type, what members without a
 * registered delegate do.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;

namespace WebSocketSharp.Server.Fakes
{
    /// <summary>
    /// Shim type for <see cref="WebSocketSharp.Server.WebSocketServiceManager" />
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of WebSocketServiceManager")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof (WebSocketServiceManager))]
    public class ShimWebSocketServiceManager : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<WebSocketServiceManager>
    {
        /// <summary>
        /// Initializes a new instance of the shim
        /// </summary>
        public ShimWebSocketServiceManager()
        {
        }

        /// <summary>
        /// Initializes a new instance of the shim
        /// </summary>
        public ShimWebSocketServiceManager(WebSocketServiceManager instance) : base(instance)
        {
        }

        /// <summary>
        /// Detours the generic Add method only on the wrapped instance. It is a method rather than
        /// a property because a property cannot carry its own type parameter, so the caller chooses
        /// TBehavior at the call site. The TBehavior constraint mirrors the one on the shimmed
        /// method, so only WebSocketBehavior types can be named.
        /// </summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Add", 0x24)]
        public void AddOf1StringFuncOfM0<TBehavior>(FakesDelegates.Action<string, Func<TBehavior>> shim) where TBehavior : WebSocketBehavior
        {
            // The runtime needs the type argument as a separate list to pick the closed form of
            // Add. Calling this with TBehavior as Foo targets Add<Foo>, so a call made for another
            // behavior type is a separate registration.
            Type[] genericParameterTypes = new Type[] { typeof(TBehavior) };
            // Uncurrify turns the two-argument delegate into one that also takes the manager
            // first, which is the shape the runtime invokes. The last array, string plus
            // Func<TBehavior>, matches the method's own parameter list and tells this Add apart
            // from any other overload.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicInstance(shim.Uncurrify<WebSocketServiceManager, string, Func<TBehavior>>(), typeof(WebSocketServiceManager), base.Instance, "Add", genericParameterTypes, typeof(void), new Type[] { typeof(string), typeof(Func<TBehavior>) });
        }

        /// <summary>
        /// Sets the shim behavior to <see cref="ShimBehaviors.Current" />
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // CurrentProxy is attached to the whole type, not to one instance. With it, members
            // that have no delegate run their real code instead of the shim default.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the shim behavior to <see cref="ShimBehaviors.NotImplemented" />
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Once this is attached, every member of WebSocketServiceManager that has no
            // registered delegate throws when called. This holds for every instance, because the
            // setter below works per type.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the shim behavior
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only on purpose: the value is handed straight to the Fakes runtime and nothing
            // is kept here to read back.
            set
            {
                // The behavior is keyed on the shimmed type itself, so a behavior attached later
                // for this type overrides this one for all instances. As with every shim, it only
                // has effect while a ShimsContext is open.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof (WebSocketServiceManager), value);
            }
        }

        /// <summary>
        /// Replaces the BroadcastAsync overload that takes a byte array and a completion Action, on
        /// the wrapped instance only. The delegate receives the same two arguments.
        /// </summary>
        public FakesDelegates.Action<byte[], Action> BroadcastAsyncByteArrayAction
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("BroadcastAsync", 20)]
            set
            {
                // typeof(byte).MakeArrayType() yields byte[], the first parameter type. The three
                // BroadcastAsync properties differ only in this array, which is what keeps each
                // one bound to its own overload.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, byte[], Action>(), typeof(WebSocketServiceManager), base.Instance, "BroadcastAsync", typeof(void), new Type[] { typeof(byte).MakeArrayType(), typeof(Action) });
            }
        }

        /// <summary>
        /// Targets the Stream overload, whose int parameter sits between the stream and the
        /// completion Action. The delegate must take its arguments in that same order.
        /// </summary>
        public FakesDelegates.Action<Stream, int, Action> BroadcastAsyncStreamInt32Action
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("BroadcastAsync", 20)]
            set
            {
                // The order in the parameter-type array must equal the real signature's order.
                // Swapping int and Stream would describe no existing overload.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, Stream, int, Action>(), typeof(WebSocketServiceManager), base.Instance, "BroadcastAsync", typeof(void), new Type[] { typeof(Stream), typeof(int), typeof(Action) });
            }
        }

        /// <summary>
        /// Targets the string overload of BroadcastAsync on this instance. The void return type is
        /// passed explicitly because return type is part of the lookup key.
        /// </summary>
        public FakesDelegates.Action<string, Action> BroadcastAsyncStringAction
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("BroadcastAsync", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, string, Action>(), typeof(WebSocketServiceManager), base.Instance, "BroadcastAsync", typeof(void), new Type[] { typeof(string), typeof(Action) });
            }
        }

        /// <summary>
        /// Detours the synchronous Broadcast that takes a byte array. The string overload is
        /// registered separately below, so setting one leaves the other running real code or the
        /// attached Behavior.
        /// </summary>
        public FakesDelegates.Action<byte[]> BroadcastByteArray
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadcast", 20)]
            set
            {
                // Only the byte[] parameter is listed, so a byte-array Broadcast with a different
                // parameter count would not be affected.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, byte[]>(), typeof(WebSocketServiceManager), base.Instance, "Broadcast", typeof(void), new Type[] { typeof(byte).MakeArrayType() });
            }
        }

        /// <summary>
        /// Same member name as BroadcastByteArray, but the single string parameter selects the
        /// other overload.
        /// </summary>
        public FakesDelegates.Action<string> BroadcastString
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadcast", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, string>(), typeof(WebSocketServiceManager), base.Instance, "Broadcast", typeof(void), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Detours the parameterless Broadping. Whatever the delegate returns becomes the call's
        /// result, so a test can script a nested string-keyed table of bool results.
        /// </summary>
        public FakesDelegates.Func<Dictionary<string, Dictionary<string, bool>>> Broadping
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadping", 20)]
            set
            {
                // Type.EmptyTypes marks the overload with no parameters. The return type given
                // must exactly match the nested Dictionary type, or no member matches.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, Dictionary<string, Dictionary<string, bool>>>(), typeof(WebSocketServiceManager), base.Instance, "Broadping", typeof(Dictionary<string, Dictionary<string, bool>>), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Targets the Broadping overload that takes one string argument. It shares its name and
        /// return type with the parameterless one above and is told apart only by the string
        /// parameter.
        /// </summary>
        public FakesDelegates.Func<string, Dictionary<string, Dictionary<string, bool>>> BroadpingString
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadping", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, string, Dictionary<string, Dictionary<string, bool>>>(), typeof(WebSocketServiceManager), base.Instance, "Broadping", typeof(Dictionary<string, Dictionary<string, bool>>), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Static because a constructor runs before any wrapped instance exists. The delegate
        /// receives the object being constructed, and this is the parameterless constructor.
        /// </summary>
        public static FakesDelegates.Action<WebSocketServiceManager> Constructor
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", 0x24)]
            set
            {
                // No Uncurrify here: the delegate type already has the manager as its only
                // argument. The null instance makes the detour apply to every construction.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, ".ctor", typeof(void), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Detours the constructor overload that takes a WebSocketSharp.Logger. The delegate gets
        /// the new object first, then the logger.
        /// </summary>
        public static FakesDelegates.Action<WebSocketServiceManager, WebSocketSharp.Logger> ConstructorLogger
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", 0x24)]
            set
            {
                // The Logger parameter type is what separates this registration from the
                // parameterless constructor detour above.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, ".ctor", typeof(void), new Type[] { typeof(WebSocketSharp.Logger) });
            }
        }

        /// <summary>
        /// Property getters are shimmed through their accessor method, so get_Count is the name
        /// used and the delegate supplies the int that callers read from Count.
        /// </summary>
        public FakesDelegates.Func<int> CountGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Count", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, int>(), typeof(WebSocketServiceManager), base.Instance, "get_Count", typeof(int), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Supplies the sequence that callers of the Hosts getter on this instance receive. The
        /// delegate is called on each read, not once.
        /// </summary>
        public FakesDelegates.Func<IEnumerable<WebSocketServiceHost>> HostsGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Hosts", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, IEnumerable<WebSocketServiceHost>>(), typeof(WebSocketServiceManager), base.Instance, "get_Hosts", typeof(IEnumerable<WebSocketServiceHost>), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// OutFunc is used because the detoured method has an out parameter. The delegate must
        /// assign the WebSocketServiceHost out value and return the bool, just as the real method
        /// would.
        /// </summary>
        public FakesDelegates.OutFunc<string, WebSocketServiceHost, bool> InternalTryGetServiceHostStringWebSocketServiceHostOut
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("InternalTryGetServiceHost", 0x24)]
            set
            {
                // MakeByRefType turns WebSocketServiceHost into its by-reference form. Out
                // parameters are described this way in the lookup, and a plain
                // typeof(WebSocketServiceHost) would not match.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, string, WebSocketServiceHost, bool>(), typeof(WebSocketServiceManager), base.Instance, "InternalTryGetServiceHost", typeof(bool), new Type[] { typeof(string), typeof(WebSocketServiceHost).MakeByRefType() });
            }
        }

        /// <summary>
        /// Indexers are shimmed through get_Item. The string is the key passed to the indexer, and
        /// the delegate's return value is what the indexer yields.
        /// </summary>
        public FakesDelegates.Func<string, WebSocketServiceHost> ItemGetString
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Item", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, string, WebSocketServiceHost>(), typeof(WebSocketServiceManager), base.Instance, "get_Item", typeof(WebSocketServiceHost), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Detours only the getter of KeepClean. The setter is a separate member below, so shimming
        /// one leaves the other untouched.
        /// </summary>
        public FakesDelegates.Func<bool> KeepCleanGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_KeepClean", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, bool>(), typeof(WebSocketServiceManager), base.Instance, "get_KeepClean", typeof(bool), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Registered through SetShimNonPublicInstance, unlike the getter above. This follows how
        /// set_KeepClean is declared on the shimmed type, and it is needed for the runtime to find
        /// the setter.
        /// </summary>
        public FakesDelegates.Action<bool> KeepCleanSetBoolean
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_KeepClean", 0x24)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, bool>(), typeof(WebSocketServiceManager), base.Instance, "set_KeepClean", typeof(void), new Type[] { typeof(bool) });
            }
        }

        /// <summary>
        /// Supplies the sequence returned when Paths is read on the wrapped instance.
        /// </summary>
        public FakesDelegates.Func<IEnumerable<string>> PathsGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Paths", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, IEnumerable<string>>(), typeof(WebSocketServiceManager), base.Instance, "get_Paths", typeof(IEnumerable<string>), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Detours Remove(string) through the non-public registration call. The delegate's bool
        /// becomes the value Remove returns.
        /// </summary>
        public FakesDelegates.Func<string, bool> RemoveString
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Remove", 0x24)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, string, bool>(), typeof(WebSocketServiceManager), base.Instance, "Remove", typeof(bool), new Type[] { typeof(string) });
            }
        }

        /// <summary>
        /// Lets a test fix the SessionCount value seen on this instance without any live sessions.
        /// </summary>
        public FakesDelegates.Func<int> SessionCountGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_SessionCount", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, int>(), typeof(WebSocketServiceManager), base.Instance, "get_SessionCount", typeof(int), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// A parameterless void method needs only the Uncurrify&lt;WebSocketServiceManager&gt;
        /// form, which yields a delegate taking the manager alone.
        /// </summary>
        public FakesDelegates.Action Start
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Start", 0x24)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager>(), typeof(WebSocketServiceManager), base.Instance, "Start", typeof(void), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Detours Stop with its three arguments in declared order: the CloseEventArgs, then two
        /// bools. The delegate receives them in that order.
        /// </summary>
        public FakesDelegates.Action<WebSocketSharp.CloseEventArgs, bool, bool> StopCloseEventArgsBooleanBoolean
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Stop", 0x24)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, WebSocketSharp.CloseEventArgs, bool, bool>(), typeof(WebSocketServiceManager), base.Instance, "Stop", typeof(void), new Type[] { typeof(WebSocketSharp.CloseEventArgs), typeof(bool), typeof(bool) });
            }
        }

        /// <summary>
        /// Public counterpart of InternalTryGetServiceHost, with the same out-parameter shape. The
        /// two are detoured independently, so shimming one does not change the other.
        /// </summary>
        public FakesDelegates.OutFunc<string, WebSocketServiceHost, bool> TryGetServiceHostStringWebSocketServiceHostOut
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("TryGetServiceHost", 20)]
            set
            {
                // The by-reference host type again identifies the out parameter, and the bool
                // return type completes the signature match.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, string, WebSocketServiceHost, bool>(), typeof(WebSocketServiceManager), base.Instance, "TryGetServiceHost", typeof(bool), new Type[] { typeof(string), typeof(WebSocketServiceHost).MakeByRefType() });
            }
        }

        /// <summary>
        /// Replaces the getter of WaitTime; the delegate's TimeSpan is returned to callers.
        /// </summary>
        public FakesDelegates.Func<TimeSpan> WaitTimeGet
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WaitTime", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<WebSocketServiceManager, TimeSpan>(), typeof(WebSocketServiceManager), base.Instance, "get_WaitTime", typeof(TimeSpan), Type.EmptyTypes);
            }
        }

        /// <summary>
        /// Detours the WaitTime setter, which is registered as non-public. The delegate receives
        /// the TimeSpan being assigned.
        /// </summary>
        public FakesDelegates.Action<TimeSpan> WaitTimeSetTimeSpan
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_WaitTime", 0x24)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, TimeSpan>(), typeof(WebSocketServiceManager), base.Instance, "set_WaitTime", typeof(void), new Type[] { typeof(TimeSpan) });
            }
        }

        /// <summary>
        /// Targets a non-public method named &lt;BroadcastAsync&gt;b__7 that takes an Exception.
        /// The name must be spelled exactly as the type declares it, angle brackets included.
        /// </summary>
        public FakesDelegates.Action<Exception> _BroadcastAsyncb__7Exception
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<BroadcastAsync>b__7", 0x24)]
            set
            {
                // Uncurrify prepends the manager so the delegate shape matches what the runtime
                // calls for an instance method.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, Exception>(), typeof(WebSocketServiceManager), base.Instance, "<BroadcastAsync>b__7", typeof(void), new Type[] { typeof(Exception) });
            }
        }

        /// <summary>
        /// Detours the non-public, lower-case broadping that takes a byte array and a TimeSpan. It
        /// is separate from the public Broadping properties because member-name lookup is
        /// case-sensitive.
        /// </summary>
        public FakesDelegates.Func<byte[], TimeSpan, Dictionary<string, Dictionary<string, bool>>> broadpingByteArrayTimeSpan
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("broadping", 0x24)]
            set
            {
                // The byte[] and TimeSpan entries, in that order, identify this overload; its
                // return type is the same nested Dictionary as the public Broadping.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<WebSocketServiceManager, byte[], TimeSpan, Dictionary<string, Dictionary<string, bool>>>(), typeof(WebSocketServiceManager), base.Instance, "broadping", typeof(Dictionary<string, Dictionary<string, bool>>), new Type[] { typeof(byte).MakeArrayType(), typeof(TimeSpan) });
            }
        }

        /// <summary>
        /// Shims for all instances of <see cref="WebSocketServiceManager"/>
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Same as the instance Add above, but for every manager. The delegate already takes
            /// the manager as its first argument, so no Uncurrify is needed.
            /// </summary>
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Add", 0x24)]
            public static void AddOf1StringFuncOfM0<TBehavior>(FakesDelegates.Action<WebSocketServiceManager, string, Func<TBehavior>> shim) where TBehavior : WebSocketBehavior
            {
                // As above, this list names the type argument, so each TBehavior needs its own
                // call.
                Type[] genericParameterTypes = new Type[] { typeof(TBehavior) };
                // Passing null instead of an instance makes this detour apply to any manager on
                // which Add is called.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimNonPublicInstance(shim, typeof(WebSocketServiceManager), null, "Add", genericParameterTypes, typeof(void), new Type[] { typeof(string), typeof(Func<TBehavior>) });
            }
            
            /// <summary>
            /// Detours the byte-array BroadcastAsync on all instances. The delegate receives the
            /// manager the call was made on, so a test can still tell instances apart.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, byte[], Action> BroadcastAsyncByteArrayAction
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("BroadcastAsync", 20)]
                set
                {
                    // The delegate is passed through unchanged because its first parameter is
                    // already the manager.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "BroadcastAsync", typeof(void), new Type[] { typeof(byte).MakeArrayType(), typeof(Action) });
                }
            }

            /// <summary>
            /// All-instances form of the Stream overload; the argument order is manager, stream,
            /// int, completion Action.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, Stream, int, Action> BroadcastAsyncStreamInt32Action
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("BroadcastAsync", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "BroadcastAsync", typeof(void), new Type[] { typeof(Stream), typeof(int), typeof(Action) });
                }
            }

            /// <summary>
            /// All-instances form of the string BroadcastAsync overload.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, string, Action> BroadcastAsyncStringAction
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("BroadcastAsync", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "BroadcastAsync", typeof(void), new Type[] { typeof(string), typeof(Action) });
                }
            }

            /// <summary>
            /// All-instances detour of the byte-array Broadcast.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, byte[]> BroadcastByteArray
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadcast", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "Broadcast", typeof(void), new Type[] { typeof(byte).MakeArrayType() });
                }
            }

            /// <summary>
            /// All-instances detour of the string Broadcast; it is told apart from the byte-array
            /// one only by its parameter type.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, string> BroadcastString
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadcast", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "Broadcast", typeof(void), new Type[] { typeof(string) });
                }
            }

            /// <summary>
            /// All-instances detour of the parameterless Broadping. The delegate builds the result
            /// per call and can use the manager it receives.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, Dictionary<string, Dictionary<string, bool>>> Broadping
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadping", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "Broadping", typeof(Dictionary<string, Dictionary<string, bool>>), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// All-instances form of Broadping(string).
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, string, Dictionary<string, Dictionary<string, bool>>> BroadpingString
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Broadping", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "Broadping", typeof(Dictionary<string, Dictionary<string, bool>>), new Type[] { typeof(string) });
                }
            }
            
            /// <summary>
            /// Detours the Count getter on every manager.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, int> CountGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Count", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_Count", typeof(int), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// Detours the Hosts getter on every manager.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, IEnumerable<WebSocketServiceHost>> HostsGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Hosts", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_Hosts", typeof(IEnumerable<WebSocketServiceHost>), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// The delegate takes the manager, the string and the out host, and it must assign the
            /// out value before returning.
            /// </summary>
            public static FakesDelegates.OutFunc<WebSocketServiceManager, string, WebSocketServiceHost, bool> InternalTryGetServiceHostStringWebSocketServiceHostOut
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("InternalTryGetServiceHost", 0x24)]
                set
                {
                    // The null instance and the by-reference host type together target this
                    // out-parameter method on all managers.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "InternalTryGetServiceHost", typeof(bool), new Type[] { typeof(string), typeof(WebSocketServiceHost).MakeByRefType() });
                }
            }

            /// <summary>
            /// All-instances detour of the string indexer.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, string, WebSocketServiceHost> ItemGetString
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Item", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_Item", typeof(WebSocketServiceHost), new Type[] { typeof(string) });
                }
            }

            /// <summary>
            /// All-instances detour of the KeepClean getter.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, bool> KeepCleanGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_KeepClean", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_KeepClean", typeof(bool), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// All-instances detour of the KeepClean setter, using the same non-public registration
            /// as its instance form.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, bool> KeepCleanSetBoolean
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_KeepClean", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "set_KeepClean", typeof(void), new Type[] { typeof(bool) });
                }
            }
            
            /// <summary>
            /// All-instances detour of the Paths getter.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, IEnumerable<string>> PathsGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_Paths", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_Paths", typeof(IEnumerable<string>), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// All-instances detour of Remove(string).
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, string, bool> RemoveString
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Remove", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "Remove", typeof(bool), new Type[] { typeof(string) });
                }
            }

            /// <summary>
            /// All-instances detour of the SessionCount getter.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, int> SessionCountGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_SessionCount", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_SessionCount", typeof(int), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// All-instances detour of Start. The delegate receives only the manager.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager> Start
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Start", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "Start", typeof(void), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// All-instances detour of Stop, with the same argument order as the instance form.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, WebSocketSharp.CloseEventArgs, bool, bool> StopCloseEventArgsBooleanBoolean
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Stop", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "Stop", typeof(void), new Type[] { typeof(WebSocketSharp.CloseEventArgs), typeof(bool), typeof(bool) });
                }
            }

            /// <summary>
            /// All-instances detour of the public TryGetServiceHost with its out host.
            /// </summary>
            public static FakesDelegates.OutFunc<WebSocketServiceManager, string, WebSocketServiceHost, bool> TryGetServiceHostStringWebSocketServiceHostOut
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("TryGetServiceHost", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "TryGetServiceHost", typeof(bool), new Type[] { typeof(string), typeof(WebSocketServiceHost).MakeByRefType() });
                }
            }

            /// <summary>
            /// All-instances detour of the WaitTime getter.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, TimeSpan> WaitTimeGet
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("get_WaitTime", 20)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(WebSocketServiceManager), null, "get_WaitTime", typeof(TimeSpan), Type.EmptyTypes);
                }
            }

            /// <summary>
            /// All-instances detour of the WaitTime setter.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, TimeSpan> WaitTimeSetTimeSpan
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("set_WaitTime", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "set_WaitTime", typeof(void), new Type[] { typeof(TimeSpan) });
                }
            }

            /// <summary>
            /// All-instances detour of the non-public &lt;BroadcastAsync&gt;b__7 method.
            /// </summary>
            public static FakesDelegates.Action<WebSocketServiceManager, Exception> _BroadcastAsyncb__7Exception
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<BroadcastAsync>b__7", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "<BroadcastAsync>b__7", typeof(void), new Type[] { typeof(Exception) });
                }
            }
            
            /// <summary>
            /// All-instances detour of the lower-case, non-public broadping that takes a byte array
            /// and a TimeSpan.
            /// </summary>
            public static FakesDelegates.Func<WebSocketServiceManager, byte[], TimeSpan, Dictionary<string, Dictionary<string, bool>>> broadpingByteArrayTimeSpan
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("broadping", 0x24)]
                set
                {
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(WebSocketServiceManager), null, "broadping", typeof(Dictionary<string, Dictionary<string, bool>>), new Type[] { typeof(byte).MakeArrayType(), typeof(TimeSpan) });
                }
            }
        }
    }
}
