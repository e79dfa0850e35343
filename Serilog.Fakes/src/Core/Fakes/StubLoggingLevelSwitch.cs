namespace Serilog.Core.Fakes
{
    using Serilog.Events;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    /// <summary>
    /// Stub type of Serilog.Core.LoggingLevelSwitch
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of LoggingLevelSwitch")]
    [StubClass(typeof(LoggingLevelSwitch))]
    public class StubLoggingLevelSwitch : LoggingLevelSwitch, IStub<LoggingLevelSwitch>, IPartialStub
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
        public StubLoggingLevelSwitch(LogEventLevel initialMinimumLevel) : 
                base(initialMinimumLevel)
        {
            // This runs after the base constructor, so the base constructor sees the stub fields
            // at their defaults: callBase false, behavior and observer null.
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
                // When no behavior was assigned, the field is null and the choice is left to
                // StubBehaviors.GetValueOrCurrent. Assigning null reverts to that choice.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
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
                // If the field is null, StubObservers.GetValueOrCurrent decides the observer.
                // Setting null returns to that result.
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
