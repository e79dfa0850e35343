using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using Serilog.Core;
using Serilog.Events;

namespace Serilog.Configuration.Fakes
{
    /// <summary>Shim type for <see cref="Serilog.Configuration.LoggerEnrichmentConfiguration" />.</summary>
    [ShimClass(typeof(LoggerEnrichmentConfiguration))]
    [DebuggerDisplay("Shim of LoggerEnrichmentConfiguration")]
    [DebuggerNonUserCode]
    public class ShimLoggerEnrichmentConfiguration : ShimBase<LoggerEnrichmentConfiguration>
    {
        /// <summary>Initializes a new instance of the <see cref="ShimLoggerEnrichmentConfiguration" /> class</summary>
        public ShimLoggerEnrichmentConfiguration() { }

        /// <summary>Initializes a new instance of the <see cref="ShimLoggerEnrichmentConfiguration" /> class</summary>
        /// <param name="instance">The actual instance</param>
        public ShimLoggerEnrichmentConfiguration(LoggerEnrichmentConfiguration instance)
            : base(instance)
        { }

        /// <summary>Specifies that the method is allowed to execute, behaving as it normally does.</summary>
        public static void BehaveAsCurrent()
        {
            // Unshimmed members then run their real implementation, so a test can detour one
            // method and leave the rest working.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Specifies that the method throws <see cref="NotImplementedException" />.</summary>
        public static void BehaveAsNotImplemented()
        {
            // After this, any unshimmed member throws NotImplementedException, which surfaces
            // calls a test did not set up.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Accesses the static shim behavior container for <see cref="LoggerEnrichmentConfiguration" />.</summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // Write-only. The attached behaviour governs members of the type that have no
                // specific shim, and each assignment replaces the behaviour set before.
                ShimBehaviors.AttachToType(typeof(LoggerEnrichmentConfiguration), value);
            }
        }

        /// <summary>Sets the shim of the non-public constructor taking a <see cref="LoggerConfiguration" /> and an enricher callback.</summary>
        public static FakesDelegates.Action<LoggerEnrichmentConfiguration, LoggerConfiguration, Action<ILogEventEnricher>> ConstructorLoggerConfigurationActionOfILogEventEnricher
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // A null instance makes every construction of the type run this delegate in place
                // of the non-public constructor. The delegate gets the object under construction
                // as its first argument, and the real constructor body does not run for it.
                ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(LoggerEnrichmentConfiguration), null, ".ctor", typeof(void), new Type[] { typeof(LoggerConfiguration), typeof(Action<ILogEventEnricher>) });
            }
        }

        /// <summary>Sets the shim of the FromLogContext method for this instance.</summary>
        public FakesDelegates.Func<LoggerConfiguration> FromLogContext
        {
            [ShimMethod("FromLogContext", 20)]
            set
            {
                // Uncurrify adapts the instance-less delegate to the instance-first form the
                // runtime expects. Binding to Instance limits the detour to this one object, and
                // other instances are unaffected.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerEnrichmentConfiguration, LoggerConfiguration>(value), typeof(LoggerEnrichmentConfiguration), Instance, "FromLogContext", typeof(LoggerConfiguration), new Type[0]);
            }
        }

        /// <summary>Sets the shim of the With method taking an enricher array for this instance.</summary>
        public FakesDelegates.Func<ILogEventEnricher[], LoggerConfiguration> WithILogEventEnricherArray
        {
            [ShimMethod("With", 20)]
            set
            {
                // The array type is spelled out so the lookup picks the With overload taking an
                // enricher array rather than the generic parameterless With.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerEnrichmentConfiguration, ILogEventEnricher[], LoggerConfiguration>(value), typeof(LoggerEnrichmentConfiguration), Instance, "With", typeof(LoggerConfiguration), new Type[] { typeof(ILogEventEnricher).MakeArrayType() });
            }
        }

        /// <summary>Sets the static fake of the <see cref="LoggerEnrichmentConfiguration.With" /> method.</summary>
        [ShimMethod("With", 20)]
        public void WithOf1<TEnricher>(FakesDelegates.Func<LoggerConfiguration> shim)
            where TEnricher : ILogEventEnricher, new()
        {
            Type[] typeArguments = new Type[1];
            typeArguments[0] = typeof(TEnricher);
            // The generic shim is keyed by the closed type argument, so With<A>() and With<B>()
            // each need their own call. The empty parameter list matches the parameterless generic
            // overload, not the array overload.
            ShimRuntime.SetGenericShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerEnrichmentConfiguration, LoggerConfiguration>(shim), typeof(LoggerEnrichmentConfiguration), Instance, "With", typeArguments, typeof(LoggerConfiguration), new Type[0]);
        }

        /// <summary>Sets the shim of the WithProperty method for this instance.</summary>
        public FakesDelegates.Func<string, object, bool, LoggerConfiguration> WithPropertyStringObjectBoolean
        {
            [ShimMethod("WithProperty", 20)]
            set
            {
                // Parameter types must be listed in the declared order string, object, bool. Any
                // other order or type fails to match the method.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerEnrichmentConfiguration, string, object, bool, LoggerConfiguration>(value), typeof(LoggerEnrichmentConfiguration), Instance, "WithProperty", typeof(LoggerConfiguration), new Type[] { typeof(string), typeof(object), typeof(bool) });
            }
        }

        /// <summary>Provides access to shim type instances created by the dynamically generated all instances shim type.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the shim of the FromLogContext method for all instances.</summary>
            public static FakesDelegates.Func<LoggerEnrichmentConfiguration, LoggerConfiguration> FromLogContext
            {
                [ShimMethod("FromLogContext", 20)]
                set
                {
                    // A null instance applies this detour to every instance. The delegate already
                    // takes the instance as its first argument, so it is passed without Uncurrify.
                    ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(LoggerEnrichmentConfiguration), null, "FromLogContext", typeof(LoggerConfiguration), new Type[0]);
                }
            }

            /// <summary>Sets the shim of the With method taking an enricher array for all instances.</summary>
            public static FakesDelegates.Func<LoggerEnrichmentConfiguration, ILogEventEnricher[], LoggerConfiguration> WithILogEventEnricherArray
            {
                [ShimMethod("With", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(LoggerEnrichmentConfiguration), null, "With", typeof(LoggerConfiguration), new Type[] { typeof(ILogEventEnricher).MakeArrayType() });
                }
            }

            /// <summary>Sets the static fake of the <see cref="LoggerEnrichmentConfiguration.With" /> method.</summary>
            [ShimMethod("With", 20)]
            public static void WithOf1<TEnricher>(FakesDelegates.Func<LoggerEnrichmentConfiguration, LoggerConfiguration> shim)
                where TEnricher : ILogEventEnricher, new()
            {
                Type[] typeArguments = new Type[1];
                typeArguments[0] = typeof(TEnricher);
                // As in the per-instance version, registration is per closed type argument, but
                // the null instance makes it cover all instances.
                ShimRuntime.SetGenericShimPublicInstance((Delegate)shim, typeof(LoggerEnrichmentConfiguration), null, "With", typeArguments, typeof(LoggerConfiguration), new Type[0]);
            }

            /// <summary>Sets the shim of the WithProperty method for all instances.</summary>
            public static FakesDelegates.Func<LoggerEnrichmentConfiguration, string, object, bool, LoggerConfiguration> WithPropertyStringObjectBoolean
            {
                [ShimMethod("WithProperty", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(LoggerEnrichmentConfiguration), null, "WithProperty", typeof(LoggerConfiguration), new Type[] { typeof(string), typeof(object), typeof(bool) });
                }
            }
        }
    }

    /// <summary>Shim type for <see cref="Serilog.Configuration.LoggerFilterConfiguration" />.</summary>
    [ShimClass(typeof(LoggerFilterConfiguration))]
    [DebuggerDisplay("Shim of LoggerFilterConfiguration")]
    [DebuggerNonUserCode]
    public class ShimLoggerFilterConfiguration : ShimBase<LoggerFilterConfiguration>
    {
        /// <summary>Initializes a new instance of the <see cref="ShimLoggerFilterConfiguration" /> class</summary>
        public ShimLoggerFilterConfiguration() { }

        /// <summary>Initializes a new instance of the <see cref="ShimLoggerFilterConfiguration" /> class</summary>
        /// <param name="instance">The actual instance</param>
        public ShimLoggerFilterConfiguration(LoggerFilterConfiguration instance)
            : base(instance)
        { }

        /// <summary>Specifies that the method is allowed to execute, behaving as it normally does.</summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Specifies that the method throws <see cref="NotImplementedException" />.</summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Accesses the static shim behavior container for <see cref="LoggerFilterConfiguration" />.</summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // Applies to LoggerFilterConfiguration only. The enrichment shim's behaviour is
                // attached separately and is not changed by this.
                ShimBehaviors.AttachToType(typeof(LoggerFilterConfiguration), value);
            }
        }

        /// <summary>Sets the shim of the ByExcluding method for this instance.</summary>
        public FakesDelegates.Func<Func<LogEvent, bool>, LoggerConfiguration> ByExcludingFuncOfLogEventBoolean
        {
            [ShimMethod("ByExcluding", 20)]
            set
            {
                // ByExcluding and ByIncludingOnly have identical signatures, so only the method
                // name string tells the two detours apart. Swapping the names would shim the other
                // method.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerFilterConfiguration, Func<LogEvent, bool>, LoggerConfiguration>(value), typeof(LoggerFilterConfiguration), Instance, "ByExcluding", typeof(LoggerConfiguration), new Type[] { typeof(Func<LogEvent, bool>) });
            }
        }

        /// <summary>Sets the shim of the ByIncludingOnly method for this instance.</summary>
        public FakesDelegates.Func<Func<LogEvent, bool>, LoggerConfiguration> ByIncludingOnlyFuncOfLogEventBoolean
        {
            [ShimMethod("ByIncludingOnly", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerFilterConfiguration, Func<LogEvent, bool>, LoggerConfiguration>(value), typeof(LoggerFilterConfiguration), Instance, "ByIncludingOnly", typeof(LoggerConfiguration), new Type[] { typeof(Func<LogEvent, bool>) });
            }
        }

        /// <summary>Sets the shim of the non-public constructor taking a <see cref="LoggerConfiguration" /> and a filter callback.</summary>
        public static FakesDelegates.Action<LoggerFilterConfiguration, LoggerConfiguration, Action<ILogEventFilter>> ConstructorLoggerConfigurationActionOfILogEventFilter
        {
            [ShimMethod(".ctor", 36)]
            set
            {
                // Same as the enricher constructor shim: with a null instance, every
                // LoggerFilterConfiguration built afterwards goes through this delegate instead of
                // the real constructor.
                ShimRuntime.SetShimNonPublicInstance((Delegate)value, typeof(LoggerFilterConfiguration), null, ".ctor", typeof(void), new Type[] { typeof(LoggerConfiguration), typeof(Action<ILogEventFilter>) });
            }
        }

        /// <summary>Sets the shim of the With method taking a filter array for this instance.</summary>
        public FakesDelegates.Func<ILogEventFilter[], LoggerConfiguration> WithILogEventFilterArray
        {
            [ShimMethod("With", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerFilterConfiguration, ILogEventFilter[], LoggerConfiguration>(value), typeof(LoggerFilterConfiguration), Instance, "With", typeof(LoggerConfiguration), new Type[] { typeof(ILogEventFilter).MakeArrayType() });
            }
        }

        /// <summary>Sets the static fake of the <see cref="LoggerFilterConfiguration.With" /> method.</summary>
        [ShimMethod("With", 20)]
        public void WithOf1<TFilter>(FakesDelegates.Func<LoggerConfiguration> shim)
            where TFilter : ILogEventFilter, new()
        {
            Type[] typeArguments = new Type[1];
            typeArguments[0] = typeof(TFilter);
            // One registration per closed TFilter. A shim set for one filter type leaves With<T>()
            // for other filter types on the current behaviour.
            ShimRuntime.SetGenericShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerFilterConfiguration, LoggerConfiguration>(shim), typeof(LoggerFilterConfiguration), Instance, "With", typeArguments, typeof(LoggerConfiguration), new Type[0]);
        }

        /// <summary>Provides access to shim type instances created by the dynamically generated all instances shim type.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the shim of the ByExcluding method for all instances.</summary>
            public static FakesDelegates.Func<LoggerFilterConfiguration, Func<LogEvent, bool>, LoggerConfiguration> ByExcludingFuncOfLogEventBoolean
            {
                [ShimMethod("ByExcluding", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(LoggerFilterConfiguration), null, "ByExcluding", typeof(LoggerConfiguration), new Type[] { typeof(Func<LogEvent, bool>) });
                }
            }

            /// <summary>Sets the shim of the ByIncludingOnly method for all instances.</summary>
            public static FakesDelegates.Func<LoggerFilterConfiguration, Func<LogEvent, bool>, LoggerConfiguration> ByIncludingOnlyFuncOfLogEventBoolean
            {
                [ShimMethod("ByIncludingOnly", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(LoggerFilterConfiguration), null, "ByIncludingOnly", typeof(LoggerConfiguration), new Type[] { typeof(Func<LogEvent, bool>) });
                }
            }

            /// <summary>Sets the shim of the With method taking a filter array for all instances.</summary>
            public static FakesDelegates.Func<LoggerFilterConfiguration, ILogEventFilter[], LoggerConfiguration> WithILogEventFilterArray
            {
                [ShimMethod("With", 20)]
                set
                {
                    // The filter array type distinguishes this overload from the generic
                    // parameterless With<TFilter>() on the same type.
                    ShimRuntime.SetShimPublicInstance((Delegate)value, typeof(LoggerFilterConfiguration), null, "With", typeof(LoggerConfiguration), new Type[] { typeof(ILogEventFilter).MakeArrayType() });
                }
            }

            /// <summary>Sets the static fake of the <see cref="LoggerFilterConfiguration.With" /> method.</summary>
            [ShimMethod("With", 20)]
            public static void WithOf1<TFilter>(FakesDelegates.Func<LoggerFilterConfiguration, LoggerConfiguration> shim)
                where TFilter : ILogEventFilter, new()
            {
                Type[] typeArguments = new Type[1];
                typeArguments[0] = typeof(TFilter);
                ShimRuntime.SetGenericShimPublicInstance((Delegate)shim, typeof(LoggerFilterConfiguration), null, "With", typeArguments, typeof(LoggerConfiguration), new Type[0]);
            }
        }
    }
}
