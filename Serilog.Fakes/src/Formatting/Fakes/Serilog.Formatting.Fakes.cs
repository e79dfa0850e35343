/*
 * Provides StubITextFormatter, a test double for ITextFormatter. A test sets the public delegate
 * field to decide what Format does. When the field is null, the stub's instance behavior decides
 * what happens. An instance observer, when there is one, is told about every call first.
 */
#pragma warning disable 1591

namespace Serilog.Formatting.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    
    /// <summary>Stub type of Serilog.Formatting.ITextFormatter </summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(ITextFormatter))]
    [DebuggerDisplay("Stub of ITextFormatter")]
    [DebuggerNonUserCode]
    public class StubITextFormatter : Microsoft.QualityTools.Testing.Fakes.Stubs.StubBase<ITextFormatter>, ITextFormatter
    {
        /// <summary>Sets the stub of ITextFormatter.Format(LogEvent logEvent, TextWriter output)</summary>
        public FakesDelegates.Action<LogEvent, TextWriter> FormatLogEventTextWriter;
        
        /// <summary>Sets the stub of ITextFormatter.Format(LogEvent logEvent, TextWriter output)</summary>
        void ITextFormatter.Format(LogEvent logEvent, TextWriter output)
        {
            // The observer is read before the delegate is checked, so it records calls whether or
            // not a delegate handles them.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                // A delegate to this same method tells the observer which member was entered.
                FakesDelegates.Action<LogEvent, System.IO.TextWriter> call = ((ITextFormatter)this).Format;
                observer.Enter(typeof(ITextFormatter), call, logEvent, output);
            }
            // The field is copied to a local so the null check and the call use the same delegate,
            // even if the field changes in between.
            FakesDelegates.Action<LogEvent, TextWriter> fh11 = this.FormatLogEventTextWriter;
            if (fh11 != null)
            {
                fh11(logEvent, output);
                // The return skips the fallback; with no delegate set, InstanceBehavior alone
                // decides the outcome, since an interface has no base code to call.
                return;
            }
            ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubITextFormatter>(this, "Serilog.Formatting.ITextFormatter.Format");
        }
    }
}
