/*
 * Lets a test detour, through Microsoft Fakes, the KeyValuePairs and Settings methods of Serilog's
 * LoggerSettingsConfiguration, plus its non-public constructor. Per-instance properties uncurry a
 * delegate and bind it to the wrapped Instance. AllInstances passes null so that one delegate
 * covers every object and receives that object as its first argument. The static Behavior setters
 * attach a fallback for members with no delegate, and every registration needs an active
 * ShimsContext to take effect.
 */
namespace Serilog.Configuration.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog;
    using Serilog.Configuration;
    
    
    /// <summary>
    /// Fake for <see cref="Serilog.Configuration.LoggerSettingsConfiguration">LoggerSettingsConfiguration</see>.
    /// </summary>
    [ShimClassAttribute(typeof(Serilog.Configuration.LoggerSettingsConfiguration))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LoggerSettingsConfiguration")]
    public class ShimLoggerSettingsConfiguration : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<Serilog.Configuration.LoggerSettingsConfiguration>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggerSettingsConfiguration"/> class.
        /// </summary>
        public ShimLoggerSettingsConfiguration() : 
                base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggerSettingsConfiguration"/> class.
        /// </summary>
        public ShimLoggerSettingsConfiguration(Serilog.Configuration.LoggerSettingsConfiguration instance) : 
                base(instance)
        {
        }
        /// <summary>
        /// Sets the stub of LoggerSettingsConfiguration.KeyValuePairs(IEnumerable`1 keyValuePairs)
        /// </summary>
        public FakesDelegates.Func<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>, Serilog.LoggerConfiguration> KeyValuePairsIEnumerableOfKeyValuePairOfStringString
        {
            // No getter, so a delegate set here cannot be read back.
            [ShimMethodAttribute("KeyValuePairs", 20)]
            set
            {
                // Uncurrify adds the leading instance parameter, and the single IEnumerable of
                // KeyValuePair<string, string> type selects this method. For example, with
                // KeyValuePairsIEnumerableOfKeyValuePairOfStringString = pairs => cfg,
                // KeyValuePairs(pairs) on the wrapped object returns cfg.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerSettingsConfiguration, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerSettingsConfiguration), Instance, "KeyValuePairs", typeof(Serilog.LoggerConfiguration), new Type[] {
                            typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>)});
            }
        }
        /// <summary>
        /// Sets the stub of LoggerSettingsConfiguration.Settings(ILoggerSettings settings)
        /// </summary>
        public FakesDelegates.Func<ILoggerSettings, Serilog.LoggerConfiguration> SettingsILoggerSettings
        {
            // Settings takes an ILoggerSettings, and the delegate receives it as the caller passed
            // it.
            [ShimMethodAttribute("Settings", 20)]
            set
            {
                // Bound to Instance, so Settings on any other LoggerSettingsConfiguration keeps
                // running its real code.
                ShimRuntime.SetShimPublicInstance(value.Uncurrify<Serilog.Configuration.LoggerSettingsConfiguration, ILoggerSettings, Serilog.LoggerConfiguration>(), typeof(Serilog.Configuration.LoggerSettingsConfiguration), Instance, "Settings", typeof(Serilog.LoggerConfiguration), new Type[] {
                            typeof(ILoggerSettings)});
            }
        }
        
        /// <summary>
        /// Sets shim behavior.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Static and write-only, so the setting applies to the whole
            // LoggerSettingsConfiguration type.
            set
            {
                // Sets how members of the type respond when called with no delegate registered.
                ShimBehaviors.AttachToType(typeof(Serilog.Configuration.LoggerSettingsConfiguration), value);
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
            // Shorthand for assigning ShimBehaviors.NotImplemented, so calls to members with no
            // delegate fail instead of running.
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Defines shims for the members of all instances.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// Sets the stub of LoggerSettingsConfiguration.KeyValuePairs(IEnumerable`1 keyValuePairs)
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerSettingsConfiguration, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>, Serilog.LoggerConfiguration> KeyValuePairsIEnumerableOfKeyValuePairOfStringString
            {
                // Type-wide form, whose delegate takes the instance first, so it passes to
                // ShimRuntime without uncurrying.
                [ShimMethodAttribute("KeyValuePairs", 20)]
                set
                {
                    // The null instance registers the detour for every LoggerSettingsConfiguration
                    // object.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerSettingsConfiguration), null, "KeyValuePairs", typeof(Serilog.LoggerConfiguration), new Type[] {
                                typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>)});
                }
            }
            /// <summary>
            /// Sets the stub of LoggerSettingsConfiguration.Settings(ILoggerSettings settings)
            /// </summary>
            public static FakesDelegates.Func<Serilog.Configuration.LoggerSettingsConfiguration, ILoggerSettings, Serilog.LoggerConfiguration> SettingsILoggerSettings
            {
                // Type-wide Settings detour, called as (self, settings).
                [ShimMethodAttribute("Settings", 20)]
                set
                {
                    // Parameter type ILoggerSettings and return type LoggerConfiguration identify
                    // the Settings method.
                    ShimRuntime.SetShimPublicInstance(value, typeof(Serilog.Configuration.LoggerSettingsConfiguration), null, "Settings", typeof(Serilog.LoggerConfiguration), new Type[] {
                                typeof(ILoggerSettings)});
                }
            }
        }
        
        /// <summary>
        /// Sets the stub of LoggerSettingsConfiguration.LoggerSettingsConfiguration(LoggerConfiguration loggerConfiguration)
        /// </summary>
        public static FakesDelegates.Action<Serilog.Configuration.LoggerSettingsConfiguration, Serilog.LoggerConfiguration> ConstructorLoggerConfiguration
        {
            // Static only, since there is no instance to bind to before construction.
            [ShimMethodAttribute(".ctor", 36)]
            set
            {
                // Registers through the non-public path using the ".ctor" name, a void return and
                // one LoggerConfiguration parameter. The delegate gets the object being built and
                // that configuration, and it runs in place of the constructor body.
                ShimRuntime.SetShimNonPublicInstance(value, typeof(Serilog.Configuration.LoggerSettingsConfiguration), null, ".ctor", typeof(void), new Type[] {
                            typeof(Serilog.LoggerConfiguration)});
            }
        }
    }
}
