/*
 * Lets tests replace the behavior of LoggerAuditSinkConfiguration's non-public constructor and its
 * Logger and Sink overloads through the Microsoft Fakes shim runtime. Each setter or method hands
 * a delegate to ShimRuntime together with the declaring type, the member name, the return type and
 * the parameter types; together these pick exactly one overload to detour. Per-instance members
 * pass base.Instance, so the detour covers only the wrapped object, and they first adapt the
 * caller's delegate with Uncurrify so the runtime gets a delegate whose first argument is the
 * instance. The nested AllInstances class and the constructor setter pass null instead, so their
 * detours reach every instance. Behavior decides what members with no detour of their own do.
 */
namespace Serilog.Configuration.Fakes
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Core;
    using Serilog.Events;

    /// <summary>Shim for type <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration" />.</summary>
    [ShimClass(typeof(LoggerAuditSinkConfiguration))]
    [DebuggerNonUserCode, DebuggerDisplay("Shim of LoggerAuditSinkConfiguration")]
    public class ShimLoggerAuditSinkConfiguration : ShimBase<LoggerAuditSinkConfiguration>
    {
        /// <summary>Initializes a new instance of the <see cref="ShimLoggerAuditSinkConfiguration" /> class.</summary>
        public ShimLoggerAuditSinkConfiguration()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimLoggerAuditSinkConfiguration" /> class.</summary>
        /// <param name="instance">The actual instance that is encapsulated by the shim.</param>
        public ShimLoggerAuditSinkConfiguration(global::Serilog.Configuration.LoggerAuditSinkConfiguration instance) : 
            base(instance)
        {
        }

        /// <summary>Attaches the current-proxy behavior to this type.</summary>
        public static void BehaveAsCurrent()
        {
            // Goes through the Behavior setter, so the CurrentProxy behavior is attached to the
            // whole type rather than to the object wrapped by this shim.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Attaches the not-implemented behavior to this type.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Same type-wide attachment as BehaveAsCurrent, but with the NotImplemented behavior.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Sets the behavior attached to this type.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // Keyed by typeof(LoggerAuditSinkConfiguration) and not by base.Instance, so the
                // behavior is not limited to one wrapped object; the property has no getter, so
                // tests cannot read back what was attached.
                ShimBehaviors.AttachToType(typeof(LoggerAuditSinkConfiguration), value);
            }
        }

        /// <summary>Sets the type-shim constructor <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.LoggerAuditSinkConfiguration(global::Serilog.LoggerConfiguration, global::System.Action{global::Serilog.Core.ILogEventSink}, global::System.Action{global::Serilog.LoggerConfiguration})" />.</summary>
        public static FakesDelegates.Action<LoggerAuditSinkConfiguration, LoggerConfiguration, Action<ILogEventSink>, Action<LoggerConfiguration>> ConstructorLoggerConfigurationActionOfILogEventSinkActionOfLoggerConfiguration
        {
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.NonPublic)]
            set
            {
                // The constructor is an instance member but no object exists before it runs, so
                // the instance argument is null and the delegate's first parameter receives the
                // object being built, followed by the three constructor arguments in declaration
                // order; typeof(void) is the return type because constructors return nothing.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(LoggerAuditSinkConfiguration), null, ".ctor", typeof(void), new Type[] { typeof(LoggerConfiguration), typeof(Action<ILogEventSink>), typeof(Action<LoggerConfiguration>) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Logger(System.Action{global::Serilog.LoggerConfiguration}, global::Serilog.Events.LogEventLevel, global::Serilog.Core.LoggingLevelSwitch)" />.</summary>
        public FakesDelegates.Func<Action<LoggerConfiguration>, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> LoggerActionOfLoggerConfigurationLogEventLevelLoggingLevelSwitch
        {
            [ShimMethod("Logger", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Uncurrify turns the caller's (Action<LoggerConfiguration>, LogEventLevel,
                // LoggingLevelSwitch) → LoggerConfiguration delegate into one taking
                // LoggerAuditSinkConfiguration first, which is the shape the runtime calls;
                // binding it to base.Instance leaves other instances on their normal path. The
                // three-entry type array is what separates this Logger overload from the
                // two-parameter one below.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerAuditSinkConfiguration, Action<LoggerConfiguration>, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration>(value), typeof(LoggerAuditSinkConfiguration), base.Instance, "Logger", typeof(LoggerConfiguration), new Type[] { typeof(Action<LoggerConfiguration>), typeof(LogEventLevel), typeof(LoggingLevelSwitch) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Logger(global::Serilog.ILogger, global::Serilog.Events.LogEventLevel)" />.</summary>
        public FakesDelegates.Func<ILogger, LogEventLevel, LoggerConfiguration> LoggerILoggerLogEventLevel
        {
            [ShimMethod("Logger", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Shares the name "Logger" with the overload above; only the array { ILogger,
                // LogEventLevel } selects this one, so editing it would aim the detour at the
                // other overload or at none.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerAuditSinkConfiguration, ILogger, LogEventLevel, LoggerConfiguration>(value), typeof(LoggerAuditSinkConfiguration), base.Instance, "Logger", typeof(LoggerConfiguration), new Type[] { typeof(ILogger), typeof(LogEventLevel) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Sink(global::Serilog.Core.ILogEventSink, global::Serilog.Events.LogEventLevel, global::Serilog.Core.LoggingLevelSwitch)" />.</summary>
        public FakesDelegates.Func<ILogEventSink, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> SinkILogEventSinkLogEventLevelLoggingLevelSwitch
        {
            [ShimMethod("Sink", BindingFlags.Instance | BindingFlags.Public)]
            set
            {
                // Targets the Sink overload that receives an already built ILogEventSink; the
                // generic Sink<TSink> is registered separately below, so shimming one leaves the
                // other untouched.
                ShimRuntime.SetShimPublicInstance((Delegate)FakesExtensions.Uncurrify<LoggerAuditSinkConfiguration, ILogEventSink, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration>(value), typeof(LoggerAuditSinkConfiguration), base.Instance, "Sink", typeof(LoggerConfiguration), new Type[] { typeof(ILogEventSink), typeof(LogEventLevel), typeof(LoggingLevelSwitch) });
            }
        }

        /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Sink{TSink}(global::Serilog.Events.LogEventLevel, global::Serilog.Core.LoggingLevelSwitch)" />.</summary>
        [ShimMethod("Sink", BindingFlags.Instance | BindingFlags.Public)]
        public void SinkOf1LogEventLevelLoggingLevelSwitch<TSink>(FakesDelegates.Func<LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> shim) where TSink : global::Serilog.Core.ILogEventSink, new()
        {
            // A C# property cannot be generic, so the Sink<TSink> shim is a method; new[] {
            // typeof(TSink) } registers the detour for Sink closed over that TSink only, e.g.
            // shimming with one sink class leaves calls with another sink class on their usual
            // path.
            ShimRuntime.SetGenericShimPublicInstance(FakesExtensions.Uncurrify<LoggerAuditSinkConfiguration, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration>(shim), typeof(LoggerAuditSinkConfiguration), base.Instance, "Sink", new[] { typeof(TSink) }, typeof(LoggerConfiguration), new Type[] { typeof(LogEventLevel), typeof(LoggingLevelSwitch) });
        }

        /// <summary>Type-shim attached to all allocated instances of parent type.</summary>
        public static class AllInstances
        {
            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Logger(System.Action{global::Serilog.LoggerConfiguration}, global::Serilog.Events.LogEventLevel, global::Serilog.Core.LoggingLevelSwitch)" />.</summary>
            public static FakesDelegates.Func<LoggerAuditSinkConfiguration, Action<LoggerConfiguration>, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> LoggerActionOfLoggerConfigurationLogEventLevelLoggingLevelSwitch
            {
                [ShimMethod("Logger", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // No Uncurrify here: the delegate type already takes the
                    // LoggerAuditSinkConfiguration as its first parameter, and the null instance
                    // makes the detour apply to every object of the type, including ones created
                    // after this call.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggerAuditSinkConfiguration), null, "Logger", typeof(LoggerConfiguration), new Type[] { typeof(Action<LoggerConfiguration>), typeof(LogEventLevel), typeof(LoggingLevelSwitch) });
                }
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Logger(global::Serilog.ILogger, global::Serilog.Events.LogEventLevel)" />.</summary>
            public static FakesDelegates.Func<LoggerAuditSinkConfiguration, ILogger, LogEventLevel, LoggerConfiguration> LoggerILoggerLogEventLevel
            {
                [ShimMethod("Logger", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All-instances counterpart of the two-parameter Logger shim; the { ILogger,
                    // LogEventLevel } array again does the overload selection.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggerAuditSinkConfiguration), null, "Logger", typeof(LoggerConfiguration), new Type[] { typeof(ILogger), typeof(LogEventLevel) });
                }
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Sink(global::Serilog.Core.ILogEventSink, global::Serilog.Events.LogEventLevel, global::Serilog.Core.LoggingLevelSwitch)" />.</summary>
            public static FakesDelegates.Func<LoggerAuditSinkConfiguration, ILogEventSink, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> SinkILogEventSinkLogEventLevelLoggingLevelSwitch
            {
                [ShimMethod("Sink", BindingFlags.Instance | BindingFlags.Public)]
                set
                {
                    // All-instances counterpart of the per-instance Sink(ILogEventSink,
                    // LogEventLevel, LoggingLevelSwitch) shim, with the instance arriving as the
                    // delegate's first argument.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggerAuditSinkConfiguration), null, "Sink", typeof(LoggerConfiguration), new Type[] { typeof(ILogEventSink), typeof(LogEventLevel), typeof(LoggingLevelSwitch) });
                }
            }

            /// <summary>Sets the instance-shim instance method <see cref="global::Serilog.Configuration.LoggerAuditSinkConfiguration.Sink{TSink}(global::Serilog.Events.LogEventLevel, global::Serilog.Core.LoggingLevelSwitch)" />.</summary>
            [ShimMethod("Sink", BindingFlags.Instance | BindingFlags.Public)]
            public static void SinkOf1LogEventLevelLoggingLevelSwitch<TSink>(FakesDelegates.Func<LoggerAuditSinkConfiguration, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> shim) where TSink : global::Serilog.Core.ILogEventSink, new()
            {
                // Combines both kinds of narrowing: null spreads the detour to every instance,
                // while the TSink type-argument array still limits it to Sink closed over that one
                // sink type.
                ShimRuntime.SetGenericShimPublicInstance(shim, typeof(LoggerAuditSinkConfiguration), null, "Sink", new[] { typeof(TSink) }, typeof(LoggerConfiguration), new Type[] { typeof(LogEventLevel), typeof(LoggingLevelSwitch) });
            }
        }
    }
}
