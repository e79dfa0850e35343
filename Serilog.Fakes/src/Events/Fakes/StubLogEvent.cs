using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog;
using Serilog.Events;
using Serilog.Parsing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.LogEvent</summary>
    [StubClass(typeof (LogEvent))]
    [DebuggerDisplay("Stub of LogEvent")]
    [DebuggerNonUserCode]
    public class StubLogEvent : LogEvent, IStub<LogEvent>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>
        /// This class overrides no LogEvent members, so nothing in it reads these three fields;
        /// they only back the IStub properties.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubLogEvent(DateTimeOffset timestamp, LogEventLevel level, Exception exception,
            MessageTemplate messageTemplate, IEnumerable<LogEventProperty> properties)
            : base(timestamp, level, exception, messageTemplate, properties)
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
            // An unset field defers to the current default behavior instead of being read as null.
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }

        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            // An unset field defers to the current observer; null means no observer is notified.
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }
    }
}
