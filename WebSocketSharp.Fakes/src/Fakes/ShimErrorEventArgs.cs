namespace WebSocketSharp.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;

    /// <summary>Shim type for WebSocketSharp.ErrorEventArgs</summary>
    [ShimClass(typeof(ErrorEventArgs))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of ErrorEventArgs")]
    public class ShimErrorEventArgs : ShimBase<ErrorEventArgs>
    {
        /// <summary>Initializes a new instance of the <see cref="ShimErrorEventArgs" /> class.</summary>
        public ShimErrorEventArgs()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimErrorEventArgs" /> class.</summary>
        /// <param name="instance">The instance.</param>
        public ShimErrorEventArgs(ErrorEventArgs instance) : base(instance)
        {
        }

        /// <summary>Sets the static behavior to use the current implementation.</summary>
        public static void BehaveAsCurrent()
        {
            // Members without a detour run their real implementation.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the static behavior to not implemented.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Members without a detour throw instead of running real code.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Sets the behavior of type methods that are not explicitly faked.</summary>
        public static IShimBehavior Behavior {
            set
            {
                // This applies to every member of the type that has no explicit detour.
                ShimBehaviors.AttachToType(typeof(ErrorEventArgs), value);
            }
        }

        /// <summary>Sets a stub of ErrorEventArgs.ErrorEventArgs(String)</summary>
        public static FakesDelegates.Action<ErrorEventArgs, string> ConstructorString
        {
            // These binding flags must agree with the non-public instance lookup in the setter, or
            // the attribute describes a different member.
            [ShimMethod(".ctor", (int)(BindingFlags.Instance | BindingFlags.NonPublic))]
            set
            {
                // The constructor is non-public, and the Type array picks the (string) overload,
                // so it must keep the exact parameter order of the signature.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(ErrorEventArgs), null, ".ctor", typeof(void), new Type[] { typeof(string) });
            }
        }

        /// <summary>Sets a stub of ErrorEventArgs.ErrorEventArgs(String, Exception)</summary>
        public static FakesDelegates.Action<ErrorEventArgs, string, Exception> ConstructorStringException
        {
            [ShimMethod(".ctor", (int)(BindingFlags.Instance | BindingFlags.NonPublic))]
            set
            {
                // Same lookup as the single-argument constructor, but this array selects the
                // (string, Exception) overload.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(ErrorEventArgs), null, ".ctor", typeof(void), new Type[] { typeof(string), typeof(Exception) });
            }
        }

        /// <summary>Sets a stub of ErrorEventArgs.get_Exception()</summary>
        public FakesDelegates.Func<Exception> ExceptionGet
        {
            [ShimMethod("get_Exception", (int)(BindingFlags.Instance | BindingFlags.Public))]
            set
            {
                // Uncurrify turns the parameterless delegate into one taking the ErrorEventArgs,
                // and passing this.Instance limits the detour to that one object, so this setter
                // needs the shim built with an instance.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<ErrorEventArgs, Exception>(), typeof(ErrorEventArgs), ((ErrorEventArgs)this.Instance), "get_Exception", typeof(Exception), new Type[0]);
            }
        }

        /// <summary>Sets a stub of ErrorEventArgs.get_Message()</summary>
        public FakesDelegates.Func<string> MessageGet
        {
            [ShimMethod("get_Message", (int)(BindingFlags.Instance | BindingFlags.Public))]
            set
            {
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<ErrorEventArgs, string>(), typeof(ErrorEventArgs), ((ErrorEventArgs)this.Instance), "get_Message", typeof(string), new Type[0]);
            }
        }

        /// <summary>Shims all instances of a type.</summary>
        public static class AllInstances
        {
            /// <summary>Sets a stub of ErrorEventArgs.get_Exception()</summary>
            public static FakesDelegates.Func<ErrorEventArgs, Exception> ExceptionGet
            {
                [ShimMethod("get_Exception", (int)(BindingFlags.Instance | BindingFlags.Public))]
                set
                {
                    // A null target applies the detour to every ErrorEventArgs, and the delegate
                    // receives the receiving object as its first argument.
                    ShimRuntime.SetShimPublicInstance(value, typeof(ErrorEventArgs), null, "get_Exception", typeof(Exception), new Type[0]);
                }
            }

            /// <summary>Sets a stub of ErrorEventArgs.get_Message()</summary>
            public static FakesDelegates.Func<ErrorEventArgs, string> MessageGet
            {
                [ShimMethod("get_Message", (int)(BindingFlags.Instance | BindingFlags.Public))]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(ErrorEventArgs), null, "get_Message", typeof(string), new Type[0]);
                }
            }
        }
    }
}
