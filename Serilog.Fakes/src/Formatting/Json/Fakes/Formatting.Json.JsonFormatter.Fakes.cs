/*
 * Lets tests swap the behavior of Serilog's JsonFormatter methods and constructors for delegates,
 * through Microsoft Fakes shims. The nested AllInstances class registers delegates for every
 * JsonFormatter: it passes null as the instance, and each delegate takes the receiving formatter
 * as its first argument. The instance properties on a ShimJsonFormatter that wraps one formatter
 * register against base.Instance instead, after Uncurrify adds that receiver parameter. The static
 * members of ShimJsonFormatter cover the two constructors, the public static Escape and the
 * non-public static writers, none of which has a receiver. Behavior, BehaveAsCurrent and
 * BehaveAsNotImplemented set the type-wide fallback, and Bind routes ITextFormatter members to
 * another object. Each registration finds its target by name, binding flags, return type and an
 * ordered Type array, so these must agree exactly with the JsonFormatter member and with the
 * delegate's type arguments.
 */
#pragma warning disable 1591

namespace Serilog.Formatting.Json.Fakes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Permissions;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    /// <summary>Shim for type <see cref="global::Serilog.Formatting.Json.JsonFormatter">Serilog.Formatting.Json.JsonFormatter</see>.</summary>
    [ShimClass(typeof(global::Serilog.Formatting.Json.JsonFormatter))]
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of JsonFormatter")]
    public class ShimJsonFormatter : ShimBase<global::Serilog.Formatting.Json.JsonFormatter>
    {
        /// <summary>Defines shims for all instances of type <see cref="global::Serilog.Formatting.Json.JsonFormatter">Serilog.Formatting.Json.JsonFormatter</see>.</summary>
        public static class AllInstances
        {
            /// <summary>Gets or sets the behavior of method "AddLiteralWriter" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Type, global::System.Action<object, global::System.IO.TextWriter>> AddLiteralWriterTypeActionOfObjectTextWriter
            {
                // The ShimMethod attribute names the JsonFormatter member that this property
                // stands in for and how to find it. Instance | NonPublic means the search covers
                // non-public instance methods, not the public surface.
                [ShimMethod("AddLiteralWriter", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Passing null as the instance makes this registration apply to every
                    // JsonFormatter, and the delegate's first parameter receives whichever
                    // formatter the call was made on. The Type array lists the target's parameters
                    // in order, Type then Action<object, TextWriter>, with a void return.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "AddLiteralWriter", typeof(void), new Type[] { typeof(System.Type), typeof(System.Action<object, global::System.IO.TextWriter>) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "Format" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::Serilog.Events.LogEvent, global::System.IO.TextWriter> FormatLogEventTextWriter
            {
                // Format is one of only two AllInstances members found with BindingFlags.Public,
                // because it is the formatter's public method taking a LogEvent and a TextWriter.
                [ShimMethod("Format", BindingFlags.Instance | BindingFlags.Public)]
                set {
                    // SetShimPublicInstance pairs with the Public flag on the attribute. The
                    // delegate receives the formatter, the LogEvent and the TextWriter of each
                    // Format call made on any JsonFormatter.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "Format", typeof(void), new Type[] { typeof(global::Serilog.Events.LogEvent), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteDictionary" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.Generic.IReadOnlyDictionary<global::Serilog.Events.ScalarValue, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WriteDictionaryIReadOnlyDictionaryOfScalarValueLogEventPropertyValueTextWriter
            {
                [ShimMethod("WriteDictionary", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // The dictionary type in the array is closed over ScalarValue keys and
                    // LogEventPropertyValue values. An IReadOnlyDictionary with other type
                    // arguments is a different Type and would not match this method.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteDictionary", typeof(void), new Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::Serilog.Events.ScalarValue, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteException" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Ref2Action4<global::Serilog.Formatting.Json.JsonFormatter, global::System.Exception, global::System.String, global::System.IO.TextWriter> WriteExceptionExceptionStringRefTextWriter
            {
                // This property's delegate type comes from SerilogDelegates rather than
                // FakesDelegates.Action, because the target takes a string parameter by reference.
                [ShimMethod("WriteException", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // typeof(string).MakeByRefType() describes the middle parameter as a
                    // by-reference string. A plain typeof(string) would describe a different
                    // signature, and that signature would not match WriteException.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteException", typeof(void), new Type[] { typeof(System.Exception), typeof(System.String).MakeByRefType(), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteJsonProperty" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Ref3Action5<global::Serilog.Formatting.Json.JsonFormatter, global::System.String, global::System.Object, global::System.String, global::System.IO.TextWriter> WriteJsonPropertyStringObjectStringRefTextWriter
            {
                [ShimMethod("WriteJsonProperty", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Here the by-reference string is the third of four parameters (string,
                    // object, ref string, TextWriter). Its position in the Type array must equal
                    // its position in the target signature and in the delegate's type arguments.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteJsonProperty", typeof(void), new Type[] { typeof(System.String), typeof(System.Object), typeof(System.String).MakeByRefType(), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteLevel" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Ref2Action4<global::Serilog.Formatting.Json.JsonFormatter, global::Serilog.Events.LogEventLevel, global::System.String, global::System.IO.TextWriter> WriteLevelLogEventLevelStringRefTextWriter
            {
                [ShimMethod("WriteLevel", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Same by-reference pattern with a LogEventLevel value first. Reordering the
                    // target's parameters would require reordering both this array and the
                    // delegate's type arguments to keep them matched.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteLevel", typeof(void), new Type[] { typeof(global::Serilog.Events.LogEventLevel), typeof(System.String).MakeByRefType(), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteLiteral" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, object, global::System.IO.TextWriter, bool> WriteLiteralObjectTextWriterBoolean
            {
                // Note the order object, TextWriter, bool. The <.ctor>b__7_* members below take
                // object, bool, TextWriter, so a delegate written for one shape cannot be assigned
                // to the other.
                [ShimMethod("WriteLiteral", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // typeof(System.Boolean) is the same type as the delegate's bool keyword, so
                    // the last array entry and the last delegate argument agree.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteLiteral", typeof(void), new Type[] { typeof(object), typeof(System.IO.TextWriter), typeof(System.Boolean) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteLiteralValue" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, object, global::System.IO.TextWriter> WriteLiteralValueObjectTextWriter
            {
                [ShimMethod("WriteLiteralValue", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // WriteLiteralValue is registered under its own name. Assigning it leaves
                    // WriteLiteral's body in place unless WriteLiteral is also shimmed.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteLiteralValue", typeof(void), new Type[] { typeof(object), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteMessageTemplate" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Ref2Action4<global::Serilog.Formatting.Json.JsonFormatter, global::System.String, global::System.String, global::System.IO.TextWriter> WriteMessageTemplateStringStringRefTextWriter
            {
                // WriteMessageTemplate and WriteRenderedMessage have the same parameter shape
                // (string, ref string, TextWriter) and the same delegate type. Only the name
                // string passed to the runtime tells them apart.
                [ShimMethod("WriteMessageTemplate", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // As with the other by-reference members, the array uses MakeByRefType on the
                    // second string, while the first string is passed by value.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteMessageTemplate", typeof(void), new Type[] { typeof(System.String), typeof(System.String).MakeByRefType(), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteProperties" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WritePropertiesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
            {
                [ShimMethod("WriteProperties", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // WriteProperties and WritePropertiesValues share an identical signature. Each
                    // is resolved by name, so assigning one of these properties does not shim the
                    // other.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteProperties", typeof(void), new Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WritePropertiesValues" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WritePropertiesValuesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
            {
                [ShimMethod("WritePropertiesValues", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // The Type array is the same as for WriteProperties. Only the method name
                    // passed here selects WritePropertiesValues.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WritePropertiesValues", typeof(void), new Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteRenderedMessage" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Ref2Action4<global::Serilog.Formatting.Json.JsonFormatter, global::System.String, global::System.String, global::System.IO.TextWriter> WriteRenderedMessageStringStringRefTextWriter
            {
                [ShimMethod("WriteRenderedMessage", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Same registration shape as WriteMessageTemplate, bound to
                    // WriteRenderedMessage by name.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteRenderedMessage", typeof(void), new Type[] { typeof(System.String), typeof(System.String).MakeByRefType(), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteRenderings" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>[], global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WriteRenderingsIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
            {
                // Like WriteProperties, the method takes the property dictionary keyed by string.
                // It also takes an array of property-token groupings ahead of that dictionary.
                [ShimMethod("WriteRenderings", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // MakeArrayType() with no rank argument yields the single-dimension array type
                    // IGrouping<string, PropertyToken>[]. That type matches the delegate's first
                    // argument after the receiver; a multi-dimensional array type would not match.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteRenderings", typeof(void), new Type[] { typeof(System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>).MakeArrayType(), typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteRenderingsValues" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>[], global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WriteRenderingsValuesIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
            {
                [ShimMethod("WriteRenderingsValues", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Same array-of-groupings construction as WriteRenderings, resolved to
                    // WriteRenderingsValues by name.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteRenderingsValues", typeof(void), new Type[] { typeof(System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>).MakeArrayType(), typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteSequence" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.IEnumerable, global::System.IO.TextWriter> WriteSequenceIEnumerableTextWriter
            {
                // The target takes the non-generic System.Collections.IEnumerable.
                [ShimMethod("WriteSequence", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // typeof(System.Collections.IEnumerable) is not IEnumerable<T>, so the lookup
                    // only matches an overload declared with the non-generic interface.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteSequence", typeof(void), new Type[] { typeof(System.Collections.IEnumerable), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteStructure" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, global::System.String, global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>, global::System.IO.TextWriter> WriteStructureStringIEnumerableOfLogEventPropertyTextWriter
            {
                [ShimMethod("WriteStructure", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // The parameters are a string followed by IEnumerable<LogEventProperty> and
                    // the writer. The generic interface here is closed over LogEventProperty, in
                    // contrast with WriteSequence's non-generic one.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteStructure", typeof(void), new Type[] { typeof(System.String), typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "WriteTimestamp" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.Delegates.SerilogDelegates.Ref2Action4<global::Serilog.Formatting.Json.JsonFormatter, global::System.DateTimeOffset, global::System.String, global::System.IO.TextWriter> WriteTimestampDateTimeOffsetStringRefTextWriter
            {
                // WriteTimestamp is an instance method with a by-reference string. It is distinct
                // from the static WriteOffset further down, which also takes a DateTimeOffset but
                // has no by-reference parameter.
                [ShimMethod("WriteTimestamp", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // DateTimeOffset is a value type passed by value here. Only the string entry
                    // uses MakeByRefType.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "WriteTimestamp", typeof(void), new Type[] { typeof(System.DateTimeOffset), typeof(System.String).MakeByRefType(), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_10" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter> _ctorb__7_10ObjectBooleanTextWriter
            {
                // The name is passed literally as "<.ctor>b__7_10", angle brackets included. The
                // summary above escapes them as &lt; and &gt; for XML, but the runtime lookup
                // needs the unescaped characters.
                [ShimMethod("<.ctor>b__7_10", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // The four <.ctor>b__7_* members share one signature (object, bool,
                    // TextWriter) and differ only by name. Each one therefore needs its own
                    // registration.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "<.ctor>b__7_10", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_7" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter> _ctorb__7_7ObjectBooleanTextWriter
            {
                [ShimMethod("<.ctor>b__7_7", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Same signature as <.ctor>b__7_10, bound to "<.ctor>b__7_7" by name.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "<.ctor>b__7_7", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_8" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter> _ctorb__7_8ObjectBooleanTextWriter
            {
                [ShimMethod("<.ctor>b__7_8", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Bound to "<.ctor>b__7_8". Passing null as the instance again makes this
                    // apply to every formatter.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "<.ctor>b__7_8", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
                }
            }
            
            /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_9" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter> _ctorb__7_9ObjectBooleanTextWriter
            {
                [ShimMethod("<.ctor>b__7_9", BindingFlags.Instance | BindingFlags.NonPublic)]
                set {
                    // Bound to "<.ctor>b__7_9", the last of the four same-shaped AllInstances
                    // registrations.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, "<.ctor>b__7_9", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
                }
            }
        }
        
        /// <summary>Initializes a new instance of the <see cref="ShimJsonFormatter"/> class.</summary>
        public ShimJsonFormatter()
        {
        }
        
        /// <summary>Initializes a new instance of the <see cref="ShimJsonFormatter"/> class.</summary>
        /// <param name="instance">The instance to shim.</param>
        public ShimJsonFormatter(global::Serilog.Formatting.Json.JsonFormatter instance) : base(instance)
        {
        }
        
        /// <summary>Gets or sets the behavior of method "AddLiteralWriter" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Type, global::System.Action<object, global::System.IO.TextWriter>> AddLiteralWriterTypeActionOfObjectTextWriter
        {
            // This is the instance-scoped counterpart of the AllInstances property of the same
            // name. Assigning it on a ShimJsonFormatter affects only the formatter that this shim
            // wraps.
            [ShimMethod("AddLiteralWriter", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // The assigned delegate has no formatter parameter. Uncurrify, with JsonFormatter
                // as its first type argument, converts it into a delegate that takes the formatter
                // first, the shape the runtime expects. base.Instance takes the place of null and
                // limits the registration to the wrapped object.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Type, global::System.Action<object, global::System.IO.TextWriter>>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "AddLiteralWriter", typeof(void), new Type[] { typeof(System.Type), typeof(System.Action<object, global::System.IO.TextWriter>) });
            }
        }
        
        /// <summary>Sets the default behavior.</summary>
        /// <value>The default behavior of the shim.</value>
        public static IShimBehavior Behavior {
            // This property has only a setter. Assigning a behavior attaches it to the
            // JsonFormatter type as a whole, not to a single instance.
            set {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.Formatting.Json.JsonFormatter), value);
            }
        }
        
        /// <summary>Specifies that the current shim should behave as its default behavior.</summary>
        public static void BehaveAsCurrent()
        {
            // This goes through the Behavior setter, so it has the same effect as assigning
            // ShimBehaviors.CurrentProxy to Behavior directly.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Specifies that the current shim should not implement its default behavior.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Likewise assigns ShimBehaviors.NotImplemented through Behavior. It acts on the same
            // type-level setting as BehaveAsCurrent.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Binds the members of interface "Serilog.Formatting.ITextFormatter" to the given target.</summary>
        public ShimJsonFormatter Bind(global::Serilog.Formatting.ITextFormatter target)
        {
            // The cast to object makes this a reference comparison, so no equality operator
            // declared on the type implementing ITextFormatter can change the outcome of the null
            // test.
            if ((object)target == null)
            {
                // A null target is rejected before ShimRuntime.Bind runs, so a failed call binds
                // nothing.
                throw new ArgumentNullException("target");
            }
            // The type arguments name the shimmed type, this shim type and the interface whose
            // members are routed. The target object supplies the implementations for those
            // members.
            ShimRuntime.Bind<global::Serilog.Formatting.Json.JsonFormatter, ShimJsonFormatter, global::Serilog.Formatting.ITextFormatter>(this, target);
            // Returning this lets a caller chain further Bind calls or property assignments on the
            // same shim.
            return this;
        }
        
        /// <summary>Gets or sets the behavior of constructor ".ctor" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, bool, string, bool, global::System.IFormatProvider> ConstructorBooleanStringBooleanIFormatProvider {
            // Constructor shims are static because no instance exists yet to scope them to. The
            // delegate's first argument is the JsonFormatter under construction, followed by the
            // constructor's own arguments.
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set {
                // ".ctor" is the name of an instance constructor and is looked up with a void
                // return type. This overload takes (bool, string, bool, IFormatProvider) in that
                // order.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, ".ctor", typeof(void), new Type[] { typeof(System.Boolean), typeof(System.String), typeof(System.Boolean), typeof(System.IFormatProvider) });
            }
        }
        
        /// <summary>Gets or sets the behavior of constructor ".ctor" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Json.JsonFormatter, string, bool, global::System.IFormatProvider> ConstructorStringBooleanIFormatProvider {
            // The three-argument constructor is a separate overload with its own registration.
            [ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
            set {
                // The array (string, bool, IFormatProvider) selects the overload without the
                // leading bool. Shimming it leaves the four-argument constructor unaffected.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), null, ".ctor", typeof(void), new Type[] { typeof(System.String), typeof(System.Boolean), typeof(System.IFormatProvider) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "Escape" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string> EscapeString {
            // Escape is found as a public static method, so there is no receiver parameter and no
            // AllInstances version of it.
            [ShimMethod("Escape", BindingFlags.Static | BindingFlags.Public)]
            set {
                // This is the only registration in the file whose return type is not void.
                // typeof(string) matches the Func<string, string> delegate, whose result is what
                // Escape's callers get back. SetShimPublicStatic takes no instance argument.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "Escape", typeof(string), new System.Type[] { typeof(System.String) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "Format" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.LogEvent, global::System.IO.TextWriter> FormatLogEventTextWriter
        {
            // This is the per-instance Format shim. The delegate receives only the LogEvent and
            // the TextWriter.
            [ShimMethod("Format", BindingFlags.Instance | BindingFlags.Public)]
            set {
                // Uncurrify puts the JsonFormatter parameter ahead of LogEvent and TextWriter, and
                // base.Instance limits the shim to the wrapped formatter. Formatters other than
                // the wrapped one are not affected by this assignment.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::Serilog.Events.LogEvent, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "Format", typeof(void), new Type[] { typeof(global::Serilog.Events.LogEvent), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteBoolean" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<bool, global::System.IO.TextWriter> WriteBooleanBooleanTextWriter {
            // Static non-public writers such as WriteBoolean are shimmed directly on
            // ShimJsonFormatter. Static plus NonPublic in the flags restricts the lookup to static
            // members.
            [ShimMethod("WriteBoolean", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                // The delegate takes only the method's own arguments (bool, TextWriter). There is
                // no receiver, so no Uncurrify is applied and no instance is passed.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteBoolean", typeof(void), new System.Type[] { typeof(System.Boolean), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteDateTime" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.DateTime, global::System.IO.TextWriter> WriteDateTimeDateTimeTextWriter {
            // WriteDateTime takes System.DateTime, not DateTimeOffset. WriteOffset handles
            // DateTimeOffset, and the distinct Type objects keep the two registrations apart.
            [ShimMethod("WriteDateTime", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteDateTime", typeof(void), new System.Type[] { typeof(System.DateTime), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteDictionary" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<global::Serilog.Events.ScalarValue, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WriteDictionaryIReadOnlyDictionaryOfScalarValueLogEventPropertyValueTextWriter
        {
            // This is the instance-scoped form of the AllInstances WriteDictionary property, with
            // the same dictionary type.
            [ShimMethod("WriteDictionary", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // Uncurrify's type arguments must list the formatter, then the dictionary, then
                // the writer, in the same order as the Type array that follows.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.Generic.IReadOnlyDictionary<global::Serilog.Events.ScalarValue, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteDictionary", typeof(void), new Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::Serilog.Events.ScalarValue, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteDouble" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<double, global::System.IO.TextWriter> WriteDoubleDoubleTextWriter {
            // WriteDouble takes a double. WriteSingle below takes a float, so each needs its own
            // registration.
            [ShimMethod("WriteDouble", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                // typeof(System.Double) matches the delegate's double keyword argument.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteDouble", typeof(void), new System.Type[] { typeof(System.Double), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteLiteral" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, global::System.IO.TextWriter, bool> WriteLiteralObjectTextWriterBoolean
        {
            // This instance form keeps the object, TextWriter, bool parameter order of the
            // AllInstances WriteLiteral.
            [ShimMethod("WriteLiteral", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // Uncurrify<JsonFormatter, object, TextWriter, bool> must follow the Type array
                // order exactly, with the receiver added in front.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, object, global::System.IO.TextWriter, bool>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteLiteral", typeof(void), new Type[] { typeof(object), typeof(System.IO.TextWriter), typeof(System.Boolean) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteLiteralValue" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, global::System.IO.TextWriter> WriteLiteralValueObjectTextWriter
        {
            [ShimMethod("WriteLiteralValue", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // The instance form of WriteLiteralValue registers against base.Instance, so only
                // the wrapped formatter runs this delegate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, object, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteLiteralValue", typeof(void), new Type[] { typeof(object), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteOffset" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.DateTimeOffset, global::System.IO.TextWriter> WriteOffsetDateTimeOffsetTextWriter {
            // WriteOffset is static, while WriteTimestamp is an instance method with an extra
            // by-reference string. The differing binding flags and arrays keep them separate.
            [ShimMethod("WriteOffset", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                // SetShimNonPublicStatic matches the Static | NonPublic flags on the attribute.
                // The array (DateTimeOffset, TextWriter) has no by-reference entry.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteOffset", typeof(void), new System.Type[] { typeof(System.DateTimeOffset), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteProperties" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WritePropertiesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
        {
            [ShimMethod("WriteProperties", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // The instance scope comes from base.Instance. The parameter list matches the
                // AllInstances WriteProperties registration.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteProperties", typeof(void), new Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WritePropertiesValues" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WritePropertiesValuesIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
        {
            [ShimMethod("WritePropertiesValues", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // WritePropertiesValues has the same parameter list as WriteProperties and is told
                // apart only by the name string.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WritePropertiesValues", typeof(void), new Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteRenderings" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>[], global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WriteRenderingsIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
        {
            // This is the instance form of WriteRenderings, taking the same array of groupings and
            // the same property dictionary.
            [ShimMethod("WriteRenderings", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // MakeArrayType again builds the single-dimension IGrouping<string,
                // PropertyToken>[] type. Uncurrify lists that array type second, right after
                // JsonFormatter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>[], global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteRenderings", typeof(void), new Type[] { typeof(System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>).MakeArrayType(), typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteRenderingsValues" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>[], global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter> WriteRenderingsValuesIGroupingOfStringPropertyTokenArrayIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriter
        {
            [ShimMethod("WriteRenderingsValues", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // Same construction as WriteRenderings, bound by name to WriteRenderingsValues on
                // the wrapped formatter only.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>[], global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteRenderingsValues", typeof(void), new Type[] { typeof(System.Linq.IGrouping<string, global::Serilog.Parsing.PropertyToken>).MakeArrayType(), typeof(global::System.Collections.Generic.IReadOnlyDictionary<global::System.String, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteSequence" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.IEnumerable, global::System.IO.TextWriter> WriteSequenceIEnumerableTextWriter
        {
            [ShimMethod("WriteSequence", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // The non-generic IEnumerable in both Uncurrify and the array must stay in step
                // with WriteSequence's declared parameter type.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, global::System.Collections.IEnumerable, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteSequence", typeof(void), new Type[] { typeof(System.Collections.IEnumerable), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteSingle" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<float, global::System.IO.TextWriter> WriteSingleSingleTextWriter {
            // WriteSingle takes a float, which is System.Single in the Type array.
            [ShimMethod("WriteSingle", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                // The delegate's float argument and typeof(System.Single) refer to the same type,
                // so the signatures agree.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteSingle", typeof(void), new System.Type[] { typeof(System.Single), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteString" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, global::System.IO.TextWriter> WriteStringStringTextWriter {
            // WriteString is a static non-public writer that takes a string and a TextWriter.
            [ShimMethod("WriteString", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                // Only the method's own two parameters appear in the array, because a static
                // target has no receiver.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteString", typeof(void), new System.Type[] { typeof(System.String), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteStructure" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>, global::System.IO.TextWriter> WriteStructureStringIEnumerableOfLogEventPropertyTextWriter
        {
            // The instance form of WriteStructure. Uncurrify receives string as a keyword, which
            // is the same type as System.String in the array.
            [ShimMethod("WriteStructure", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // The order string, IEnumerable<LogEventProperty>, TextWriter must match in both
                // Uncurrify's type arguments and the Type array.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, string, global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "WriteStructure", typeof(void), new Type[] { typeof(System.String), typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "WriteToString" for all instances of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, bool, global::System.IO.TextWriter> WriteToStringObjectBooleanTextWriter {
            // WriteToString is static, yet it has the same parameter shape (object, bool,
            // TextWriter) as the <.ctor>b__7_* instance members. Its delegate lacks the formatter
            // argument that those members' AllInstances delegates carry.
            [ShimMethod("WriteToString", BindingFlags.Static | BindingFlags.NonPublic)]
            set {
                // Static lookup through SetShimNonPublicStatic, so the registration affects every
                // call to WriteToString, not just calls tied to one formatter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::Serilog.Formatting.Json.JsonFormatter), "WriteToString", typeof(void), new System.Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_10" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, bool, global::System.IO.TextWriter> _ctorb__7_10ObjectBooleanTextWriter
        {
            [ShimMethod("<.ctor>b__7_10", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // This is the instance form of "<.ctor>b__7_10". Uncurrify adds the formatter
                // ahead of object, bool, TextWriter, and base.Instance confines the shim to the
                // wrapped object.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "<.ctor>b__7_10", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_7" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, bool, global::System.IO.TextWriter> _ctorb__7_7ObjectBooleanTextWriter
        {
            [ShimMethod("<.ctor>b__7_7", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // Same shape as the previous member, bound to "<.ctor>b__7_7" on the wrapped
                // formatter only.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "<.ctor>b__7_7", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_8" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, bool, global::System.IO.TextWriter> _ctorb__7_8ObjectBooleanTextWriter
        {
            [ShimMethod("<.ctor>b__7_8", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // Bound to "<.ctor>b__7_8". The angle brackets in the name string are literal, not
                // XML-escaped.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "<.ctor>b__7_8", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
            }
        }
        
        /// <summary>Gets or sets the behavior of method "&lt;.ctor&gt;b__7_9" for the shimmed instance of type "Serilog.Formatting.Json.JsonFormatter".</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<object, bool, global::System.IO.TextWriter> _ctorb__7_9ObjectBooleanTextWriter
        {
            [ShimMethod("<.ctor>b__7_9", BindingFlags.Instance | BindingFlags.NonPublic)]
            set {
                // Bound to "<.ctor>b__7_9", the last of the four same-shaped instance
                // registrations. Each of the four must be assigned separately to shim all of them.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<global::Serilog.Formatting.Json.JsonFormatter, object, bool, global::System.IO.TextWriter>(), typeof(global::Serilog.Formatting.Json.JsonFormatter), base.Instance, "<.ctor>b__7_9", typeof(void), new Type[] { typeof(object), typeof(System.Boolean), typeof(System.IO.TextWriter) });
            }
        }
    }
}
