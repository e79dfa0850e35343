namespace Serilog.Context.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Core;
    using Serilog.Events;

    /// <summary>Shim for type <see cref="global::Serilog.Context.LogContext" />.</summary>
    [ShimClass(typeof(LogContext))]
    [DebuggerNonUserCode, DebuggerDisplay("Shim of LogContext")]
    public sealed class ShimLogContext : ShimBase
    {
        /// <summary>
        /// Private, so no instance of this shim can be made and nothing can be scoped to one
        /// object. Every member here is static and applies to LogContext as a whole.
        /// </summary>
        private ShimLogContext() :
            base(typeof(LogContext))
        {
        }

        /// <summary>Attaches the current-proxy behavior to this type.</summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Attaches the not-implemented behavior to this type.</summary>
        public static void BehaveAsNotImplemented()
        {
            // With this behavior, a LogContext member that has no delegate set throws instead of
            // running its real body.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Sets the behavior attached to this type.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // Type-wide: this covers every LogContext member that has no delegate of its own.
                ShimBehaviors.AttachToType(typeof(LogContext), value);
            }
        }

        /// <summary>Sets the type-shim static method <see cref="global::Serilog.Context.LogContext.Enrich(global::Serilog.Events.LogEvent, global::Serilog.Core.ILogEventPropertyFactory)" />.</summary>
        public static FakesDelegates.Action<LogEvent, ILogEventPropertyFactory> EnrichLogEventILogEventPropertyFactory
        {
            // These flags must agree with the non-public setter called below, because Enrich is
            // not public.
            [ShimMethod("Enrich", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // The name, return type and parameter list must match the real Enrich exactly, or
                // no method is bound.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(LogContext), "Enrich", typeof(void), new Type[] { typeof(LogEvent), typeof(ILogEventPropertyFactory) });
            }
        }

        /// <summary>Sets the type-shim static method <see cref="global::Serilog.Context.LogContext.PushProperties(global::Serilog.Core.ILogEventEnricher[])" />.</summary>
        public static FakesDelegates.Func<ILogEventEnricher[], IDisposable> PushPropertiesILogEventEnricherArray
        {
            [ShimMethod("PushProperties", BindingFlags.Static | BindingFlags.Public)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(LogContext), "PushProperties", typeof(IDisposable), new Type[] { typeof(ILogEventEnricher[]) });
            }
        }

        /// <summary>Sets the type-shim static method <see cref="global::Serilog.Context.LogContext.PushProperty(string, object, bool)" />.</summary>
        public static FakesDelegates.Func<string, object, bool, IDisposable> PushPropertyStringObjectBoolean
        {
            [ShimMethod("PushProperty", BindingFlags.Static | BindingFlags.Public)]
            set
            {
                // Overloads are told apart only by this Type array, so its order (string, object,
                // bool) must follow the real signature.
                ShimRuntime.SetShimPublicStatic(value, typeof(LogContext), "PushProperty", typeof(IDisposable), new Type[] { typeof(string), typeof(object), typeof(bool) });
            }
        }

        /// <summary>Sets the shim of the static constructor of <see cref="global::Serilog.Context.LogContext" />.</summary>
        public static FakesDelegates.Action StaticConstructor
        {
            [ShimMethod(".cctor", BindingFlags.Static | BindingFlags.NonPublic)]
            set
            {
                // ".cctor" with an empty parameter list names the type initializer. Setting a
                // delegate here keeps LogContext's real static setup from running.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(LogContext), ".cctor", typeof(void), new Type[0]);
            }
        }
    }
}
