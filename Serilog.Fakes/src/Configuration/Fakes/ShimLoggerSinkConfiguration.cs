using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog.Configuration.Fakes
{
    /// <summary>
    /// Shim type for <see cref="LoggerSinkConfiguration" />
    /// </summary>
    [DebuggerNonUserCode, DebuggerDisplay("Shim of LoggerSinkConfiguration")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(LoggerSinkConfiguration))]
    public class ShimLoggerSinkConfiguration : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<LoggerSinkConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggerSinkConfiguration"/> class.
        /// </summary>
        public ShimLoggerSinkConfiguration()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggerSinkConfiguration"/> class.
        /// </summary>
        /// <param name="instance">
        /// The instance of <see cref="LoggerSinkConfiguration" />.
        /// </param>
        public ShimLoggerSinkConfiguration(LoggerSinkConfiguration instance)
            : base(instance)
        { }

        /// <summary>
        /// Sets the current behavior to the original/primary implementation of every method in <see cref="LoggerSinkConfiguration" />.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // With this behavior, unshimmed members run the real LoggerSinkConfiguration code.
            // Shims only take effect inside a ShimsContext and are dropped when it is disposed.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the current behavior to the not-implemented behavior for every method in <see cref="LoggerSinkConfiguration" />.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // With this behavior, any unshimmed member that is called throws. Use it to catch
            // calls a test did not expect.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Gets or sets the behavior of <see cref="LoggerSinkConfiguration" />.
        /// </summary>
        /// <value>
        /// The behavior.
        /// </value>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // There is no getter, so a test cannot read back the behavior it replaced. To restore
            // it, call BehaveAsCurrent or BehaveAsNotImplemented.
            set
            {
                // The behavior covers members of the type that have no shim of their own. Explicit
                // shims set through the other properties still take precedence.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(LoggerSinkConfiguration), value);
            }
        }

        /// <summary>
        /// Sets the shim for the instance constructor which takes LoggerConfiguration, Action&lt;ILogEventSink&gt;, Action&lt;LoggerConfiguration&gt;.
        /// </summary>
        public static FakesDelegates.Action<LoggerSinkConfiguration, LoggerConfiguration, Action<ILogEventSink>, Action<LoggerConfiguration>> ConstructorLoggerConfigurationActionOfILogEventSinkActionOfLoggerConfiguration
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", 36)]
            set
            {
                // Passing null as the instance makes this constructor shim apply to every
                // LoggerSinkConfiguration built while it is set, so the property is static. The
                // constructor is registered as non-public, and the delegate gets the object under
                // construction as its first argument. The three parameter types must match that
                // constructor exactly.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(LoggerSinkConfiguration), null, ".ctor", typeof(void), new Type[]{typeof(LoggerConfiguration), typeof(Action<ILogEventSink>), typeof(Action<LoggerConfiguration>)});
            }
        }

        /// <summary>
        /// Sets the shim for the instance method Logger which takes Action&lt;LoggerConfiguration&gt;, LogEventLevel, LoggingLevelSwitch.
        /// </summary>
        public FakesDelegates.Func<Action<LoggerConfiguration>, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> LoggerActionOfLoggerConfigurationLogEventLevelLoggingLevelSwitch
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Logger", 20)]
            set
            {
                // Uncurrify turns the receiver-less delegate into one that takes the
                // LoggerSinkConfiguration first. Passing Instance limits the detour to the wrapped
                // object, while other objects keep their current behavior. The Type array picks
                // this Logger overload, since two overloads share the name.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<LoggerSinkConfiguration, Action<LoggerConfiguration>, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration>(), typeof(LoggerSinkConfiguration), Instance, "Logger", typeof(LoggerConfiguration), new Type[]{typeof(Action<LoggerConfiguration>), typeof(LogEventLevel), typeof(LoggingLevelSwitch)});
            }
        }

        /// <summary>
        /// Sets the shim for the instance method Logger which takes ILogger, LogEventLevel.
        /// </summary>
        public FakesDelegates.Func<ILogger, LogEventLevel, LoggerConfiguration> LoggerILoggerLogEventLevel
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Logger", 20)]
            set
            {
                // The Type array selects the Logger overload taking ILogger and LogEventLevel
                // rather than the one taking an Action. Without it, the name alone would be
                // ambiguous.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<LoggerSinkConfiguration, ILogger, LogEventLevel, LoggerConfiguration>(), typeof(LoggerSinkConfiguration), Instance, "Logger", typeof(LoggerConfiguration), new Type[]{typeof(ILogger), typeof(LogEventLevel)});
            }
        }

        /// <summary>
        /// Sets the shim for the instance method Sink which takes ILogEventSink, LogEventLevel.
        /// </summary>
        public FakesDelegates.Func<ILogEventSink, LogEventLevel, LoggerConfiguration> SinkILogEventSinkLogEventLevel
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Sink", 20)]
            set
            {
                // The two-parameter Sink overload is told apart from the one with a
                // LoggingLevelSwitch only by this Type array.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<LoggerSinkConfiguration, ILogEventSink, LogEventLevel, LoggerConfiguration>(), typeof(LoggerSinkConfiguration), Instance, "Sink", typeof(LoggerConfiguration), new Type[]{typeof(ILogEventSink), typeof(LogEventLevel)});
            }
        }

        /// <summary>
        /// Sets the shim for the instance method Sink which takes ILogEventSink, LogEventLevel, LoggingLevelSwitch.
        /// </summary>
        public FakesDelegates.Func<ILogEventSink, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> SinkILogEventSinkLogEventLevelLoggingLevelSwitch
        {
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Sink", 20)]
            set
            {
                // The Type array must list all three parameters so the switch-taking Sink overload
                // is chosen.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<LoggerSinkConfiguration, ILogEventSink, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration>(), typeof(LoggerSinkConfiguration), Instance, "Sink", typeof(LoggerConfiguration), new Type[]{typeof(ILogEventSink), typeof(LogEventLevel), typeof(LoggingLevelSwitch)});
            }
        }

        /// <summary>
        /// Sets the shim for the instance generic method Sink&lt;TSink&gt; which takes LogEventLevel, LoggingLevelSwitch with argument types ILogEventSink.
        /// </summary>
        [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Sink", 20)]
        public void SinkOf1LogEventLevelLoggingLevelSwitch<TSink>(FakesDelegates.Func<LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> shim) where TSink : ILogEventSink, new()
        {
            // The shim is registered for the closed method Sink<TSink> only. A call with a
            // different sink type is not redirected by it, so each sink type a test uses needs its
            // own registration.
            global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicInstance(shim.Uncurrify<LoggerSinkConfiguration, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration>(), typeof(LoggerSinkConfiguration), Instance, "Sink", new Type[]{typeof(TSink)}, typeof(LoggerConfiguration), new Type[]{typeof(LogEventLevel), typeof(LoggingLevelSwitch)});
        }

        /// <summary>
        /// Specifies the behavior on all instances of <see cref="LoggerSinkConfiguration" />.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the shim for the instance method Logger which takes Action&lt;LoggerConfiguration&gt;, LogEventLevel, LoggingLevelSwitch.
            /// </summary>
            public static FakesDelegates.Func<LoggerSinkConfiguration, Action<LoggerConfiguration>, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> LoggerActionOfLoggerConfigurationLogEventLevelLoggingLevelSwitch
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Logger", 20)]
                set
                {
                    // The delegate already takes the receiver as its first parameter, so no
                    // Uncurrify is needed here. A null instance applies the detour to all objects
                    // of the type.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(LoggerSinkConfiguration), null, "Logger", typeof(LoggerConfiguration), new Type[]{typeof(Action<LoggerConfiguration>), typeof(LogEventLevel), typeof(LoggingLevelSwitch)});
                }
            }

            /// <summary>
            /// Sets the shim for the instance method Logger which takes ILogger, LogEventLevel.
            /// </summary>
            public static FakesDelegates.Func<LoggerSinkConfiguration, ILogger, LogEventLevel, LoggerConfiguration> LoggerILoggerLogEventLevel
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Logger", 20)]
                set
                {
                    // The Type array separates this overload from the Action-based Logger
                    // overload.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(LoggerSinkConfiguration), null, "Logger", typeof(LoggerConfiguration), new Type[]{typeof(ILogger), typeof(LogEventLevel)});
                }
            }

            /// <summary>
            /// Sets the shim for the instance method Sink which takes ILogEventSink, LogEventLevel.
            /// </summary>
            public static FakesDelegates.Func<LoggerSinkConfiguration, ILogEventSink, LogEventLevel, LoggerConfiguration> SinkILogEventSinkLogEventLevel
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Sink", 20)]
                set
                {
                    // The Type array separates this overload from the switch-taking Sink.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(LoggerSinkConfiguration), null, "Sink", typeof(LoggerConfiguration), new Type[]{typeof(ILogEventSink), typeof(LogEventLevel)});
                }
            }

            /// <summary>
            /// Sets the shim for the instance method Sink which takes ILogEventSink, LogEventLevel, LoggingLevelSwitch.
            /// </summary>
            public static FakesDelegates.Func<LoggerSinkConfiguration, ILogEventSink, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> SinkILogEventSinkLogEventLevelLoggingLevelSwitch
            {
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Sink", 20)]
                set
                {
                    // All three parameter types are listed so that only this Sink overload is
                    // detoured.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(LoggerSinkConfiguration), null, "Sink", typeof(LoggerConfiguration), new Type[]{typeof(ILogEventSink), typeof(LogEventLevel), typeof(LoggingLevelSwitch)});
                }
            }

            /// <summary>
            /// Sets the shim for the instance generic method Sink&lt;TSink&gt; which takes LogEventLevel, LoggingLevelSwitch with argument types ILogEventSink.
            /// </summary>
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Sink", 20)]
            public static void SinkOf1LogEventLevelLoggingLevelSwitch<TSink>(FakesDelegates.Func<LoggerSinkConfiguration, LogEventLevel, LoggingLevelSwitch, LoggerConfiguration> shim) where TSink : ILogEventSink, new()
            {
                // This covers all instances but only the given TSink. The delegate receives the
                // LoggerSinkConfiguration the call was made on.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetGenericShimPublicInstance(shim, typeof(LoggerSinkConfiguration), null, "Sink", new Type[]{typeof(TSink)}, typeof(LoggerConfiguration), new Type[]{typeof(LogEventLevel), typeof(LoggingLevelSwitch)});
            }
        }
    }
}
