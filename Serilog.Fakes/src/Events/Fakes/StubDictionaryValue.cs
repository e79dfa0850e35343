/*
 * Test double for a DictionaryValue that lets a test replace ToString on one instance. A call to
 * ToString first reports itself to the instance observer, if there is one. It then runs the
 * ToString01 delegate when one is assigned, otherwise the real DictionaryValue.ToString when
 * CallBase is true, and otherwise asks the instance behavior for a result. The constructor passes
 * its elements straight to the base class, so base rendering works on real data when CallBase is
 * on.
 */
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.DictionaryValue</summary>
    [StubClass(typeof (DictionaryValue))]
    [DebuggerDisplay("Stub of DictionaryValue")]
    [DebuggerNonUserCode]
    public class StubDictionaryValue : DictionaryValue, IStub<DictionaryValue>, IStub, IStubObservable,
        IPartialStub
    {
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<TextWriter, String, IFormatProvider>
            RenderTextWriterStringIFormatProvider;

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String> ToString01;
        /// <summary>
        /// False by default, so a stub nobody has configured uses the instance behavior rather than
        /// the real implementation.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubDictionaryValue(IEnumerable<KeyValuePair<ScalarValue, LogEventPropertyValue>> elements)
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
            // Falls back to the current default stub behavior when no behavior has been assigned
            // to this instance.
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
                // The observer receives a delegate to this same method, which lets it record which
                // member was entered.
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String>(ToString);
                observer.Enter(typeof (LogEventPropertyValue), delegate_this);
            }
            var inst = ToString01;
            if ((inst != null))
            {
                return inst();
            }
            // Reached only when ToString01 is null; an assigned delegate wins even if CallBase is
            // true.
            if (___callBase)
            {
                return base.ToString();
            }
            else
            {
                return
                    ((IStub) this).InstanceBehavior.Result<StubDictionaryValue, String>(this, "ToString");
            }
        }
    }
}
