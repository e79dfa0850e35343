/*
 * Subclasses RawFormatter, so a test can pass it wherever a real formatter is expected. It stores
 * a behavior, an observer and a CallBase flag for each instance. The behavior and observer getters
 * fall back to the current defaults when no value has been set. The constructor calls
 * InitializeStub, which has no steps.
 */
#pragma warning disable 1591

namespace Serilog.Formatting.Raw.Fakes
{
    using System.Diagnostics;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;

    [StubClass(typeof(global::Serilog.Formatting.Raw.RawFormatter))]
    [DebuggerDisplay("Stub of RawFormatter")]
    [DebuggerNonUserCode]
    public class StubRawFormatter : global::Serilog.Formatting.Raw.RawFormatter, IStub<global::Serilog.Formatting.Raw.RawFormatter>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>
        /// Only stored and returned through CallBase; nothing in this class reads it otherwise.
        /// </summary>
        private bool ___callBase;

        private IStubBehavior ___instanceBehavior;

        private IStubObserver ___instanceObserver;

        public StubRawFormatter()
        {
            this.InitializeStub();
        }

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

        void InitializeStub()
        {
        }

        public IStubBehavior InstanceBehavior
        {
            get
            {
                // While the field is unset, the getter returns the current default behavior rather
                // than null.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior=value;
            }
        }

        public IStubObserver InstanceObserver
        {
            get
            {
                // The observer works the same way: with no assigned value, the current default
                // observer is returned.
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver=value;
            }
        }
    }
}
#pragma warning restore 1591
