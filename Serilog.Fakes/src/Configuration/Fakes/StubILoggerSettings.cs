/*
 * Provides a test stub for ILoggerSettings whose Configure call can be redirected by assigning a
 * delegate to the public ConfigureLoggerConfiguration field. The explicit interface implementation
 * first reports the call to any attached instance observer. It then runs the assigned delegate if
 * one is set. Otherwise it hands the call to the stub's InstanceBehavior, which decides what the
 * void call does.
 */
using System;

namespace Serilog.Configuration.Fakes
{
    /// <summary>
    /// Stub type of Serilog.Configuration.ILoggerSettings
    /// </summary>
    [global::System.Diagnostics.DebuggerDisplayAttribute("Stub of ILoggerSettings")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Serilog.Configuration.ILoggerSettings))]
    public class StubILoggerSettings : global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBase<global::Serilog.Configuration.ILoggerSettings>, global::Serilog.Configuration.ILoggerSettings
    {
        /// <summary>
        /// Sets the stub of ILoggerSettings.Configure(LoggerConfiguration loggerConfiguration)
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration> ConfigureLoggerConfiguration;
    
        /// <summary>
        /// Initializes a new instance of the stub type
        /// </summary>
        public StubILoggerSettings()
        {
        }
    
        /// <summary>
        /// Sets the stub of ILoggerSettings.Configure(LoggerConfiguration loggerConfiguration)
        /// </summary>
        void global::Serilog.Configuration.ILoggerSettings.Configure(global::Serilog.LoggerConfiguration loggerConfiguration)
        {
            // The observer is read once into a local, so the null check and the Enter call use the
            // same value.
            var instanceObserver = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((instanceObserver != null))
            {
                // Enter receives the interface type, a delegate bound to this Configure method and
                // the argument, so the observer can record which member was called and with what.
                instanceObserver.Enter(typeof(global::Serilog.Configuration.ILoggerSettings), ((System.Delegate)(new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.LoggerConfiguration>(((global::Serilog.Configuration.ILoggerSettings)this).Configure))), loggerConfiguration);
            }
            // Copying the field to a local means a reassignment to null between the check and the
            // call cannot lead to invoking a null delegate.
            var ConfigureLoggerConfiguration = this.ConfigureLoggerConfiguration;
            if ((ConfigureLoggerConfiguration != null))
            {
                ConfigureLoggerConfiguration(loggerConfiguration);
                // When a delegate is assigned, InstanceBehavior is never consulted for this call.
                return;
            }
            else
            {
                ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.VoidResult<StubILoggerSettings>(this, "Serilog.Configuration.ILoggerSettings.Configure");
            }
        }
    }
}
