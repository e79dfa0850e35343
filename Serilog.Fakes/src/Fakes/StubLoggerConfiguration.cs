/*
 * Provides a stub subclass of LoggerConfiguration for Microsoft Fakes tests, holding a CallBase
 * flag and per-instance behavior and observer slots. The constructor runs InitializeStub, whose
 * body is empty, so a new stub starts with CallBase false and both slots null. The getters pass
 * the stored slot through the library's StubBehaviors and StubObservers helpers rather than
 * returning it directly.
 */
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Serilog;
using Serilog.Events;
using Serilog.Configuration;
using Serilog.Core;


namespace Serilog.Fakes
{
    /// <summary>Stub type of Serilog.LoggerConfiguration </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Diagnostics.DebuggerDisplayAttribute("Stub of LoggerConfiguration")]
    [StubClass(typeof(LoggerConfiguration))]
    public class StubLoggerConfiguration : LoggerConfiguration, IStub<LoggerConfiguration>, IStub, IStubObservable, IPartialStub
    {
        #region Constructors
        /// <summary>Initializes the stub instance.</summary>
        public StubLoggerConfiguration()
        {
            this.InitializeStub();
        }
        #endregion

        #region Fields
        /// <summary>
        /// Backing field for CallBase; it is false until a test sets it.
        /// </summary>
        private bool ___callBase;

        /// <summary>Gets or sets a value indicating whether the base class should be called for virtual/interface members.</summary>
        public bool CallBase
        {
            get { return ___callBase; }
            set { this.___callBase = value; }
        }
        #endregion

        #region Methods
        private void InitializeStub()
        {
        }
        #endregion

        #region IStub

        global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;

        /// <summary>Gets or sets the instance behavior.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            // The getter may not return the value last set, because the field goes through
            // GetValueOrCurrent first, which also covers a never-set null field.
            get { return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior); }
            set { ___instanceBehavior = value; }
        }
        
        global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;

        /// <summary>Gets or sets the instance observer.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            // The observer is read the same way, through StubObservers.GetValueOrCurrent, so
            // setting null leaves the choice to that helper.
            get { return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver); }
            set { ___instanceObserver = value; }
        }
        #endregion
    }
}
