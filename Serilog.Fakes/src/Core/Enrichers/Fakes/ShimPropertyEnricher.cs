namespace Serilog.Core.Enrichers.Fakes
{
    using Serilog.Core;
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    /// <summary>
    /// Shim for PropertyEnricher.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of PropertyEnricher")]
    [ShimClass(typeof(PropertyEnricher))]
    public class ShimPropertyEnricher : ShimBase<PropertyEnricher>
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimPropertyEnricher"/> class.
        /// </summary>
        public ShimPropertyEnricher()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ShimPropertyEnricher"/> class.
        /// </summary>
        /// <param name="instance">The instance to shim.</param>
        public ShimPropertyEnricher(PropertyEnricher instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Sets the behavior to the proxy.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Sets the behavior to not implemented.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Sets the shim behavior.
        /// </summary>
        public static IShimBehavior Behavior
        {
            set
            {
                // This is attached to the type, so every PropertyEnricher is affected, not only
                // the wrapped instance.
                ShimBehaviors.AttachToType(typeof(PropertyEnricher), value);
            }
        }

        /// <summary>
        /// Binds the shim to the target instance.
        /// </summary>
        /// <param name="target">The shim target instance.</param>
        /// <returns>The shimmed instance.</returns>
        public ShimPropertyEnricher Bind(ILogEventEnricher target)
        {
            // The check runs before ShimRuntime.Bind, so a null target leaves the shim unchanged.
            if ((target == null))
            {
                throw new ArgumentNullException("target");
            }
            // Routes the ILogEventEnricher members of the shimmed PropertyEnricher to target.
            ShimRuntime.Bind<PropertyEnricher, ShimPropertyEnricher, ILogEventEnricher>(this, target);
            // Returns the same shim so calls can be chained.
            return this;
        }
        
        /// <summary>
        /// Gets or sets the shimmed constructor (Serilog.Core.Enrichers.PropertyEnricher::.ctor) body.
        /// </summary>
        public static FakesDelegates.Action<PropertyEnricher, string, object, bool> ConstructorStringObjectBoolean
        {
            // This is static because there is no object yet. The null instance makes the
            // replacement body apply to every construction.
            [ShimMethod(".ctor", 20)]
            set
            {
                // The three parameter types select the (string, object, bool) constructor. Other
                // overloads keep their own bodies.
                var types = new[] { typeof(string), typeof(object), typeof(bool) };
                ShimRuntime.SetShimPublicInstance(value, typeof(PropertyEnricher), null, ".ctor", typeof(void), types);
            }
        }
        
        /// <summary>
        /// Gets or sets the shimmed public member method (Serilog.Core.Enrichers.PropertyEnricher::Enrich) body.
        /// </summary>
		public FakesDelegates.Action<LogEvent, ILogEventPropertyFactory> EnrichLogEventILogEventPropertyFactory
        {
            [ShimMethod("Enrich", 20)]
            set
            {
                // Adapts the delegate without an instance to take the PropertyEnricher first, as
                // the runtime requires.
                var curried = value.Uncurrify<PropertyEnricher, LogEvent, ILogEventPropertyFactory>();
                var types = new[] { typeof(LogEvent), typeof(ILogEventPropertyFactory) };
                // Passing this.Instance confines the Enrich shim to the wrapped enricher.
                // AllInstances passes null instead.
                ShimRuntime.SetShimPublicInstance(curried, typeof(PropertyEnricher), this.Instance, "Enrich", typeof(void), types);
            }
        }

        /// <summary>
        /// All Instances member overrides for ShimPropertyEnricher.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Instances")]
        public static class AllInstances
        {

            /// <summary>
            /// Gets or sets the shimmed public member method (Serilog.Core.Enrichers.PropertyEnricher::Enrich) body.
            /// </summary>
            public static FakesDelegates.Action<PropertyEnricher, LogEvent, ILogEventPropertyFactory> EnrichLogEventILogEventPropertyFactory
            {
                [ShimMethod("Enrich", 20)]
                set
                {
                    var types = new[] { typeof(LogEvent), typeof(ILogEventPropertyFactory) };
                    // A null instance replaces Enrich on every PropertyEnricher. The delegate
                    // receives the enricher before the event and the factory.
                    ShimRuntime.SetShimPublicInstance(value, typeof(PropertyEnricher), null, "Enrich", typeof(void), types);
                }
            }
        }
    }
}
