/*
 * Lets a test replace, through Microsoft Fakes detours, the public level-setting methods of
 * Serilog's LoggerMinimumLevelConfiguration and its non-public constructor. Each write-only
 * property takes a delegate and passes it to ShimRuntime along with the target type, method name,
 * return type and parameter types, which together select the exact overload to detour. Properties
 * on a shim object bind their delegate to the wrapped Instance, so only that object is affected.
 * Those in AllInstances pass null and affect every instance. The static Behavior setters decide
 * how members with no delegate respond, and, as with all Fakes shims, detours take effect only
 * inside an active ShimsContext.
 */
namespace Serilog.Configuration.Fakes
{
    using System;
    using System.Diagnostics;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog;
    using Serilog.Configuration;
    using Serilog.Core;
    using Serilog.Events;
    
    
    /// <summary>
    /// Fake for <see cref="Serilog.Configuration.LoggerMinimumLevelConfiguration">LoggerMinimumLevelConfiguration</see>.
    /// </summary>
    [ShimClassAttribute(typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LoggerMinimumLevelConfiguration")]
    public class ShimLoggerMinimumLevelConfiguration : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<Serilog.Configuration.LoggerMinimumLevelConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggerMinimumLevelConfiguration"/> class.
        /// </summary>
        public ShimLoggerMinimumLevelConfiguration() : 
                base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggerMinimumLevelConfiguration"/> class.
        /// </summary>
        public ShimLoggerMinimumLevelConfiguration(Serilog.Configuration.LoggerMinimumLevelConfiguration instance) : 
                base(instance)
        {
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.ControlledBy(LoggingLevelSwitch levelSwitch)
        /// </summary>
        public FakesDelegates.Func<Serilog.Core.LoggingLevelSwitch, Serilog.LoggerConfiguration> ControlledByLoggingLevelSwitch
        {
            // The attribute ties this setter to the target method name, and the property has no
            // getter, so a test can set a delegate but never read it back.
            [ShimMethodAttribute("ControlledBy", 20)]
            set
            {
                // Uncurrify turns a delegate that takes only the switch into one that also takes
                // the instance as its first argument, the shape ShimRuntime calls. Passing
                // Instance limits the detour to the wrapped object. For example, with
                // ControlledByLoggingLevelSwitch = s => cfg, ControlledBy(sw) on the wrapped
                // object returns cfg, while the same call on any other object runs normally.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.Core.LoggingLevelSwitch, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "ControlledBy", typeof(Serilog.LoggerConfiguration), new Type[] {
                            typeof(Serilog.Core.LoggingLevelSwitch)});
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Debug()
        /// </summary>
        public FakesDelegates.Func<Serilog.LoggerConfiguration> Debug
        {
            // Debug, Error, Fatal, Information, Verbose and Warning share this shape: a delegate
            // with no arguments that returns the LoggerConfiguration the call should yield.
            [ShimMethodAttribute("Debug", 20)]
            set
            {
                // The empty Type array matches the parameterless Debug, and together with the name
                // and return type it identifies the one method to detour.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Debug", typeof(Serilog.LoggerConfiguration), new Type[0]);
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Error()
        /// </summary>
        public FakesDelegates.Func<Serilog.LoggerConfiguration> Error
        {
            // Same parameterless pattern, for Error.
            [ShimMethodAttribute("Error", 20)]
            set
            {
                // After uncurrying, the delegate gets no reference to the configuration object it
                // was called on; AllInstances.Error passes that object in as the first argument.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Error", typeof(Serilog.LoggerConfiguration), new Type[0]);
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Fatal()
        /// </summary>
        public FakesDelegates.Func<Serilog.LoggerConfiguration> Fatal
        {
            // Same parameterless pattern, for Fatal.
            [ShimMethodAttribute("Fatal", 20)]
            set
            {
                // Registration happens when the property is assigned, so it must be set before the
                // code under test calls Fatal on this object.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Fatal", typeof(Serilog.LoggerConfiguration), new Type[0]);
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Information()
        /// </summary>
        public FakesDelegates.Func<Serilog.LoggerConfiguration> Information
        {
            // Same parameterless pattern, for Information.
            [ShimMethodAttribute("Information", 20)]
            set
            {
                // Whatever LoggerConfiguration the delegate returns goes to the caller in place of
                // the real result, so a fluent chain continues on that object, and a null return
                // hands the caller null.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Information", typeof(Serilog.LoggerConfiguration), new Type[0]);
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Is(LogEventLevel restrictedToMinimumLevel)
        /// </summary>
        public FakesDelegates.Func<Serilog.Events.LogEventLevel, Serilog.LoggerConfiguration> IsLogEventLevel
        {
            // Is takes the level to apply, and the delegate receives that LogEventLevel argument
            // as the caller passed it.
            [ShimMethodAttribute("Is", 20)]
            set
            {
                // The single typeof(LogEventLevel) entry selects Is(LogEventLevel). For example,
                // with IsLogEventLevel = lvl => cfg, the call Is(LogEventLevel.Error) passes
                // LogEventLevel.Error to the delegate and returns cfg.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.Events.LogEventLevel, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Is", typeof(Serilog.LoggerConfiguration), new Type[] {
                            typeof(Serilog.Events.LogEventLevel)});
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Override(String sourceContext, LogEventLevel minimumLevel)
        /// </summary>
        public FakesDelegates.Func<string, Serilog.Events.LogEventLevel, Serilog.LoggerConfiguration> OverrideStringLogEventLevel
        {
            // Override has two overloads with the same name, and this property handles the one
            // that takes a level.
            [ShimMethodAttribute("Override", 20)]
            set
            {
                // The parameter list {string, LogEventLevel} is what separates this registration
                // from OverrideStringLoggingLevelSwitch, so setting this one leaves calls to the
                // switch overload untouched.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, string, Serilog.Events.LogEventLevel, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Override", typeof(Serilog.LoggerConfiguration), new Type[] {
                            typeof(string),
                            typeof(Serilog.Events.LogEventLevel)});
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Override(String sourceContext, LoggingLevelSwitch levelSwitch)
        /// </summary>
        public FakesDelegates.Func<string, Serilog.Core.LoggingLevelSwitch, Serilog.LoggerConfiguration> OverrideStringLoggingLevelSwitch
        {
            // The second Override overload, which takes a level switch instead of a level.
            [ShimMethodAttribute("Override", 20)]
            set
            {
                // Differs from the previous registration only in its second parameter type,
                // LoggingLevelSwitch. The delegate gets the source-context string and the switch
                // in call order.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, string, Serilog.Core.LoggingLevelSwitch, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Override", typeof(Serilog.LoggerConfiguration), new Type[] {
                            typeof(string),
                            typeof(Serilog.Core.LoggingLevelSwitch)});
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Verbose()
        /// </summary>
        public FakesDelegates.Func<Serilog.LoggerConfiguration> Verbose
        {
            // Same parameterless pattern, for Verbose.
            [ShimMethodAttribute("Verbose", 20)]
            set
            {
                // Only the wrapped Instance is detoured, so Verbose on other
                // LoggerMinimumLevelConfiguration objects keeps its real behavior.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Verbose", typeof(Serilog.LoggerConfiguration), new Type[0]);
            }
        }
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.Warning()
        /// </summary>
        public FakesDelegates.Func<Serilog.LoggerConfiguration> Warning
        {
            // Same parameterless pattern, for Warning.
            [ShimMethodAttribute("Warning", 20)]
            set
            {
                // Empty parameter array and LoggerConfiguration return type select the
                // parameterless Warning method.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), Instance, "Warning", typeof(Serilog.LoggerConfiguration), new Type[0]);
            }
        }
        
        /// <summary>
        /// Sets shim behavior.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Static and write-only, so the setting applies to the whole
            // LoggerMinimumLevelConfiguration type rather than to one shim object.
            set
            {
                // AttachToType sets how members of the type respond when called with no delegate
                // registered for them.
                ShimBehaviors.AttachToType(typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), value);
            }
        }
        
        /// <summary>
        /// Sets shim behavior to CurrentProxyBehavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Shorthand for assigning ShimBehaviors.CurrentProxy to Behavior for this type.
            Behavior = ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Sets shim behavior to NotImplementedBehavior.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Shorthand for assigning ShimBehaviors.NotImplemented, so calls to members that have
            // no delegate fail instead of running, which exposes calls a test did not set up.
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Defines shims for the members of all instances.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.ControlledBy(LoggingLevelSwitch levelSwitch)
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.Core.LoggingLevelSwitch, Serilog.LoggerConfiguration> ControlledByLoggingLevelSwitch
            {
                // AllInstances delegates take the instance as an explicit first argument, so no
                // uncurrying is needed.
                [ShimMethodAttribute("ControlledBy", 20)]
                set
                {
                    // Passing null instead of an instance registers the detour for every
                    // LoggerMinimumLevelConfiguration. The delegate receives the object it was
                    // invoked on, for example (self, sw) => cfg.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "ControlledBy", typeof(Serilog.LoggerConfiguration), new Type[] {
                                typeof(Serilog.Core.LoggingLevelSwitch)});
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Debug()
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration> Debug
            {
                // Debug detoured for every instance.
                [ShimMethodAttribute("Debug", 20)]
                set
                {
                    // value already has the (instance) to LoggerConfiguration shape that
                    // ShimRuntime expects, so it is passed through unchanged.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Debug", typeof(Serilog.LoggerConfiguration), new Type[0]);
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Error()
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration> Error
            {
                // Error detoured for every instance.
                [ShimMethodAttribute("Error", 20)]
                set
                {
                    // The null instance argument makes this a type-wide registration rather than
                    // one tied to a shim object.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Error", typeof(Serilog.LoggerConfiguration), new Type[0]);
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Fatal()
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration> Fatal
            {
                // Fatal detoured for every instance.
                [ShimMethodAttribute("Fatal", 20)]
                set
                {
                    // Same type-wide registration, with an empty parameter array selecting the
                    // parameterless Fatal.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Fatal", typeof(Serilog.LoggerConfiguration), new Type[0]);
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Information()
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration> Information
            {
                // Information detoured for every instance.
                [ShimMethodAttribute("Information", 20)]
                set
                {
                    // Same type-wide registration, for Information.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Information", typeof(Serilog.LoggerConfiguration), new Type[0]);
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Is(LogEventLevel restrictedToMinimumLevel)
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.Events.LogEventLevel, Serilog.LoggerConfiguration> IsLogEventLevel
            {
                // Is detoured for every instance, with the level passed after the instance.
                [ShimMethodAttribute("Is", 20)]
                set
                {
                    // With IsLogEventLevel = (self, lvl) => cfg, Is(lvl) on any instance returns
                    // cfg, and self is the object the call was made on.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Is", typeof(Serilog.LoggerConfiguration), new Type[] {
                                typeof(Serilog.Events.LogEventLevel)});
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Override(String sourceContext, LogEventLevel minimumLevel)
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, string, Serilog.Events.LogEventLevel, Serilog.LoggerConfiguration> OverrideStringLogEventLevel
            {
                // Level-taking Override for every instance.
                [ShimMethodAttribute("Override", 20)]
                set
                {
                    // The {string, LogEventLevel} parameter types keep this separate from the
                    // switch-taking Override registered below.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Override", typeof(Serilog.LoggerConfiguration), new Type[] {
                                typeof(string),
                                typeof(Serilog.Events.LogEventLevel)});
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Override(String sourceContext, LoggingLevelSwitch levelSwitch)
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, string, Serilog.Core.LoggingLevelSwitch, Serilog.LoggerConfiguration> OverrideStringLoggingLevelSwitch
            {
                // Switch-taking Override for every instance.
                [ShimMethodAttribute("Override", 20)]
                set
                {
                    // Its delegate receives the instance, the source-context string and the
                    // switch, in that order.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Override", typeof(Serilog.LoggerConfiguration), new Type[] {
                                typeof(string),
                                typeof(Serilog.Core.LoggingLevelSwitch)});
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Verbose()
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration> Verbose
            {
                // Verbose detoured for every instance.
                [ShimMethodAttribute("Verbose", 20)]
                set
                {
                    // Same type-wide registration, for Verbose.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Verbose", typeof(Serilog.LoggerConfiguration), new Type[0]);
                }
            }
            /// <summary>
            /// Sets the stub of LoggerMinimumLevelConfiguration.Warning()
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration> Warning
            {
                // Warning detoured for every instance.
                [ShimMethodAttribute("Warning", 20)]
                set
                {
                    // Same type-wide registration, for Warning.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, "Warning", typeof(Serilog.LoggerConfiguration), new Type[0]);
                }
            }
        }
        
        /// <summary>
        /// Sets the stub of LoggerMinimumLevelConfiguration.LoggerMinimumLevelConfiguration(LoggerConfiguration loggerConfiguration, Action`1 setter, Action`1 addControl, Action`2 addOverride)
        /// </summary>
        public static FakesDelegates.Action<Serilog.Configuration.LoggerMinimumLevelConfiguration, Serilog.LoggerConfiguration, System.Action<Serilog.Events.LogEventLevel>, System.Action<Serilog.Core.LoggingLevelSwitch>, System.Action<string, Serilog.Core.LoggingLevelSwitch>> ConstructorLoggerConfigurationActionOfLogEventLevelActionOfLoggingLevelSwitchActionOfStringLoggingLevelSwitch
        {
            // The constructor shim is static only, with no instance-bound form, since the object
            // does not exist until its constructor runs.
            [ShimMethodAttribute(".ctor", 36)]
            set
            {
                // SetShimNonPublicInstance targets the non-public constructor, selected by the
                // ".ctor" name, the void return and four parameter types that must match its
                // signature exactly. The delegate receives the object under construction followed
                // by the configuration and the three callbacks, and it runs in place of the
                // constructor body.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(Serilog.Configuration.LoggerMinimumLevelConfiguration), null, ".ctor", typeof(void), new Type[] {
                            typeof(Serilog.LoggerConfiguration),
                            typeof(System.Action<Serilog.Events.LogEventLevel>),
                            typeof(System.Action<Serilog.Core.LoggingLevelSwitch>),
                            typeof(System.Action<string, Serilog.Core.LoggingLevelSwitch>)});
            }
        }
    }
}
