namespace Serilog.Core.Fakes
{
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    /// <summary>
    /// Shim for LoggingLevelSwitch.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LoggingLevelSwitch")]
    [ShimClass(typeof(LoggingLevelSwitch))]
    public class ShimLoggingLevelSwitch : ShimBase<LoggingLevelSwitch>
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggingLevelSwitch"/> class.
        /// </summary>
        public ShimLoggingLevelSwitch()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimLoggingLevelSwitch"/> class.
        /// </summary>
        /// <param name="instance">The instance to shim.</param>
        public ShimLoggingLevelSwitch(LoggingLevelSwitch instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Sets the behavior to the proxy.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Members that have no shim delegate of their own are then handled by
            // ShimBehaviors.CurrentProxy.
            Behavior = ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Sets the behavior to not implemented.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this, calling a LoggingLevelSwitch member that has no shim delegate fails
            // instead of running any code.
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Sets the shim behavior.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // This is attached to the type, so it affects every LoggingLevelSwitch and not
                // just the wrapped instance.
                ShimBehaviors.AttachToType(typeof(LoggingLevelSwitch), value);
            }
        }

        
        /// <summary>
        /// Gets or sets the shimmed constructor (Serilog.Core.LoggingLevelSwitch::.ctor) body.
        /// </summary>
        public static FakesDelegates.Action<LoggingLevelSwitch, LogEventLevel> ConstructorLogEventLevel
        {
            // This is static because no object exists yet when a constructor runs. The delegate
            // receives the new switch as its first argument.
            [ShimMethod(".ctor", 20)]
            set
            {
				// The parameter types select the overload, so only the single-argument
				// LogEventLevel constructor is matched.
				System.Type[] types = new System.Type[] { typeof(LogEventLevel) };
                // The instance argument is null, so the replacement body runs for every
                // construction with this signature.
                ShimRuntime.SetShimPublicInstance(value, typeof(LoggingLevelSwitch), null, ".ctor", typeof(void), types);
            }
        }
        
        /// <summary>
        /// Gets or sets the shimmed getter, MinimumLevel.
        /// </summary>
        public FakesDelegates.Func<LogEventLevel> MinimumLevelGet
        {
            [ShimMethod("get_MinimumLevel", 20)]
            set
            {
                // Adapts the delegate without an instance into one that takes the
                // LoggingLevelSwitch first, which is the form the runtime is given.
                var curried = value.Uncurrify<LoggingLevelSwitch, LogEventLevel>();
                // Passing this.Instance limits the getter shim to the wrapped object. AllInstances
                // passes null instead.
                ShimRuntime.SetShimPublicInstance(curried, typeof(LoggingLevelSwitch), this.Instance, "get_MinimumLevel", typeof(LogEventLevel));
            }
        }
        
        /// <summary>
        /// Gets or sets the shimmed setter, MinimumLevel.
        /// </summary>
        public FakesDelegates.Action<LogEventLevel> MinimumLevelSetLogEventLevel
        {
            [ShimMethod("set_MinimumLevel", 20)]
            set
            {
                var curried = value.Uncurrify<LoggingLevelSwitch, LogEventLevel>();
                var types = new[] { typeof(LogEventLevel) };
                // The setter takes one LogEventLevel and returns void, and both must be given for
                // the signature to match.
                ShimRuntime.SetShimPublicInstance(curried, typeof(LoggingLevelSwitch), this.Instance, "set_MinimumLevel", typeof(void), types);
            }
        }
        
        /// <summary>
        /// All Instances member overrides for ShimLoggingLevelSwitch.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Instances")]
        public static class AllInstances
        {
            
            /// <summary>
            /// Gets or sets the shimmed getter (Serilog.Events.LogEventLevel) Serilog.Core.LoggingLevelSwitch.MinimumLevel.
            /// </summary>
            public static FakesDelegates.Func<LoggingLevelSwitch, LogEventLevel> MinimumLevelGet
            {
                [ShimMethod("get_MinimumLevel", 20)]
                set
                {
                    // A null instance applies the delegate to every LoggingLevelSwitch. The
                    // receiving object arrives as the first argument.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggingLevelSwitch), null, "get_MinimumLevel", typeof(LogEventLevel));
                }
            }
            
            /// <summary>
            /// Gets or sets the shimmed setter (value) Serilog.Core.LoggingLevelSwitch.MinimumLevel.
            /// </summary>
            public static FakesDelegates.Action<LoggingLevelSwitch, LogEventLevel> MinimumLevelSetLogEventLevel
            {
                [ShimMethod("set_MinimumLevel", 20)]
                set
                {
					System.Type[] types = new System.Type[] { typeof(LogEventLevel) };
                    // This covers every instance. The delegate gets the switch first and the new
                    // level second.
                    ShimRuntime.SetShimPublicInstance(value, typeof(LoggingLevelSwitch), null, "set_MinimumLevel", typeof(void), types);
                }
            }
        }
    }
}
