#pragma warning disable 618
namespace Serilog.Formatting.Json.Fakes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Delegates;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    using Serilog.Events;
    using Serilog.Parsing;

    /// <summary>
    /// Stub Generated for Type <see cref="Serilog.Formatting.Json.JsonFormatter"/>.
    /// </summary>
    [DebuggerDisplay("Stub of JsonFormatter")]
    [DebuggerNonUserCode]
    [StubClass(typeof(JsonFormatter))]
    public class StubJsonFormatter : JsonFormatter, IStub<JsonFormatter>, IStub, IStubObservable, IPartialStub
    {
        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteDictionary(IReadOnlyDictionary&lt;ScalarValue,LogEventPropertyValue&gt;,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<IReadOnlyDictionary<ScalarValue, LogEventPropertyValue>, TextWriter> WriteDictionaryIReadOnlyDictionaryOfScalarValueLogEventPropertyValueTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteException(Exception,String&,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public SerilogDelegates.Ref1Action3<Exception, string, TextWriter> WriteExceptionExceptionStringRefTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteJsonProperty(String,Object,String&,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public SerilogDelegates.Ref2Action4<string, object, string, TextWriter> WriteJsonPropertyStringObjectStringRefTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteLevel(LogEventLevel,String&,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public SerilogDelegates.Ref1Action3<LogEventLevel, string, TextWriter> WriteLevelLogEventLevelStringRefTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteLiteralValue(Object,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<object, TextWriter> WriteLiteralValueObjectTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteMessageTemplate(String,String&,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public SerilogDelegates.Ref1Action3<string, string, TextWriter> WriteMessageTemplateStringStringRefTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteProperties(IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt;,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> WritePropertiesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WritePropertiesValues(IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt;,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> WritePropertiesValuesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteRenderedMessage(String,String&,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public SerilogDelegates.Ref1Action3<string, string, TextWriter> WriteRenderedMessageStringStringRefTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteRenderings(IGrouping&lt;String,PropertyToken&gt;[],IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt;,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<IGrouping<string, PropertyToken>[], IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> WriteRenderingsIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteRenderingsValues(IGrouping&lt;String,PropertyToken&gt;[],IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt;,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<IGrouping<string, PropertyToken>[], IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> WriteRenderingsValuesIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteSequence(IEnumerable,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<IEnumerable, TextWriter> WriteSequenceIEnumerableTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteStructure(String,IEnumerable&lt;LogEventProperty&gt;,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public FakesDelegates.Action<string, IEnumerable<LogEventProperty>, TextWriter> WriteStructureStringIEnumerableOfLogEventPropertyTextWriter;

        /// <summary>
        /// Stub Delegate for Type <c>JsonFormatter</c> instance method <see cref="Serilog.Formatting.Json.JsonFormatter.WriteTimestamp(DateTimeOffset,string&,TextWriter)"/>.
        /// </summary>
        [Obsolete]
        public SerilogDelegates.Ref1Action3<DateTimeOffset, string, TextWriter> WriteTimestampDateTimeOffsetStringRefTextWriter;

        /// <summary>
        /// Gets or sets the value that indicates whether to call directly to
        /// the base type implementation with a undetermined behavior.
        /// </summary>
        public bool CallBase
        {
            get
            {
                // Every override reads this flag only after its delegate field. The flag starts
                // false, so a new stub never reaches JsonFormatter's own logic unless a test sets
                // it.
                return ___callBase;
            }

            set
            {
                // This takes effect on the next call. An assigned delegate still wins over this
                // flag, so setting CallBase to true does not bring back base behavior for a method
                // whose delegate field is non-null.
                ___callBase = value;
            }
        }

        /// <summary>
        /// Both constructors run this empty hook after the base constructor. It sets no stub state,
        /// so the fields keep their defaults: CallBase is false, and no behavior or observer is
        /// assigned.
        /// </summary>
        private void InitializeStub()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StubJsonFormatter"/> class.
        /// </summary>
        public StubJsonFormatter(string closingDelimiter, bool renderMessage, IFormatProvider formatProvider) : base(closingDelimiter, renderMessage, formatProvider)
        {
            // The base constructor runs first with these three arguments, before a test can assign
            // any delegate field or flag. Stub settings therefore only affect calls made after
            // construction.
            InitializeStub();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StubJsonFormatter"/> class.
        /// </summary>
        [Obsolete]
        public StubJsonFormatter(bool omitEnclosingObject, string closingDelimiter, bool renderMessage, IFormatProvider formatProvider) : base(omitEnclosingObject, closingDelimiter, renderMessage, formatProvider)
        {
            // This forwards omitEnclosingObject to the base as well. The stub side is the same as
            // in the other constructor, so the choice of constructor only changes how the base
            // formatter is set up.
            InitializeStub();
        }

        /// <summary>
        /// This is the backing field for CallBase. Every override reads it directly rather than
        /// going through the property.
        /// </summary>
        bool ___callBase;
        /// <summary>
        /// This holds the behavior a test assigned explicitly, or null. The getter resolves a null
        /// value through StubBehaviors.GetValueOrCurrent instead of returning it as is.
        /// </summary>
        IStubBehavior ___instanceBehavior;
        /// <summary>
        /// This holds the observer a test assigned explicitly, or null. The getter resolves it the
        /// same way the behavior is resolved.
        /// </summary>
        IStubObserver ___instanceObserver;

        /// <summary>
        /// Gets or sets the instance behavior.
        /// </summary>
        public IStubBehavior InstanceBehavior
        {
            get
            {
                // The getter passes the stored field to StubBehaviors.GetValueOrCurrent, so an
                // unassigned field does not reach the fallback step as a plain null. The result is
                // cast back to IStubBehavior.
                return (IStubBehavior)StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }

            set
            {
                // Assigning null hands the choice back to StubBehaviors.GetValueOrCurrent on the
                // next read.
                ___instanceBehavior = value;
            }
        }

        /// <summary>
        /// Gets or sets the instance observer.
        /// </summary>
        public IStubObserver InstanceObserver
        {
            get
            {
                // The overrides test this result for null and skip the observer step entirely when
                // nothing resolves. No delegate is built and Enter is not called.
                return (IStubObserver)StubObservers.GetValueOrCurrent(___instanceObserver);
            }

            set
            {
                // Overrides pick up a new observer on their next call, because each one reads the
                // property again when it starts.
                ___instanceObserver = value;
            }
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteDictionary(IReadOnlyDictionary&lt;ScalarValue,LogEventPropertyValue&gt; elements, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteDictionary(IReadOnlyDictionary<ScalarValue, LogEventPropertyValue> elements, TextWriter output)
        {
            // The observer is read once into a local, so the null test and the Enter call use the
            // same observer.
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<IReadOnlyDictionary<ScalarValue, LogEventPropertyValue>, TextWriter> observedDelegate;

                // The delegate is built from the method group on this instance, so it targets this
                // override. The observer receives it together with the declaring type and the
                // arguments.
                observedDelegate = new FakesDelegates.Action<IReadOnlyDictionary<ScalarValue, LogEventPropertyValue>, TextWriter>(WriteDictionary);

                // Enter is reported before any delegate, base or behavior step runs. The call is
                // therefore recorded even if a later step throws.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, elements, output);
            }
#pragma warning disable 612, 618
            // A delegate supplied by a test takes priority over CallBase. With both set, only the
            // delegate runs and the method returns straight after it.
            if (WriteDictionaryIReadOnlyDictionaryOfScalarValueLogEventPropertyValueTextWriter != null)
            {
                WriteDictionaryIReadOnlyDictionaryOfScalarValueLogEventPropertyValueTextWriter(elements, output);
                return;
            }

            if (___callBase)
            {
                // This passes the call through to JsonFormatter's own dictionary writing. It is
                // reached only when no delegate is assigned.
                base.WriteDictionary(elements, output);
                return;
            }
#pragma warning restore 612, 618

            // This is the fallback when neither a delegate nor CallBase applies. The string names
            // the method for the behavior, which decides the outcome of this void call.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteDictionary");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteException(Exception exception, ref string delim, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteException(Exception exception, ref string delim, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                SerilogDelegates.Ref1Action3<Exception, string, TextWriter> observedDelegate;

                observedDelegate = new SerilogDelegates.Ref1Action3<Exception, string, TextWriter>(WriteException);

                // delim is passed here by value, so the observer sees the delimiter as it was on
                // entry. It does not see any value that a delegate or the base later writes back.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, exception, delim, output);
            }
#pragma warning disable 612, 618
            if (WriteExceptionExceptionStringRefTextWriter != null)
            {
                // The delegate gets delim by ref, so a test can change the delimiter the caller
                // goes on with. For example, if the delegate sets it to ",", the caller sees ","
                // after this call returns.
                WriteExceptionExceptionStringRefTextWriter(exception, ref delim, output);
                return;
            }

            if (___callBase)
            {
                // With CallBase set and no delegate assigned, the real exception writing runs. Any
                // delimiter update it makes flows back through the ref parameter.
                base.WriteException(exception, ref delim, output);
                return;
            }
#pragma warning restore 612, 618

            // Before the void result, the behavior gets a chance to supply a value for the ref
            // delimiter. The key joins the method name and the parameter name, so each ref slot is
            // addressed separately.
            InstanceBehavior.ValueAtEnterAndReturn<StubJsonFormatter, string>(this, "WriteException.delim", ref delim);
            // This runs after the delimiter step, so the behavior's handling of the void call
            // comes last.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteException");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteJsonProperty(string name, object value, ref string precedingDelimiter, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteJsonProperty(string name, object value, ref string precedingDelimiter, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                SerilogDelegates.Ref2Action4<string, object, string, TextWriter> observedDelegate;

                observedDelegate = new SerilogDelegates.Ref2Action4<string, object, string, TextWriter>(WriteJsonProperty);

                // The four arguments go to the observer in declaration order, with
                // precedingDelimiter at its value on entry.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, name, value, precedingDelimiter, output);
            }
#pragma warning disable 612, 618
            if (WriteJsonPropertyStringObjectStringRefTextWriter != null)
            {
                // The delegate field's type carries the ref on precedingDelimiter, so any
                // assignment inside the delegate reaches the caller. name, value and output are
                // passed only by value.
                WriteJsonPropertyStringObjectStringRefTextWriter(name, value, ref precedingDelimiter, output);
                return;
            }

            if (___callBase)
            {
                // The real property writing runs here. Whatever delimiter the base leaves in
                // precedingDelimiter is what the caller sees next.
                base.WriteJsonProperty(name, value, ref precedingDelimiter, output);
                return;
            }
#pragma warning restore 612, 618

            // Only precedingDelimiter is offered to the behavior, under the key
            // WriteJsonProperty.precedingDelimiter. The other three parameters are not ref, so the
            // fallback cannot change them.
            InstanceBehavior.ValueAtEnterAndReturn<StubJsonFormatter, string>(this, "WriteJsonProperty.precedingDelimiter", ref precedingDelimiter);
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteJsonProperty");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteLevel(LogEventLevel level, ref string delim, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteLevel(LogEventLevel level, ref string delim, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                SerilogDelegates.Ref1Action3<LogEventLevel, string, TextWriter> observedDelegate;

                observedDelegate = new SerilogDelegates.Ref1Action3<LogEventLevel, string, TextWriter>(WriteLevel);

                // level is an enum value, so it is boxed into the Enter arguments as it was on
                // entry. Later changes to delim are not reflected here.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, level, delim, output);
            }
#pragma warning disable 612, 618
            if (WriteLevelLogEventLevelStringRefTextWriter != null)
            {
                // For example, with CallBase true and this field null, the call goes to
                // base.WriteLevel. If a test then assigns a delegate here, the next call runs only
                // the delegate.
                WriteLevelLogEventLevelStringRefTextWriter(level, ref delim, output);
                return;
            }

            if (___callBase)
            {
                // The real level writing runs here, using and possibly updating the shared
                // delimiter.
                base.WriteLevel(level, ref delim, output);
                return;
            }
#pragma warning restore 612, 618

            // The behavior may set delim under the key WriteLevel.delim before the void result is
            // handled.
            InstanceBehavior.ValueAtEnterAndReturn<StubJsonFormatter, string>(this, "WriteLevel.delim", ref delim);
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteLevel");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteLiteralValue(Object value, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteLiteralValue(object value, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<object, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<object, TextWriter>(WriteLiteralValue);

                // Enter gets the value exactly as passed. The stub does not inspect or convert it
                // before reporting.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, value, output);
            }
#pragma warning disable 612, 618
            if (WriteLiteralValueObjectTextWriter != null)
            {
                // A delegate here replaces literal value writing entirely. The base is not called,
                // so nothing reaches output unless the delegate writes it.
                WriteLiteralValueObjectTextWriter(value, output);
                return;
            }

            if (___callBase)
            {
                // Only when CallBase is true does the real literal formatting run.
                base.WriteLiteralValue(value, output);
                return;
            }
#pragma warning restore 612, 618

            // This method has no ref parameters, so the fallback skips the ValueAtEnterAndReturn
            // step and goes straight to VoidResult.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteLiteralValue");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteMessageTemplate(string template, ref string delim, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteMessageTemplate(string template, ref string delim, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                SerilogDelegates.Ref1Action3<string, string, TextWriter> observedDelegate;

                observedDelegate = new SerilogDelegates.Ref1Action3<string, string, TextWriter>(WriteMessageTemplate);

                // template and delim are reported as they stood on entry, before the delegate or
                // the base can change delim.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, template, delim, output);
            }
#pragma warning disable 612, 618
            if (WriteMessageTemplateStringStringRefTextWriter != null)
            {
                // A delegate can write its own template text and move delim forward for the
                // caller's next property.
                WriteMessageTemplateStringStringRefTextWriter(template, ref delim, output);
                return;
            }

            if (___callBase)
            {
                // This passes through to JsonFormatter's own template writing.
                base.WriteMessageTemplate(template, ref delim, output);
                return;
            }
#pragma warning restore 612, 618

            // The behavior may set delim under the key WriteMessageTemplate.delim, and then
            // handles the void result.
            InstanceBehavior.ValueAtEnterAndReturn<StubJsonFormatter, string>(this, "WriteMessageTemplate.delim", ref delim);
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteMessageTemplate");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteProperties(IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt; properties, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteProperties(IReadOnlyDictionary<string, LogEventPropertyValue> properties, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter>(WriteProperties);

                // The properties dictionary is passed to the observer by reference, without being
                // copied or enumerated by the stub.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, properties, output);
            }
#pragma warning disable 612, 618
            if (WritePropertiesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter != null)
            {
                // The delegate replaces the whole property write for this call.
                WritePropertiesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter(properties, output);
                return;
            }

            if (___callBase)
            {
                // This is the real property writing, reached only when no delegate is set and
                // CallBase is true.
                base.WriteProperties(properties, output);
                return;
            }
#pragma warning restore 612, 618

            // There is no ref parameter here, so only the void result is resolved through the
            // behavior.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteProperties");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WritePropertiesValues(IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt; properties, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WritePropertiesValues(IReadOnlyDictionary<string, LogEventPropertyValue> properties, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter>(WritePropertiesValues);

                // The method reports the same arguments as WriteProperties, but it is registered
                // under its own delegate, so observers can tell the two calls apart.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, properties, output);
            }
#pragma warning disable 612, 618
            if (WritePropertiesValuesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter != null)
            {
                // When assigned, this delegate alone handles the values-only property write.
                WritePropertiesValuesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter(properties, output);
                return;
            }

            if (___callBase)
            {
                // The base values writer runs when the delegate is null and CallBase is true.
                base.WritePropertiesValues(properties, output);
                return;
            }
#pragma warning restore 612, 618

            // The behavior resolves this call under the name WritePropertiesValues, separate from
            // WriteProperties.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WritePropertiesValues");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteRenderedMessage(string message, ref string delim, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteRenderedMessage(string message, ref string delim, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                SerilogDelegates.Ref1Action3<string, string, TextWriter> observedDelegate;

                observedDelegate = new SerilogDelegates.Ref1Action3<string, string, TextWriter>(WriteRenderedMessage);

                // message and delim are recorded with their values on entry.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, message, delim, output);
            }
#pragma warning disable 612, 618
            if (WriteRenderedMessageStringStringRefTextWriter != null)
            {
                // The delegate may rewrite delim, and the caller then continues with that
                // delimiter.
                WriteRenderedMessageStringStringRefTextWriter(message, ref delim, output);
                return;
            }

            if (___callBase)
            {
                // The base writes the rendered message and may advance delim.
                base.WriteRenderedMessage(message, ref delim, output);
                return;
            }
#pragma warning restore 612, 618

            // The key WriteRenderedMessage.delim lets the behavior choose the delimiter the caller
            // sees afterwards.
            InstanceBehavior.ValueAtEnterAndReturn<StubJsonFormatter, string>(this, "WriteRenderedMessage.delim", ref delim);
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteRenderedMessage");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteRenderings(IGrouping&lt;String,PropertyToken&gt;[] tokensWithFormat, IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt; properties, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteRenderings(IGrouping<string, PropertyToken>[] tokensWithFormat, IReadOnlyDictionary<string, LogEventPropertyValue> properties, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<IGrouping<string, PropertyToken>[], IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<IGrouping<string, PropertyToken>[], IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter>(WriteRenderings);

                // The tokensWithFormat array and the properties dictionary reach the observer as
                // the same references the caller passed. The stub neither copies nor reads them.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, tokensWithFormat, properties, output);
            }
#pragma warning disable 612, 618
            if (WriteRenderingsIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter != null)
            {
                // A delegate here replaces the rendering step entirely, with nothing written
                // unless it writes.
                WriteRenderingsIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter(tokensWithFormat, properties, output);
                return;
            }

            if (___callBase)
            {
                // The real renderings writer runs only with CallBase set and no delegate assigned.
                base.WriteRenderings(tokensWithFormat, properties, output);
                return;
            }
#pragma warning restore 612, 618

            // There is no ref parameter, so the fallback is just the void result under the name
            // WriteRenderings.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteRenderings");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteRenderingsValues(IGrouping&lt;String,PropertyToken&gt;[] tokensWithFormat, IReadOnlyDictionary&lt;String,LogEventPropertyValue&gt; properties, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteRenderingsValues(IGrouping<string, PropertyToken>[] tokensWithFormat, IReadOnlyDictionary<string, LogEventPropertyValue> properties, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<IGrouping<string, PropertyToken>[], IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<IGrouping<string, PropertyToken>[], IReadOnlyDictionary<string, LogEventPropertyValue>, TextWriter>(WriteRenderingsValues);

                // This is reported separately from WriteRenderings because the delegate passed to
                // Enter targets this override.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, tokensWithFormat, properties, output);
            }
#pragma warning disable 612, 618
            if (WriteRenderingsValuesIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter != null)
            {
                // The delegate takes over the values-only renderings write for this call.
                WriteRenderingsValuesIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter(tokensWithFormat, properties, output);
                return;
            }

            if (___callBase)
            {
                // This passes through to the base values-only renderings writer.
                base.WriteRenderingsValues(tokensWithFormat, properties, output);
                return;
            }
#pragma warning restore 612, 618

            // The behavior resolves this call under the name WriteRenderingsValues.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteRenderingsValues");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteSequence(IEnumerable elements, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteSequence(IEnumerable elements, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<IEnumerable, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<IEnumerable, TextWriter>(WriteSequence);

                // The stub never enumerates elements. Only the base implementation or a delegate
                // could iterate it, so a lazy sequence stays unevaluated when the behavior
                // fallback runs.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, elements, output);
            }
#pragma warning disable 612, 618
            if (WriteSequenceIEnumerableTextWriter != null)
            {
                // The delegate receives the same enumerable, and enumerating it is up to the
                // delegate.
                WriteSequenceIEnumerableTextWriter(elements, output);
                return;
            }

            if (___callBase)
            {
                // The base writes the sequence and is the only path here that is shown iterating
                // elements.
                base.WriteSequence(elements, output);
                return;
            }
#pragma warning restore 612, 618

            // Elements are dropped unread when this fallback is taken.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteSequence");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteStructure(string typeTag, IEnumerable&lt;LogEventProperty&gt; properties, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteStructure(string typeTag, IEnumerable<LogEventProperty> properties, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                FakesDelegates.Action<string, IEnumerable<LogEventProperty>, TextWriter> observedDelegate;

                observedDelegate = new FakesDelegates.Action<string, IEnumerable<LogEventProperty>, TextWriter>(WriteStructure);

                // typeTag, properties and output are reported in declaration order. properties is
                // passed through without being enumerated.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, typeTag, properties, output);
            }
#pragma warning disable 612, 618
            if (WriteStructureStringIEnumerableOfLogEventPropertyTextWriter != null)
            {
                // A delegate here replaces structure writing, including whatever the base would do
                // with typeTag.
                WriteStructureStringIEnumerableOfLogEventPropertyTextWriter(typeTag, properties, output);
                return;
            }

            if (___callBase)
            {
                // The real structure writing runs when CallBase is set.
                base.WriteStructure(typeTag, properties, output);
                return;
            }
#pragma warning restore 612, 618

            // The behavior resolves this call under the name WriteStructure.
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteStructure");
            return;
        }

        /// <summary>
        /// Sets the stub of JsonFormatter.WriteTimestamp(DateTimeOffset timestamp, ref string delim, TextWriter output)
        /// </summary>
        [Obsolete]
        protected override void WriteTimestamp(DateTimeOffset timestamp, ref string delim, TextWriter output)
        {
            IStubObserver observer = InstanceObserver;
            if (observer != null)
            {
                SerilogDelegates.Ref1Action3<DateTimeOffset, string, TextWriter> observedDelegate;

                observedDelegate = new SerilogDelegates.Ref1Action3<DateTimeOffset, string, TextWriter>(WriteTimestamp);

                // timestamp is a DateTimeOffset value, so Enter gets a boxed copy of it, with
                // delim as it was on entry.
                observer.Enter(typeof(Serilog.Formatting.Json.JsonFormatter), (Delegate)observedDelegate, timestamp, delim, output);
            }
#pragma warning disable 612, 618
            if (WriteTimestampDateTimeOffsetStringRefTextWriter != null)
            {
                // For example, a delegate that writes the timestamp and then sets delim to ","
                // leaves the caller's delimiter as ",".
                WriteTimestampDateTimeOffsetStringRefTextWriter(timestamp, ref delim, output);
                return;
            }

            if (___callBase)
            {
                // This passes through to JsonFormatter's own timestamp writing, with the delimiter
                // shared by ref.
                base.WriteTimestamp(timestamp, ref delim, output);
                return;
            }
#pragma warning restore 612, 618

            // As in the other ref-delimiter methods, the behavior may supply delim first, under
            // the key WriteTimestamp.delim, and then the void result is resolved.
            InstanceBehavior.ValueAtEnterAndReturn<StubJsonFormatter, string>(this, "WriteTimestamp.delim", ref delim);
            InstanceBehavior.VoidResult<StubJsonFormatter>(this, "WriteTimestamp");
            return;
        }
    }
}
#pragma warning restore 618
