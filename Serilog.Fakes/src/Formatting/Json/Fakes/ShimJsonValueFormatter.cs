/*
 * Redirects calls to Serilog's JsonValueFormatter, including its private static and instance
 * formatting helpers, to test-supplied delegates through the Microsoft Fakes shim runtime. Each
 * property is setter-only: assigning a delegate registers it with ShimRuntime under the target's
 * name, visibility, return type and parameter types, and that tuple picks out the single method to
 * detour. Static targets register with no receiver. Instance members on a shim object are first
 * uncurried and then tied to the wrapped Instance, so they affect only that formatter. Members
 * under AllInstances register with a null receiver and apply to every formatter. Behavior sets
 * what happens to members that have no delegate assigned.
 */
namespace Serilog.Formatting.Json.Fakes {
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using global::Serilog.Events;
	using global::Serilog.Formatting.Json;
	using global::Serilog;
	using Microsoft.QualityTools.Testing.Fakes;
	using Microsoft.QualityTools.Testing.Fakes.Shims;
	using Microsoft.QualityTools.Testing.Fakes.Stubs;
	
	
	/// <summary>Shim type for Serilog.Formatting.Json.JsonValueFormatter</summary>
	[ShimClass(typeof(JsonValueFormatter))]
	[DebuggerNonUserCode]
	[DebuggerDisplay("Shim of JsonValueFormatter")]
	public class ShimJsonValueFormatter : ShimBase<JsonValueFormatter> {
		
		/// <summary>
		/// Creates a shim with no explicit formatter, so the instance-scoped setters below use
		/// whatever Instance the ShimBase default provides.
		/// </summary>
		public ShimJsonValueFormatter() {
		}
		
		/// <summary>
		/// Binds this shim to one existing formatter; the instance-scoped setters then detour only
		/// calls made on that object, and other formatters keep their own code.
		/// </summary>
		public ShimJsonValueFormatter(JsonValueFormatter instance) : 
				base(instance) {
		}
		
		/// <summary>Sets the rule for ShimBehaviors.CurrentBehavior</summary>
		public static void BehaveAsCurrent() {
			// Attaches the behavior that ShimBehaviors.CurrentProxy supplies to the whole
			// JsonValueFormatter type, not to this shim object alone.
			Behavior = ShimBehaviors.CurrentProxy;
		}
		
		/// <summary>Sets the rule for ShimBehaviors.NotImplemented</summary>
		public static void BehaveAsNotImplemented() {
			// After this call, any JsonValueFormatter member that has no delegate registered
			// raises an exception instead of running its own code.
			Behavior = ShimBehaviors.NotImplemented;
		}
		
		/// <summary>Sets the rule for ShimJsonValueFormatter.Behavior</summary>
		public static IShimBehavior Behavior {
			set {
				// Goes through AttachToType, so the rule is type-wide and there is no getter to
				// read back the current behavior.
				ShimBehaviors.AttachToType(typeof(JsonValueFormatter), value);
			}
		}
		
		/// <summary>
		/// Replaces the public string-taking constructor for every construction, since the receiver
		/// passed is null; the delegate gets the freshly allocated object as its first argument and
		/// the string as its second.
		/// </summary>
		public static FakesDelegates.Action<JsonValueFormatter, string> ConstructorString {
			[ShimMethod(".ctor", BindingFlags.Instance | BindingFlags.Public)]
			set {
				// The ".ctor" name, the void return type and the single string parameter must
				// together match a real constructor signature, or the registration does not target
				// it.
				ShimRuntime.SetShimPublicInstance(value, typeof(JsonValueFormatter), null, ".ctor", typeof(void), new Type[] {
							typeof(string)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatApproximateNumericValue(IFormattable, TextWriter)</summary>
		public static FakesDelegates.Action<System.IFormattable, System.IO.TextWriter> FormatApproximateNumericValueIFormattableTextWriter {
			// NonPublic and Static here mirror the setter used below: private statics go through
			// SetShimNonPublicStatic, and no receiver is passed.
			[ShimMethod("FormatApproximateNumericValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				// The order of the Type array is part of the key; reversing it to (TextWriter,
				// IFormattable) would name a different signature.
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatApproximateNumericValue", typeof(void), new Type[] {
							typeof(System.IFormattable),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatBooleanValue(Boolean, TextWriter)</summary>
		public static FakesDelegates.Action<bool, System.IO.TextWriter> FormatBooleanValueBooleanTextWriter {
			// The delegate takes the bool value and the writer in the same order as the shimmed
			// method, and it returns nothing because the registered return type is void.
			[ShimMethod("FormatBooleanValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatBooleanValue", typeof(void), new Type[] {
							typeof(bool),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatDateTimeValue(IFormattable, TextWriter)</summary>
		public static FakesDelegates.Action<System.IFormattable, System.IO.TextWriter> FormatDateTimeValueIFormattableTextWriter {
			// Shares its delegate type with the two numeric helpers; only the method name string
			// tells these registrations apart.
			[ShimMethod("FormatDateTimeValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatDateTimeValue", typeof(void), new Type[] {
							typeof(System.IFormattable),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatExactNumericValue(IFormattable, TextWriter)</summary>
		public static FakesDelegates.Action<System.IFormattable, System.IO.TextWriter> FormatExactNumericValueIFormattableTextWriter {
			// Has the same parameter types as FormatApproximateNumericValue, so a delegate meant
			// for one can be assigned to the other without a compile error.
			[ShimMethod("FormatExactNumericValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatExactNumericValue", typeof(void), new Type[] {
							typeof(System.IFormattable),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatLiteralObjectValue(Object, TextWriter)</summary>
		public static FakesDelegates.Action<object, System.IO.TextWriter> FormatLiteralObjectValueObjectTextWriter {
			// Static counterpart of FormatLiteralValue, with the same object and TextWriter
			// parameters but registered as a static with no receiver.
			[ShimMethod("FormatLiteralObjectValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatLiteralObjectValue", typeof(void), new Type[] {
							typeof(object),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatLiteralValue(Object, TextWriter)</summary>
		public FakesDelegates.Action<object, System.IO.TextWriter> FormatLiteralValueObjectTextWriter {
			// This target is an instance method, so the per-shim property is not static and relies
			// on the wrapped Instance.
			[ShimMethod("FormatLiteralValue", BindingFlags.Instance | BindingFlags.NonPublic)]
			set {
				// Uncurrify rewrites the (object, TextWriter) delegate into one that also accepts
				// the JsonValueFormatter receiver first, the form the runtime calls instance
				// detours with; passing Instance limits the detour to that one object.
				ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<JsonValueFormatter, object, System.IO.TextWriter>(), typeof(JsonValueFormatter), Instance, "FormatLiteralValue", typeof(void), new Type[] {
							typeof(object),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatLogEventPropertyValue(LogEventPropertyValue, TextWriter)</summary>
		public FakesDelegates.Action<Serilog.Events.LogEventPropertyValue, System.IO.TextWriter> FormatLogEventPropertyValueTextWriter {
			// The property name says FormatLogEventPropertyValue, but the registered target is the
			// public instance method "Format" taking a LogEventPropertyValue and a TextWriter.
			[ShimMethod("Format", BindingFlags.Instance | BindingFlags.Public)]
			set {
				ShimRuntime.SetShimPublicInstance(value.Uncurrify<JsonValueFormatter, Serilog.Events.LogEventPropertyValue, System.IO.TextWriter>(), typeof(JsonValueFormatter), Instance, "Format", typeof(void), new Type[] {
							typeof(Serilog.Events.LogEventPropertyValue),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatNullValue(TextWriter)</summary>
		public static FakesDelegates.Action<System.IO.TextWriter> FormatNullValueTextWriter {
			// Takes only the writer because the shimmed helper takes only a TextWriter.
			[ShimMethod("FormatNullValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatNullValue", typeof(void), new Type[] {
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatStringValue(String, TextWriter)</summary>
		public static FakesDelegates.Action<string, System.IO.TextWriter> FormatStringValueStringTextWriter {
			// Registered by name together with the (string, TextWriter) parameter types.
			[ShimMethod("FormatStringValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatStringValue", typeof(void), new Type[] {
							typeof(string),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.FormatTimeSpanValue(TimeSpan, TextWriter)</summary>
		public static FakesDelegates.Action<System.TimeSpan, System.IO.TextWriter> FormatTimeSpanValueTimeSpanTextWriter {
			// TimeSpan is passed to the delegate by value, as the shimmed method receives it.
			[ShimMethod("FormatTimeSpanValue", BindingFlags.Static | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicStatic(value, typeof(JsonValueFormatter), "FormatTimeSpanValue", typeof(void), new Type[] {
							typeof(System.TimeSpan),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.VisitDictionaryValue(TextWriter, DictionaryValue)</summary>
		public FakesDelegates.Func<System.IO.TextWriter, Serilog.Events.DictionaryValue, bool> VisitDictionaryValueTextWriterDictionaryValue {
			// A Func, not an Action: the delegate's bool result becomes the return value of
			// VisitDictionaryValue, which is why typeof(bool) is registered as the return type.
			[ShimMethod("VisitDictionaryValue", BindingFlags.Instance | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.DictionaryValue, bool>(), typeof(JsonValueFormatter), Instance, "VisitDictionaryValue", typeof(bool), new Type[] {
							typeof(System.IO.TextWriter),
							typeof(Serilog.Events.DictionaryValue)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.VisitScalarValue(TextWriter, ScalarValue)</summary>
		public FakesDelegates.Func<System.IO.TextWriter, Serilog.Events.ScalarValue, bool> VisitScalarValueTextWriterScalarValue {
			// The bool-returning uncurried form binds to Instance, so only the wrapped formatter
			// routes scalar visits to the delegate.
			[ShimMethod("VisitScalarValue", BindingFlags.Instance | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.ScalarValue, bool>(), typeof(JsonValueFormatter), Instance, "VisitScalarValue", typeof(bool), new Type[] {
							typeof(System.IO.TextWriter),
							typeof(Serilog.Events.ScalarValue)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.VisitSequenceValue(TextWriter, SequenceValue)</summary>
		public FakesDelegates.Func<System.IO.TextWriter, Serilog.Events.SequenceValue, bool> VisitSequenceValueTextWriterSequenceValue {
			// Parameters are TextWriter first and the value second, the reverse of the Format*
			// helpers' order.
			[ShimMethod("VisitSequenceValue", BindingFlags.Instance | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.SequenceValue, bool>(), typeof(JsonValueFormatter), Instance, "VisitSequenceValue", typeof(bool), new Type[] {
							typeof(System.IO.TextWriter),
							typeof(Serilog.Events.SequenceValue)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.VisitStructureValue(TextWriter, StructureValue)</summary>
		public FakesDelegates.Func<System.IO.TextWriter, Serilog.Events.StructureValue, bool> VisitStructureValueTextWriterStructureValue {
			// Same pattern as the other Visit* setters, with StructureValue as the second
			// parameter type.
			[ShimMethod("VisitStructureValue", BindingFlags.Instance | BindingFlags.NonPublic)]
			set {
				ShimRuntime.SetShimNonPublicInstance(value.Uncurrify<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.StructureValue, bool>(), typeof(JsonValueFormatter), Instance, "VisitStructureValue", typeof(bool), new Type[] {
							typeof(System.IO.TextWriter),
							typeof(Serilog.Events.StructureValue)});
			}
		}
		
		/// <summary>Shim helper for JsonValueFormatter.WriteQuotedJsonString(String, TextWriter)</summary>
		public static FakesDelegates.Action<string, System.IO.TextWriter> WriteQuotedJsonStringStringTextWriter {
			// This method is public, so the public-static setter is used; choosing the NonPublic
			// variant would not describe this member.
			[ShimMethod("WriteQuotedJsonString", BindingFlags.Static | BindingFlags.Public)]
			set {
				ShimRuntime.SetShimPublicStatic(value, typeof(JsonValueFormatter), "WriteQuotedJsonString", typeof(void), new Type[] {
							typeof(string),
							typeof(System.IO.TextWriter)});
			}
		}
		
		/// <summary>
		/// Detours for every JsonValueFormatter instance at once: each setter passes a null
		/// receiver and needs no Uncurrify, because the delegate types already take the formatter
		/// as an explicit first argument.
		/// </summary>
		public static class AllInstances {
			
			/// <summary>
			/// The delegate receives the formatter, the value and the writer in that order, so one
			/// handler can serve every instance and still tell them apart.
			/// </summary>
			public static FakesDelegates.Action<JsonValueFormatter, object, System.IO.TextWriter> FormatLiteralValueObjectTextWriter {
				[ShimMethod("FormatLiteralValue", BindingFlags.Instance | BindingFlags.NonPublic)]
				set {
					ShimRuntime.SetShimNonPublicInstance(value, typeof(JsonValueFormatter), null, "FormatLiteralValue", typeof(void), new Type[] {
								typeof(object),
								typeof(System.IO.TextWriter)});
				}
			}
			
			/// <summary>
			/// Like the per-instance property of the same name, this registers the public "Format"
			/// method, not a method named FormatLogEventPropertyValue.
			/// </summary>
			public static FakesDelegates.Action<JsonValueFormatter, Serilog.Events.LogEventPropertyValue, System.IO.TextWriter> FormatLogEventPropertyValueTextWriter {
				[ShimMethod("Format", BindingFlags.Instance | BindingFlags.Public)]
				set {
					ShimRuntime.SetShimPublicInstance(value, typeof(JsonValueFormatter), null, "Format", typeof(void), new Type[] {
								typeof(Serilog.Events.LogEventPropertyValue),
								typeof(System.IO.TextWriter)});
				}
			}
			
			/// <summary>
			/// The three-argument Func's last type parameter is the bool result, and that value
			/// becomes what VisitDictionaryValue returns on any instance.
			/// </summary>
			public static FakesDelegates.Func<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.DictionaryValue, bool> VisitDictionaryValueTextWriterDictionaryValue {
				[ShimMethod("VisitDictionaryValue", BindingFlags.Instance | BindingFlags.NonPublic)]
				set {
					ShimRuntime.SetShimNonPublicInstance(value, typeof(JsonValueFormatter), null, "VisitDictionaryValue", typeof(bool), new Type[] {
								typeof(System.IO.TextWriter),
								typeof(Serilog.Events.DictionaryValue)});
				}
			}
			
			/// <summary>
			/// Applies the scalar-visit detour type-wide, whereas the matching per-shim property
			/// applies it only to the wrapped Instance.
			/// </summary>
			public static FakesDelegates.Func<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.ScalarValue, bool> VisitScalarValueTextWriterScalarValue {
				[ShimMethod("VisitScalarValue", BindingFlags.Instance | BindingFlags.NonPublic)]
				set {
					ShimRuntime.SetShimNonPublicInstance(value, typeof(JsonValueFormatter), null, "VisitScalarValue", typeof(bool), new Type[] {
								typeof(System.IO.TextWriter),
								typeof(Serilog.Events.ScalarValue)});
				}
			}
			
			/// <summary>
			/// The receiver comes first, then the writer and the sequence, matching the registered
			/// parameter order after the implicit receiver.
			/// </summary>
			public static FakesDelegates.Func<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.SequenceValue, bool> VisitSequenceValueTextWriterSequenceValue {
				[ShimMethod("VisitSequenceValue", BindingFlags.Instance | BindingFlags.NonPublic)]
				set {
					ShimRuntime.SetShimNonPublicInstance(value, typeof(JsonValueFormatter), null, "VisitSequenceValue", typeof(bool), new Type[] {
								typeof(System.IO.TextWriter),
								typeof(Serilog.Events.SequenceValue)});
				}
			}
			
			/// <summary>
			/// Registers the structure visitor for all instances with a bool return, the same
			/// signature key the per-instance property uses.
			/// </summary>
			public static FakesDelegates.Func<JsonValueFormatter, System.IO.TextWriter, Serilog.Events.StructureValue, bool> VisitStructureValueTextWriterStructureValue {
				[ShimMethod("VisitStructureValue", BindingFlags.Instance | BindingFlags.NonPublic)]
				set {
					ShimRuntime.SetShimNonPublicInstance(value, typeof(JsonValueFormatter), null, "VisitStructureValue", typeof(bool), new Type[] {
								typeof(System.IO.TextWriter),
								typeof(Serilog.Events.StructureValue)});
				}
			}
		}
	}
}
