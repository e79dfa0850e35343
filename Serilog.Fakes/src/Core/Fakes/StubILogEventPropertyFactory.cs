/*
 * Stands in for ILogEventPropertyFactory in tests. A test assigns
 * CreatePropertyStringObjectBoolean to control which LogEventProperty comes back for a name, value
 * and destructureObjects flag. Each CreateProperty call is first shown to the instance observer,
 * if set. It is then answered by that delegate or, when none is assigned, by the instance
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
    /// Stub type of Serilog.Core.ILogEventPropertyFactory
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of ILogEventPropertyFactory")]
    [StubClass(typeof(ILogEventPropertyFactory))]
    public class StubILogEventPropertyFactory : StubBase<ILogEventPropertyFactory>, ILogEventPropertyFactory
    {
        /// <summary>
        /// Sets the stub of ILogEventPropertyFactory.CreateProperty(String name, Object value, Boolean destructureObjects)
        /// </summary>
		public FakesDelegates.Func<string, object, bool, LogEventProperty> CreatePropertyStringObjectBoolean;
        
        /// <summary>
        /// Initializes a new instance
        /// </summary>
        public StubILogEventPropertyFactory()
        {
        }

        /// <summary>
        /// Sets the stub of ILogEventPropertyFactory.CreateProperty(String name, Object value, Boolean destructureObjects)
        /// </summary>
        LogEventProperty ILogEventPropertyFactory.CreateProperty(string name, object value, bool destructureObjects)
        {
            IStubObserver observer = this.InstanceObserver;
            if (observer != null)
            {
                // CreateProperty is an explicit interface implementation, so the method group is
                // taken through an interface cast to hand the observer a delegate for this method.
                var message = new FakesDelegates.Func<string, object, bool, LogEventProperty>(((ILogEventPropertyFactory)(this)).CreateProperty);
                // All three arguments are passed in declaration order, so the observer records the
                // call even when no delegate has been assigned.
                observer.Enter(typeof(ILogEventPropertyFactory), message, name, value, destructureObjects);
            }

            // Copying the field to a local keeps the null check and the invocation on the same
            // delegate if another thread clears or replaces it.
            FakesDelegates.Func<string, object, bool, LogEventProperty> func = this.CreatePropertyStringObjectBoolean;
            if (func != null)
            {
                return func(name, value, destructureObjects);
            }
            else
            {
                // With no delegate assigned, the instance behavior decides the returned property,
                // keyed by the interface method's full name.
                return this.InstanceBehavior.Result<StubILogEventPropertyFactory, LogEventProperty>(this, "Serilog.Core.ILogEventPropertyFactory.CreateProperty");
            }
        }
    }
}
