/*
 * Stands in for ILogEventFilter in tests. A test assigns IsEnabledLogEvent to decide which log
 * events pass. IsEnabled first reports the call to the instance observer, if there is one. It then
 * runs that delegate or, when the delegate is unset, asks the instance behavior for the bool
 * result.
 */
namespace Serilog.Core.Fakes
{
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>
    /// Stub type of Serilog.Core.ILogEventFilter
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ILogEventFilter")]
    [StubClass(typeof(ILogEventFilter))]
    public class StubILogEventFilter : StubBase<ILogEventFilter>, ILogEventFilter
    {
        /// <summary>
        /// Sets the stub of ILogEventFilter.IsEnabled(LogEvent logEvent)
        /// </summary>
        public FakesDelegates.Func<LogEvent, bool> IsEnabledLogEvent;
        
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubILogEventFilter()
        {
        }

        /// <summary>
        /// Sets the stub of ILogEventFilter.IsEnabled(LogEvent logEvent)
        /// </summary>
        bool ILogEventFilter.IsEnabled(LogEvent logEvent)
        {
            IStubObserver observer = this.InstanceObserver;
            if (observer != null)
            {
                // The cast is needed because IsEnabled is implemented explicitly and can only be
                // reached through the interface, so the observer gets a delegate to this very
                // method.
                var message = new FakesDelegates.Func<LogEvent, bool>(((ILogEventFilter)(this)).IsEnabled);
                observer.Enter(typeof(ILogEventFilter), message, logEvent);
            }

            // Reading the field once into a local means the null check and the call below use the
            // same delegate, even if the field is reassigned in between.
            FakesDelegates.Func<LogEvent, bool> func = this.IsEnabledLogEvent;
            if (func != null)
            {
                return func.Invoke(logEvent);
            }
            else
            {
                return this.InstanceBehavior.Result<StubILogEventFilter, bool>(this, "Serilog.Core.ILogEventFilter.IsEnabled");
            }
        }
    }
}
