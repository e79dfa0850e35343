/*
 * Lets a test under Microsoft Fakes replace the static methods of Matching with its own delegates.
 * A setter or generic method hands a delegate to ShimRuntime, naming the method, its return type
 * and its parameter types, and that signature decides which overload or generic instantiation is
 * replaced. Behavior, set directly or through the two Behave methods, decides what the members of
 * Matching that have no delegate do. Detours take effect only while a ShimsContext is open.
 */
#pragma warning disable 1591

namespace Serilog.Filters.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>Shim type for Serilog.Filters.Matching </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(Matching))]
    [DebuggerDisplay("Shim of Matching")]
    [DebuggerNonUserCode]
    public sealed class ShimMatching : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase
    {
        /// <summary>
        /// The private constructor passes typeof(Matching) to ShimBase and keeps the shim from
        /// being created elsewhere, so every detour goes through the static members below.
        /// </summary>
        private ShimMatching()
            : base(typeof(Matching))
        {
        }

        /// <summary>
        /// Sets the shim behavior to CurrentBehavior
        /// </summary>
        /// <seealso cref="Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.Current"/>
        public static void BehaveAsCurrent()
        {
            // Setting Behavior here, not on one member, means the choice covers every member of
            // Matching that has no delegate of its own.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the shim behavior to NotImplementedBehavior
        /// </summary>
        /// <seealso cref="Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented"/>
        public static void BehaveAsNotImplemented()
        {
            // Under this behavior, a call to a Matching member that has no delegate throws instead
            // of running the real code.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the shim behavior for all instances</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set {
                // The property has a setter and no getter, and the value is attached to the
                // Matching type as a whole, not to one instance.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(Matching), value);
            }
        }

        /// <summary>Sets the implementation of Serilog.Filters.Matching.FromSource()</summary>
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("FromSource", 24)]
        public static void FromSourceOf1<TSource>(FakesDelegates.Func<System.Func<LogEvent, Boolean>> shim)
        {
            // The array carries TSource, so only FromSource<TSource> for that type argument is
            // detoured; each type argument needs its own call.
            Type[] force = new Type[1];
            force[0] = typeof(TSource);
            // The empty parameter array picks the parameterless generic FromSource, apart from the
            // FromSource(String) overload below that has the same name.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Matching), "FromSource", force, typeof(System.Func<Serilog.Events.LogEvent, System.Boolean>), new Type[]{});
        }

        /// <summary>Sets the implementation of Serilog.Filters.Matching.FromSource(String sourceContext)</summary>
        public static FakesDelegates.Func<String, System.Func<LogEvent, Boolean>> FromSourceString
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("FromSource", 24)]
            set {
                // The single String entry in the parameter array is the only thing that tells this
                // overload apart from the generic FromSource.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Matching), "FromSource", typeof(System.Func<Serilog.Events.LogEvent, System.Boolean>), new Type[]{typeof(String)});
            }
        }

        /// <summary>Sets the implementation of Serilog.Filters.Matching.WithProperty(String, Func`2)</summary>
        [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("WithProperty", 24)]
        public static void WithPropertyOf1StringFuncOfM0Boolean<TScalar>(FakesDelegates.Func<string, System.Func<TScalar, Boolean>, System.Func<LogEvent, Boolean>> shim)
        {
            Type[] force = new Type[1];
            force[0] = typeof(TScalar);
            // TScalar is both the forced type argument and part of the second parameter type,
            // Func<TScalar, Boolean>, so both must agree for the lookup to find
            // WithProperty<TScalar>.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicStatic(shim, typeof(Matching), "WithProperty", force, typeof(System.Func<Serilog.Events.LogEvent, System.Boolean>), new Type[]{typeof(String), typeof(System.Func<TScalar, System.Boolean>)});
        }

        /// <summary>Sets the implementation of Serilog.Filters.Matching.WithProperty(String)</summary>
        public static FakesDelegates.Func<String, System.Func<LogEvent, Boolean>> WithPropertyString
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("WithProperty", 24)]
            set {
                // Parameter types (String) choose the one-argument WithProperty from its three
                // same-named overloads.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Matching), "WithProperty", typeof(System.Func<Serilog.Events.LogEvent, System.Boolean>), new Type[]{typeof(String)});
            }
        }

        /// <summary>Sets the implementation of Serilog.Filters.Matching.WithProperty(String, Object)</summary>
        public static FakesDelegates.Func<String, Object, System.Func<LogEvent, Boolean>> WithPropertyStringObject
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("WithProperty", 24)]
            set {
                // Parameter types (String, Object) pick the non-generic two-argument WithProperty,
                // not the generic one that takes a Func.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(Matching), "WithProperty", typeof(System.Func<Serilog.Events.LogEvent, System.Boolean>), new Type[]{typeof(String), typeof(Object)});
            }
        }
    }
}
