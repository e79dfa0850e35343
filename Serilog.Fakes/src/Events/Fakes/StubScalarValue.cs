/*
 * Test double for ScalarValue whose Equals, GetHashCode and ToString can each be replaced by a
 * delegate on a single instance. The wrapped value goes to the ScalarValue constructor, so base
 * calls operate on real data. The three overrides follow the same sequence. Each reports to the
 * instance observer if one is present, then runs the assigned delegate. Failing that, it calls the
 * base member when CallBase is true, and otherwise takes the instance behavior's result.
 * Hash-based collections call both Equals and GetHashCode, so a test that replaces one usually
 * needs a consistent replacement for the other.
 */
using System.IO;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Diagnostics;

namespace Serilog.Events.Fakes
{
    /// <summary>Stub type for Serilog.Events.ScalarValue</summary>
    [StubClass(typeof (ScalarValue))]
    [DebuggerDisplay("Stub of ScalarValue")]
    [DebuggerNonUserCode]
    public class StubScalarValue : ScalarValue, IStub<ScalarValue>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>
        /// Receives the compared object unchanged, and its return value is returned from Equals as
        /// is.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> EqualsObject;
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> GetHashCode01;

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<TextWriter, String, IFormatProvider>
            RenderTextWriterStringIFormatProvider;

        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String> ToString01;
        /// <summary>
        /// Shared by Equals, GetHashCode and ToString: this one switch turns on the base
        /// implementation for every member that has no delegate.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;

        /// <summary>Initializes a new instance</summary>
        public StubScalarValue(object value)
            : base(value)
        {
            InitializeStub();
        }

        /// <summary>Gets or sets a value that indicates if the base method should be called instead of the fallback behavior</summary>
        public bool CallBase
        {
            get { return ___callBase; }
            set { ___callBase = value; }
        }

        /// <summary>Sets the stub of Object.Equals(Object obj)</summary>
        public override bool Equals(object obj)
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool>(Equals);
                // Passes obj along, so the observer records the argument as well as the member.
                observer.Enter(typeof (ScalarValue), delegate_this, obj);
            }
            var inst = EqualsObject;
            if ((inst != null))
            {
                return inst(obj);
            }
            // Example: with EqualsObject null and CallBase true, stub.Equals(x) returns
            // ScalarValue.Equals(x).
            if (___callBase)
            {
                return base.Equals(obj);
            }
            else
            {
                return
                    ((IStub) this).InstanceBehavior.Result<StubScalarValue, bool>(this, "Equals");
            }
        }

        /// <summary>Sets the stub of Object.GetHashCode()</summary>
        public override int GetHashCode()
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int>(GetHashCode);
                observer.Enter(typeof (ScalarValue), delegate_this);
            }
            var inst = GetHashCode01;
            if ((inst != null))
            {
                return inst();
            }
            if (___callBase)
            {
                return base.GetHashCode();
            }
            else
            {
                // Without a delegate or CallBase, the hash code comes from the instance behavior
                // rather than from the wrapped value.
                return
                    ((IStub) this).InstanceBehavior.Result<StubScalarValue, int>(this, "GetHashCode");
            }
        }

        private void InitializeStub()
        {
        }

        /// <summary>Gets or sets the instance behavior.</summary>
        public IStubBehavior InstanceBehavior
        {
            get { return StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }

        /// <summary>Gets or sets the instance observer.</summary>
        public IStubObserver InstanceObserver
        {
            // Falls back to the current default observer when none has been assigned to this
            // instance.
            get { return StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }

        /// <summary>Sets the stub of Object.ToString()</summary>
        public override string ToString()
        {
            var observer = ((IStubObservable) this).InstanceObserver;
            if ((observer != null))
            {
                var delegate_this = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<String>(ToString);
                // ToString reports under typeof(LogEventPropertyValue), while Equals and
                // GetHashCode report under typeof(ScalarValue).
                observer.Enter(typeof (LogEventPropertyValue), delegate_this);
            }
            var inst = ToString01;
            if ((inst != null))
            {
                return inst();
            }
            if (___callBase)
            {
                return base.ToString();
            }
            else
            {
                return
                    ((IStub) this).InstanceBehavior.Result<StubScalarValue, String>(this, "ToString");
            }
        }
    }
}
