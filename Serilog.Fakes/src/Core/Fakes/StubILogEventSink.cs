/*
 * Stands in for ILogEventSink in tests. A test assigns EmitLogEvent to capture or inspect each
 * emitted event. Emit reports the call to the instance observer if present. It then runs that
 * delegate, or hands the call to the instance behavior when none is set.
 */
namespace Serilog.Core.Fakes
{
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>
    /// Stub type of Serilog.Core.ILogEventSink
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ILogEventSink")]
    [StubClass(typeof(ILogEventSink))]
    public class StubILogEventSink : StubBase<ILogEventSink>, ILogEventSink
    {
        /// <summary>
        /// Sets the stub of ILogEventSink.Emit(LogEvent logEvent)
        /// </summary>
        public FakesDelegates.Action<LogEvent> EmitLogEvent;
        
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubILogEventSink() : base()
        {
        }
        
        /// <summary>
        /// Sets the stub of ILogEventSink.Emit(LogEvent logEvent)
        /// </summary>
        void ILogEventSink.Emit(LogEvent logEvent)
        {
            IStubObserver observer = this.InstanceObserver;
            if ((observer != null))
            {
                var message = new FakesDelegates.Action<LogEvent>(((ILogEventSink)(this)).Emit);
                observer.Enter(typeof(ILogEventSink), message, logEvent);
            }
            FakesDelegates.Action<LogEvent> func = this.EmitLogEvent;
            if ((func != null))
            {
                func(logEvent);
                // Returning here keeps the instance behavior from also running once the assigned
                // delegate has handled the event.
                return;
            }
            // Because Emit returns nothing, the behavior is asked for a void result, which is
            // reached only when EmitLogEvent is null.
            this.InstanceBehavior.VoidResult<StubILogEventSink>(this, "Serilog.Core.ILogEventSink.Emit");
        }
    }
}
