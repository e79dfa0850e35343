/*
 * Test double for the LogEventPropertyValue base type, built with no arguments, whose Render and
 * ToString can be replaced by assigning delegates. Each overridden call first reports itself and
 * its arguments to the instance observer when one is present. It then dispatches to the matching
 * public delegate field. ToString can also reach the real base implementation through CallBase.
 * Render has no such path: without a delegate it always goes to the instance behavior.
 */
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog.Events;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.LogEventPropertyValue</summary>
    [StubClass(typeof (LogEventPropertyValue))]
    [DebuggerDisplay("Stub of LogEventPropertyValue")]
    [DebuggerNonUserCode]
    public class StubLogEventPropertyValue : LogEventPropertyValue, IStub<LogEventPropertyValue>, IStub,
        IStubObservable, IPartialStub
    {
        /// <summary>
        /// When assigned, this delegate receives the exact writer, format and provider passed to
        /// Render, so a test can write its own text into the writer.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<TextWriter, String, IFormatProvider>
            RenderTextWriterStringIFormatProvider;

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String> ToString01;
        /// <summary>
        /// Consulted only by ToString; Render ignores it.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;

        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubLogEventPropertyValue()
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
            // Returns the current default behavior when no behavior has been set on this instance.
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }

        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }

        /// <summary>Sets the stub of LogEventPropertyValue.Render(TextWriter output, String format, IFormatProvider formatProvider)</summary>
        public override void Render(TextWriter output, string format, IFormatProvider formatProvider)
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                var delegate_this =
                    new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<TextWriter, String, IFormatProvider>
                        (Render);
                // The observer is told about the call before any replacement runs, so it sees the
                // call even if the delegate throws.
                observer.Enter(typeof (LogEventPropertyValue), delegate_this, output, format, formatProvider);
            }
            var inst = RenderTextWriterStringIFormatProvider;
            if ((inst != null))
            {
                inst(output, format, formatProvider);
            }
            else
            {
                ((IStub) this).InstanceBehavior.VoidResult<StubLogEventPropertyValue>(this, "Render");
            }
        }

        /// <summary>Sets the stub of Object.ToString()</summary>
        public override string ToString()
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String>(ToString);
                observer.Enter(typeof (LogEventPropertyValue), delegate_this);
            }
            var inst = ToString01;
            if ((inst != null))
            {
                return inst();
            }
            // Example: with ToString01 null and CallBase true, this returns base.ToString(); with
            // ToString01 set, its result is returned whatever CallBase is.
            if (___callBase)
            {
                return base.ToString();
            }
            else
            {
                return
                    ((IStub) this).InstanceBehavior.Result<StubLogEventPropertyValue, String>(this, "ToString");
            }
        }
    }
}
