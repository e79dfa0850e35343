/*
 * Stands in for ILogEventPropertyValueFactory in tests. A test assigns
 * CreatePropertyValueObjectBoolean to choose the LogEventPropertyValue returned for an object and
 * destructureObjects flag. A CreatePropertyValue call goes first to the instance observer, when
 * one is present. It then goes either to that delegate or, when it is null, to the instance
 * behavior.
 */
namespace Serilog.Core.Fakes
{
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>
    /// Stub type of Serilog.Core.ILogEventPropertyValueFactory
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ILogEventPropertyValueFactory")]
    [StubClass(typeof(ILogEventPropertyValueFactory))]
    public class StubILogEventPropertyValueFactory : StubBase<ILogEventPropertyValueFactory>, ILogEventPropertyValueFactory
    {
        /// <summary>
        /// Sets the stub of ILogEventPropertyValueFactory.CreatePropertyValue(Object value, Boolean destructureObjects)
        /// </summary>
        public FakesDelegates.Func<object, bool, LogEventPropertyValue> CreatePropertyValueObjectBoolean;
        
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubILogEventPropertyValueFactory() : base()
        {
        }

        /// <summary>
        /// Sets the stub of ILogEventPropertyValueFactory.CreatePropertyValue(Object value, Boolean destructureObjects)
        /// </summary>
        LogEventPropertyValue ILogEventPropertyValueFactory.CreatePropertyValue(object value, bool destructureObjects)
        {
            IStubObserver observer = this.InstanceObserver;
            if (observer != null)
            {
                // The interface cast is required to bind to the explicitly implemented
                // CreatePropertyValue, giving the observer a delegate that identifies this call.
                var message = new FakesDelegates.Func<object, bool, LogEventPropertyValue>(((ILogEventPropertyValueFactory)(this)).CreatePropertyValue);
                // Both the value and the destructureObjects flag are reported before any result is
                // produced, so recording happens whether or not a delegate is set.
                observer.Enter(typeof(ILogEventPropertyValueFactory), message, value, destructureObjects);
            }

            // A single read of the field into a local stops a concurrent reassignment from
            // slipping between the null check and the call.
            FakesDelegates.Func<object, bool, LogEventPropertyValue> func = this.CreatePropertyValueObjectBoolean;
            if (func != null)
            {
                return func(value, destructureObjects);
            }
            else
            {
                // The behavior supplies the return value when the test left the delegate null,
                // with the fully qualified interface method name identifying which member asked.
                return this.InstanceBehavior.Result<StubILogEventPropertyValueFactory, LogEventPropertyValue>(this, "Serilog.Core.ILogEventPropertyValueFactory.CreatePropertyValue");
            }
        }
    }
}
