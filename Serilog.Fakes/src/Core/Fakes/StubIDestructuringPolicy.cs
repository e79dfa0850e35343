/*
 * Implements IDestructuringPolicy for tests so that a delegate stored in a public field can
 * replace TryDestructure. Each call first reports itself to the attached observer, if there is
 * one. It then runs the delegate when one is set. Otherwise it asks the stub's instance behavior
 * for both the out value and the boolean result.
 */
using Serilog.Core;
using Serilog.Events;
using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes.Stubs;

namespace Serilog.Core.Fakes {
    /// <summary>Stub type of Serilog.Core.IDestructuringPolicy</summary>
    [DebuggerDisplay("Stub of IDestructuringPolicy")]
    [DebuggerNonUserCode]
    [StubClass(typeof(IDestructuringPolicy))]
    public class StubIDestructuringPolicy : StubBase<IDestructuringPolicy>, IDestructuringPolicy {
        /// <summary>Sets the stub of IDestructuringPolicy.TryDestructure(Object value, ILogEventPropertyValueFactory propertyValueFactory, LogEventPropertyValue&amp; result)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<object, ILogEventPropertyValueFactory, LogEventPropertyValue, bool> TryDestructureObjectILogEventPropertyValueFactoryLogEventPropertyValueOut;

        /// <summary>Initializes a new instance</summary>
        public StubIDestructuringPolicy() {
        }

        bool IDestructuringPolicy.TryDestructure(object value, ILogEventPropertyValueFactory propertyValueFactory, out LogEventPropertyValue result) {
            IStubObserver observer = ((IStubObservable)this).InstanceObserver;
            if (observer != null) {
                // The delegate points back at this same interface method, which tells the observer
                // which member was entered; the out parameter is passed as null because result has
                // no value yet.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<object, ILogEventPropertyValueFactory, LogEventPropertyValue, bool> call = new Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<object, ILogEventPropertyValueFactory, LogEventPropertyValue, bool>(((IDestructuringPolicy)this).TryDestructure);
                observer.Enter(typeof(IDestructuringPolicy), (Delegate)call, value, (object)propertyValueFactory, (object)null);
            }
            
            // Copying the field to a local means a reassignment on another thread cannot null it
            // between the check and the call.
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<object, ILogEventPropertyValueFactory, LogEventPropertyValue, bool> expected = TryDestructureObjectILogEventPropertyValueFactoryLogEventPropertyValueOut;
            if (expected != null)
                return expected(value, propertyValueFactory, out result);
            var behavior = ((IStub)this).InstanceBehavior;
            // Without a delegate, the out value is looked up under the method's full name plus
            // ".result" and the return value under the bare name, so result is assigned on this
            // path too.
            behavior.ValueAtReturn<StubIDestructuringPolicy, LogEventPropertyValue>(this, "Serilog.Core.IDestructuringPolicy.TryDestructure.result", out result);
            return behavior.Result<StubIDestructuringPolicy, bool>(this, "Serilog.Core.IDestructuringPolicy.TryDestructure");
        }
    }
}
