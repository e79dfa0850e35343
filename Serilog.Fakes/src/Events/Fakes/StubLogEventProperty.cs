using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.LogEventProperty</summary>
    [StubClass(typeof (LogEventProperty))]
    [DebuggerDisplay("Stub of LogEventProperty")]
    [DebuggerNonUserCode]
    public class StubLogEventProperty : LogEventProperty, IStub<LogEventProperty>, IStub, IStubObservable,
        IPartialStub
    {
        /// <summary>
        /// No LogEventProperty members are overridden here, so these fields only back the IStub
        /// properties below.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubLogEventProperty(String name, LogEventPropertyValue value)
            : base(name, value)
        {
            InitializeStub();
        }

        /// <summary>Gets or sets a value that indicates if the base method should be called instead of the fallback behavior</summary>
        public bool CallBase
        {
            get { return ___callBase; }
            set { ___callBase = value; }
        }

        private void InitializeStub()
        {
        }

        /// <summary>Gets or sets the instance behavior.</summary>
        public IStubBehavior InstanceBehavior
        {
            // An unset field defers to the current default behavior rather than reading as null.
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }

        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            // An unset field defers to the current observer; null means calls go unobserved.
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }
    }
}
