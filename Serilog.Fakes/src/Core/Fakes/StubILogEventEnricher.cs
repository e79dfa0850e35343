/*
 * Implements ILogEventEnricher for tests so that a delegate stored in a public field can replace
 * Enrich. A call reports itself to the attached observer, if there is one, then runs the delegate
 * if one is set. Otherwise it hands the call to the stub's instance behavior as a void result
 * keyed by the method's full name.
 */
using Serilog.Core;
using Serilog.Events;
using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes.Stubs;

namespace Serilog.Core.Fakes {
    /// <summary>Stub type of Serilog.Core.ILogEventEnricher</summary>
    [DebuggerDisplay("Stub of ILogEventEnricher")]
    [DebuggerNonUserCode]
    [StubClass(typeof(ILogEventEnricher))]
    public class StubILogEventEnricher : StubBase<ILogEventEnricher>, ILogEventEnricher {
        /// <summary>Sets the stub of ILogEventEnricher.Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, ILogEventPropertyFactory> EnrichLogEventILogEventPropertyFactory;

        /// <summary>Initializes a new instance</summary>
        public StubILogEventEnricher() {
        }

        void ILogEventEnricher.Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory) {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The observer receives a delegate to this same method, which identifies the
                // member entered, along with both arguments.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, ILogEventPropertyFactory> call = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, ILogEventPropertyFactory>(((ILogEventEnricher)this).Enrich);
                observer.Enter(typeof(ILogEventEnricher), (Delegate)call, (object)logEvent, (object)propertyFactory);
            }
            
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<LogEvent, ILogEventPropertyFactory> expected = EnrichLogEventILogEventPropertyFactory;
            if (expected != null) {
                expected(logEvent, propertyFactory);
                // Returning here keeps a call that a delegate has handled from also reaching the
                // instance behavior.
                return;
            }
            var behavior = ((IStub)this).InstanceBehavior;
            behavior.VoidResult<StubILogEventEnricher>(this, "Serilog.Core.ILogEventEnricher.Enrich");
        }
    }
}
