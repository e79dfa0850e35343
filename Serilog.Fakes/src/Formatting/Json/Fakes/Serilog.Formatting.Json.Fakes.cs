#pragma warning disable 1591

namespace Serilog.Formatting.Json.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    
    /// <summary>Stub type of Serilog.Formatting.Json.JsonValueFormatter </summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(JsonValueFormatter))]
    [DebuggerDisplay("Stub of JsonValueFormatter")]
    [DebuggerNonUserCode]
    public class StubJsonValueFormatter : JsonValueFormatter, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<JsonValueFormatter>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>Initializes a new instance of the stub of JsonValueFormatter</summary>
        public StubJsonValueFormatter(String typeTagName)
            : base(typeTagName)
        {
            // The base constructor has already run, so any override it calls sees no delegates set
            // and CallBase still false.
            this.InitializeStub();
        }

        /// <summary>Gets or sets a value that indicates whether the base method should be called instead of the fallback behavior</summary>
        public bool CallBase
        {
            get {
                return this.___callBase;
            }
            set {
                this.___callBase = value;
            }
        }

        /// <summary>Sets the stub of JsonValueFormatter.FormatLiteralValue(Object value, TextWriter output)</summary>
        public FakesDelegates.Action<Object, TextWriter> FormatLiteralValueObjectTextWriter;

        /// <summary>Sets the stub of JsonValueFormatter.VisitDictionaryValue(TextWriter output, DictionaryValue dictionary)</summary>
        public FakesDelegates.Func<TextWriter, DictionaryValue, Boolean> VisitDictionaryValueTextWriterDictionaryValue;

        /// <summary>Sets the stub of JsonValueFormatter.VisitScalarValue(TextWriter output, ScalarValue scalar)</summary>
        public FakesDelegates.Func<TextWriter, ScalarValue, Boolean> VisitScalarValueTextWriterScalarValue;

        /// <summary>Sets the stub of JsonValueFormatter.VisitSequenceValue(TextWriter output, SequenceValue sequence)</summary>
        public FakesDelegates.Func<TextWriter, SequenceValue, Boolean> VisitSequenceValueTextWriterSequenceValue;

        /// <summary>Sets the stub of JsonValueFormatter.VisitStructureValue(TextWriter output, StructureValue structure)</summary>
        public FakesDelegates.Func<TextWriter, StructureValue, Boolean> VisitStructureValueTextWriterStructureValue;

        /// <summary>Sets the stub of LogEventPropertyValueVisitor.VisitLogEventPropertyValue(TextWriter state, LogEventPropertyValue value)</summary>
        public FakesDelegates.Func<TextWriter, LogEventPropertyValue, Boolean> VisitTextWriterLogEventPropertyValue;

        /// <summary>Sets the stub of JsonValueFormatter.VisitUnsupportedValue(TextWriter output, LogEventPropertyValue value)</summary>
        public FakesDelegates.Func<TextWriter, LogEventPropertyValue, Boolean> VisitUnsupportedValueTextWriterLogEventPropertyValue;

        /// <summary>Sets the stub of JsonValueFormatter.FormatLiteralValue(Object value, TextWriter output)</summary>
        protected override void FormatLiteralValue(Object value, TextWriter output)
        {
            // The observer hears the call before dispatch, so it is recorded whether a delegate,
            // the base method or the fallback behavior handles it.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<object, System.IO.TextWriter> call = this.FormatLiteralValue;
                observer.Enter(typeof(JsonValueFormatter), call, value, output);
            }
            // Reading the field once into a local means the delegate that passed the null check is
            // the one invoked, even if the field is changed meanwhile.
            FakesDelegates.Action<Object, TextWriter> fh10 = this.FormatLiteralValueObjectTextWriter;
            if (fh10 != null)
            {
                fh10(value, output);
                return;
            }
            // CallBase is consulted only when no delegate is set. A set delegate always takes
            // precedence over the real method.
            if (this.___callBase)
            {
                base.FormatLiteralValue(value, output);
                return;
            }
            ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior.VoidResult<StubJsonValueFormatter>(this, "FormatLiteralValue");
        }

        /// <summary>Initializes the stub</summary>
        private void InitializeStub()
        {
        }

        /// <summary>Gets or sets the instance behavior.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            get {
                // When no behavior was assigned, this yields the current default stub behavior
                // rather than null.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }
        
        /// <summary>Gets or sets the instance observer.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get {
                // When no observer was assigned, this falls back to the current default observer.
                // That default may be null, which skips notification.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
        
        /// <summary>
        /// Defaults to false, so with no delegate the instance behavior decides what the call does,
        /// not the real JsonValueFormatter code.
        /// </summary>
        private bool ___callBase;
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
    }
}
