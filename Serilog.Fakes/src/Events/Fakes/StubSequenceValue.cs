/*
 * Test double for SequenceValue that lets a test replace ToString on one instance, while the
 * element list passed to the constructor reaches the real SequenceValue. ToString reports itself
 * to the instance observer when one exists. It then returns the ToString01 delegate's result if
 * one is assigned, the base SequenceValue text if CallBase is true, or the instance behavior's
 * result otherwise.
 */
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.SequenceValue</summary>
    [StubClass(typeof (SequenceValue))]
    [DebuggerDisplay("Stub of SequenceValue")]
    [DebuggerNonUserCode]
    public class StubSequenceValue : SequenceValue, IStub<SequenceValue>, IStub, IStubObservable,
        IPartialStub
    {
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<TextWriter, String, IFormatProvider>
            RenderTextWriterStringIFormatProvider;

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String> ToString01;
        /// <summary>
        /// Still false after construction because InitializeStub sets nothing, so the instance
        /// behavior answers ToString until a test opts in.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubSequenceValue(IEnumerable<LogEventPropertyValue> elements)
            : base(elements)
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
            // Falls back to the current default behavior when none has been set on this stub.
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }

        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }

        /// <summary>Sets the stub of Object.ToString()</summary>
        public override string ToString()
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                // The delegate points at this same ToString override, which the observer can use
                // to identify the member entered.
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String>(ToString);
                observer.Enter(typeof (LogEventPropertyValue), delegate_this);
            }
            var inst = ToString01;
            if ((inst != null))
            {
                return inst();
            }
            // Checked only after ToString01, so an assigned delegate wins over CallBase.
            if (___callBase)
            {
                return base.ToString();
            }
            else
            {
                return
                    ((IStub) this).InstanceBehavior.Result<StubSequenceValue, String>(this, "ToString");
            }
        }
    }
}
