/*
 * Test double for the Serilog property-value visitor: it subclasses
 * LogEventPropertyValueVisitor<TState, TResult> and overrides its six visit methods so a test can
 * replace each one with a delegate. Every override follows the same path. It reports the call to
 * the instance observer when one is available, then invokes the matching public delegate field if
 * it is set, and otherwise falls back. Visit and VisitUnsupportedValue fall back to the base
 * implementation when CallBase is true. The four typed visit methods, and those two when CallBase
 * is false, ask InstanceBehavior for the result. The delegate fields, CallBase, InstanceBehavior
 * and InstanceObserver are per-instance state that a test sets before handing the stub to the code
 * under test.
 */
using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;

using Serilog.Events;

namespace Serilog.Data.Fakes
{
    /// <summary>Stub type for <see cref="Serilog.Data.LogEventPropertyValueVisitor{TState, TResult}" />.</summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(Serilog.Data.LogEventPropertyValueVisitor<,>))]
    [DebuggerDisplay("Stub of LogEventPropertyValueVisitor`2")]
    [DebuggerNonUserCode()]
    public class StubLogEventPropertyValueVisitor<TState, TResult> : Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<Serilog.Data.LogEventPropertyValueVisitor<TState, TResult>>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        
        /// <summary>StubLogEventPropertyValueVisitor's constructor</summary>
        public StubLogEventPropertyValueVisitor()
        {
            // InitializeStub has an empty body, so a new stub starts with every delegate field
            // null, CallBase false, and both the behavior and observer backing fields null.
            this.InitializeStub();
        }
        
        /// <summary>
        /// Backing field for CallBase. Only Visit and VisitUnsupportedValue read it, and only after
        /// finding their delegate field null.
        /// </summary>
        private bool ___callBase;
        
        /// <summary>Gets or sets a value that indicates if the base method should be called instead of the fallback behavior</summary>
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
        
        private void InitializeStub()
        {
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitDictionaryValue&lt;TState, TResult&gt;(TState state, DictionaryValue dictionary)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.DictionaryValue, TResult> VisitDictionaryValueT0DictionaryValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitScalarValue&lt;TState, TResult&gt;(TState state, ScalarValue scalar)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.ScalarValue, TResult> VisitScalarValueT0ScalarValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitSequenceValue&lt;TState, TResult&gt;(TState state, SequenceValue sequence)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.SequenceValue, TResult> VisitSequenceValueT0SequenceValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitStructureValue&lt;TState, TResult&gt;(TState state, StructureValue structure)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.StructureValue, TResult> VisitStructureValueT0StructureValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.Visit&lt;TState, TResult&gt;(TState state, LogEventPropertyValue value)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> VisitT0LogEventPropertyValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitUnsupportedValue&lt;TState, TResult&gt;(TState state, LogEventPropertyValue value)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> VisitUnsupportedValueT0LogEventPropertyValue;
        
        /// <summary>
        /// Stays null until a test assigns a behavior through the setter.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        
        /// <summary>Gets or sets the instance behavior.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            // Resolves the stored field through StubBehaviors.GetValueOrCurrent rather than
            // returning it raw, so the fallback paths still get a behavior from that call when the
            // field is unset.
            get
            {
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        
        /// <summary>
        /// Stays null until a test assigns an observer.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        
        /// <summary>Gets or sets the instance observer.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get
            {
                // Resolved the same way as InstanceBehavior. Each override still checks the result
                // for null before calling Enter.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.Visit&lt;TState, TResult&gt;(TState state, LogEventPropertyValue value)</summary>
        protected override TResult Visit(TState state, Serilog.Events.LogEventPropertyValue value)
        {
            // Read the observer once into a local so that the null check and the Enter call use
            // the same object.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver stubObserver = this.InstanceObserver;
            if ((stubObserver != null))
            {
                // The method group converts to a delegate pointing at this override, which tells
                // the observer which member was entered. The type passed with it is the visitor
                // base type, not the stub type, followed by the raw arguments.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> inValue = this.Visit;
                stubObserver.Enter(typeof(LogEventPropertyValueVisitor<TState, TResult>), inValue, state, value);
            }
            // Copy the field to a local before testing it, so the delegate that passed the null
            // check is the one invoked even if a test reassigns the field meanwhile. For example,
            // with TResult as int and the field set to (s, v) => 7, Visit returns 7, and neither
            // CallBase nor InstanceBehavior is consulted.
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> stubValue = this.VisitT0LogEventPropertyValue;
            if ((stubValue != null))
            {
                return stubValue(state, value);
            }
            // Reached only when no delegate is set. With CallBase true, the base class Visit runs
            // with the same state and value. The observer call above has already happened in
            // either case.
            if (this.___callBase)
            {
                return base.Visit(state, value);
            }
            else
            {
                // With neither a delegate nor CallBase, the instance behavior supplies the result,
                // given this stub and the method name. Whatever it returns, or any exception it
                // throws, becomes the outcome of Visit.
                return this.InstanceBehavior.Result<StubLogEventPropertyValueVisitor<TState, TResult>, TResult>(this, "Visit");
            }
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitDictionaryValue&lt;TState, TResult&gt;(TState state, DictionaryValue dictionary)</summary>
        protected override TResult VisitDictionaryValue(TState state, Serilog.Events.DictionaryValue dictionary)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver stubObserver = this.InstanceObserver;
            if ((stubObserver != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.DictionaryValue, TResult> inValue = this.VisitDictionaryValue;
                stubObserver.Enter(typeof(LogEventPropertyValueVisitor<TState, TResult>), inValue, state, dictionary);
            }
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.DictionaryValue, TResult> stubValue = this.VisitDictionaryValueT0DictionaryValue;
            if ((stubValue != null))
            {
                return stubValue(state, dictionary);
            }
            // Unlike Visit, this method has no CallBase branch. When the dictionary delegate is
            // null it goes straight to InstanceBehavior, so setting CallBase has no effect here.
            return this.InstanceBehavior.Result<StubLogEventPropertyValueVisitor<TState, TResult>, TResult>(this, "VisitDictionaryValue");
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitScalarValue&lt;TState, TResult&gt;(TState state, ScalarValue scalar)</summary>
        protected override TResult VisitScalarValue(TState state, Serilog.Events.ScalarValue scalar)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver stubObserver = this.InstanceObserver;
            if ((stubObserver != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.ScalarValue, TResult> inValue = this.VisitScalarValue;
                stubObserver.Enter(typeof(LogEventPropertyValueVisitor<TState, TResult>), inValue, state, scalar);
            }
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.ScalarValue, TResult> stubValue = this.VisitScalarValueT0ScalarValue;
            if ((stubValue != null))
            {
                return stubValue(state, scalar);
            }
            // Same fallback as the dictionary case. A test that needs a specific scalar result
            // must set VisitScalarValueT0ScalarValue, because CallBase is not consulted.
            return this.InstanceBehavior.Result<StubLogEventPropertyValueVisitor<TState, TResult>, TResult>(this, "VisitScalarValue");
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitSequenceValue&lt;TState, TResult&gt;(TState state, SequenceValue sequence)</summary>
        protected override TResult VisitSequenceValue(TState state, Serilog.Events.SequenceValue sequence)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver stubObserver = this.InstanceObserver;
            if ((stubObserver != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.SequenceValue, TResult> inValue = this.VisitSequenceValue;
                stubObserver.Enter(typeof(LogEventPropertyValueVisitor<TState, TResult>), inValue, state, sequence);
            }
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.SequenceValue, TResult> stubValue = this.VisitSequenceValueT0SequenceValue;
            if ((stubValue != null))
            {
                return stubValue(state, sequence);
            }
            // Sequence values follow the same order: observer, then delegate, then
            // InstanceBehavior with "VisitSequenceValue" as the method name.
            return this.InstanceBehavior.Result<StubLogEventPropertyValueVisitor<TState, TResult>, TResult>(this, "VisitSequenceValue");
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitStructureValue&lt;TState, TResult&gt;(TState state, StructureValue structure)</summary>
        protected override TResult VisitStructureValue(TState state, Serilog.Events.StructureValue structure)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver stubObserver = this.InstanceObserver;
            if ((stubObserver != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.StructureValue, TResult> inValue = this.VisitStructureValue;
                stubObserver.Enter(typeof(LogEventPropertyValueVisitor<TState, TResult>), inValue, state, structure);
            }
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.StructureValue, TResult> stubValue = this.VisitStructureValueT0StructureValue;
            if ((stubValue != null))
            {
                return stubValue(state, structure);
            }
            // Structure values also skip CallBase. The name string tells the behavior which method
            // is asking for a result.
            return this.InstanceBehavior.Result<StubLogEventPropertyValueVisitor<TState, TResult>, TResult>(this, "VisitStructureValue");
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueVisitor`2.VisitUnsupportedValue&lt;TState, TResult&gt;(TState state, LogEventPropertyValue value)</summary>
        protected override TResult VisitUnsupportedValue(TState state, Serilog.Events.LogEventPropertyValue value)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver stubObserver = this.InstanceObserver;
            if ((stubObserver != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> inValue = this.VisitUnsupportedValue;
                stubObserver.Enter(typeof(LogEventPropertyValueVisitor<TState, TResult>), inValue, state, value);
            }
            // Same delegate-first order as Visit: the field is copied to a local, checked for
            // null, and invoked with the original state and value.
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, TResult> stubValue = this.VisitUnsupportedValueT0LogEventPropertyValue;
            if ((stubValue != null))
            {
                return stubValue(state, value);
            }
            // This method and Visit are the only two overrides with a CallBase branch. When it is
            // true, the state and value pass unchanged to base.VisitUnsupportedValue.
            if (this.___callBase)
            {
                return base.VisitUnsupportedValue(state, value);
            }
            else
            {
                // The last resort, matching Visit: the instance behavior produces the TResult for
                // "VisitUnsupportedValue".
                return this.InstanceBehavior.Result<StubLogEventPropertyValueVisitor<TState, TResult>, TResult>(this, "VisitUnsupportedValue");
            }
        }
    }
}
