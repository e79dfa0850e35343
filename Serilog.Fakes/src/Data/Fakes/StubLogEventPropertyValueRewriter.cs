using System;
using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;

using Serilog.Events;

namespace Serilog.Data.Fakes
{
    /// <summary>Stub type for <see cref="Serilog.Data.LogEventPropertyValueRewriter{TState}" />.</summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(Serilog.Data.LogEventPropertyValueRewriter<>))]
    [DebuggerDisplay("Stub of LogEventPropertyValueRewriter`1")]
    [DebuggerNonUserCode()]
    public class StubLogEventPropertyValueRewriter<TState> : Serilog.Data.LogEventPropertyValueRewriter<TState>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<Serilog.Data.LogEventPropertyValueRewriter<TState>>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        
        /// <summary>StubLogEventPropertyValueRewriter's constructor</summary>
        public StubLogEventPropertyValueRewriter()
        {
            // InitializeStub has an empty body, so a new stub starts with no delegates, CallBase
            // false and no instance behavior or observer of its own.
            this.InitializeStub();
        }
        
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
        
        /// <summary>
        /// Left empty; delegates are attached after construction by assigning the public fields.
        /// </summary>
        private void InitializeStub()
        {
        }
        
        /// <summary>Sets the stub of LogEventPropertyValueRewriter`1.VisitDictionaryValue&lt;TState&gt;(TState state, DictionaryValue dictionary)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.DictionaryValue, Serilog.Events.LogEventPropertyValue> VisitDictionaryValueT0DictionaryValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueRewriter`1.VisitScalarValue&lt;TState&gt;(TState state, ScalarValue scalar)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue> VisitScalarValueT0ScalarValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueRewriter`1.VisitSequenceValue&lt;TState&gt;(TState state, SequenceValue sequence)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.SequenceValue, Serilog.Events.LogEventPropertyValue> VisitSequenceValueT0SequenceValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueRewriter`1.VisitStructureValue&lt;TState&gt;(TState state, StructureValue structure)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.StructureValue, Serilog.Events.LogEventPropertyValue> VisitStructureValueT0StructureValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueRewriter`1.Visit&lt;TState&gt;(TState state, LogEventPropertyValue value)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, Serilog.Events.LogEventPropertyValue> VisitT0LogEventPropertyValue;
        
        /// <summary>Sets the stub of LogEventPropertyValueRewriter`1.VisitUnsupportedValue&lt;TState&gt;(TState state, LogEventPropertyValue value)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<TState, Serilog.Events.LogEventPropertyValue, Serilog.Events.LogEventPropertyValue> VisitUnsupportedValueT0LogEventPropertyValue;
        
        /// <summary>
        /// Stays null until a test assigns one; null means the getter falls back to the current
        /// behavior.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        
        /// <summary>Gets or sets the instance behavior.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            get
            {
                // Because null maps to the current behavior, assigning null restores the shared
                // default rather than leaving the stub with no behavior.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        
        /// <summary>
        /// Null until assigned, in which case the getter falls back to the current observer.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        
        /// <summary>Gets or sets the instance observer.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get
            {
                // The result can still be null when no observer is set here or as current, so
                // callers need a null check before use.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
