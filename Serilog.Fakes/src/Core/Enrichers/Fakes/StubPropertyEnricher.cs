namespace Serilog.Core.Enrichers.Fakes
{
    using Serilog.Core;
    using Serilog.Events;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>
    /// Stub type of Serilog.Core.Enrichers.PropertyEnricher
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of PropertyEnricher")]
    [StubClass(typeof(PropertyEnricher))]
    public class StubPropertyEnricher : PropertyEnricher, IStub<PropertyEnricher>, IPartialStub
    {
        /// <summary>
        /// Defaults to false. Shown code only stores and returns it.
        /// </summary>
        private bool ___callBase;
        
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;

        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubPropertyEnricher(string name, object value, bool destructureObjects) : 
                base(name, value, destructureObjects)
        {
            // This runs after the base constructor has taken name, value and destructureObjects,
            // so the stub fields are still at their defaults during base construction.
            this.InitializeStub();
        }

        /// <summary>
        /// Gets or sets a value indicating whether to allow the execution of the original code
        /// </summary>
        public bool CallBase
        {
            get
            {
                return this.___callBase;
            }
            set
            {
                this.___callBase = value;
            }
        }
        
        /// <summary>
        /// Initializes fields
        /// </summary>
        private void InitializeStub()
        {
        }

        /// <summary>
        /// Gets or sets the instance behavior
        /// </summary>
        public IStubBehavior InstanceBehavior
        {
            get
            {
                // A null field leaves the behavior to StubBehaviors.GetValueOrCurrent, so
                // assigning null reverts to whatever that returns.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                // Stored per instance. Other stubs keep their own setting.
                this.___instanceBehavior = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the instance observer
        /// </summary>
        public IStubObserver InstanceObserver
        {
            get
            {
                // When the field is null, StubObservers.GetValueOrCurrent supplies the observer,
                // so setting null returns to that result.
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
