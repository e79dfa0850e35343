/*
 * Lets tests replace members of Serilog's PropertyToken through the Microsoft Fakes shim runtime:
 * its two public constructors, its property getters, Equals, GetHashCode, ToString, Render and
 * TryGetPositionalValue. Instance-level delegates on a shim object are wrapped by Uncurrify and
 * bound to this.Instance, so only that token is detoured. The static constructor setters and
 * everything under AllInstances pass null and detour every PropertyToken. Each setter names the
 * member together with its exact return and parameter types, which is what tells apart the two
 * constructor overloads and the out parameter of TryGetPositionalValue. Behavior, BehaveAsCurrent
 * and BehaveAsNotImplemented set the type-wide behaviour for members left without a delegate.
 */
namespace Serilog.Parsing.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Events;
    using Serilog.Parsing;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.QualityTools.Testing.Fakes;
    
    
    /// <summary>
    /// ShimClassAttribute(typeof(PropertyToken))
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Serilog.Parsing.PropertyToken))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of PropertyToken")]
    public class ShimPropertyToken : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<global::Serilog.Parsing.PropertyToken>
    {
        /// <summary>
        /// Chains to ShimBase's parameterless constructor instead of wrapping a token passed in;
        /// instance-level setters afterwards use whatever this.Instance then holds.
        /// </summary>
        public ShimPropertyToken()
        {
        }
        /// <summary>
        /// Wraps an existing token, so the instance-level setters below detour only this object.
        /// </summary>
        public ShimPropertyToken(global::Serilog.Parsing.PropertyToken instance) : 
                base(instance)
        {
        }
        /// <summary>
        /// ShimMethodAttribute("get_Alignment")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Nullable<global::Serilog.Parsing.Alignment>> AlignmentGet
        {
            // Targets the compiler-named getter get_Alignment. Its result type is
            // Nullable<Alignment>, so the delegate may return null to report a token with no
            // alignment.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Alignment", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Both the Uncurrify type argument and the return type passed to the runtime are
                // Nullable<Alignment>; a plain Alignment would describe a different getter
                // signature.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, System.Nullable<global::Serilog.Parsing.Alignment>>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "get_Alignment", typeof(System.Nullable<global::Serilog.Parsing.Alignment>));
            }
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy" /> for all shims of type <see cref="T:Serilog.Parsing.PropertyToken" />.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            // Sets the CurrentProxy behaviour for every PropertyToken, not for one shim object.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" /> for all shims of type <see cref="T:Serilog.Parsing.PropertyToken" />.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // Sets the NotImplemented behaviour for every PropertyToken.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// The <see cref="T:Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior" /> instance that determines the default behavior of shims of type <see cref="T:Serilog.Parsing.PropertyToken" />.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            // Write-only, because the behaviour is held by the Fakes runtime against the type.
            set
            {
                // Keyed by typeof(PropertyToken), so the behaviour covers every token, wrapped or
                // not.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.Parsing.PropertyToken), value);
            }
        }
        /// <summary>
        /// ShimMethodAttribute(".ctor")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Parsing.PropertyToken, string, string, string, global::Serilog.Parsing.Destructuring> ConstructorStringStringStringDestructuring
        {
            // First of the two public constructor overloads. Both use the name ".ctor" and the
            // same flags, so only the parameter types listed in the setter tell them apart.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Selects the overload (string, string, string, Destructuring). The Action also
                // receives the token being built as its first argument, and the null instance
                // makes the detour apply to every construction.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, ".ctor", typeof(void), typeof(string), typeof(string), typeof(string), typeof(global::Serilog.Parsing.Destructuring));
            }
        }
        /// <summary>
        /// ShimMethodAttribute(".ctor")
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Parsing.PropertyToken, string, string, string, System.Nullable<global::Serilog.Parsing.Alignment>, global::Serilog.Parsing.Destructuring, int> ConstructorStringStringStringNullableOfAlignmentDestructuringInt32
        {
            // The longer constructor overload; its property name spells out all six parameter
            // types to keep it apart from the four-parameter one.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Selects the overload (string, string, string, Alignment?, Destructuring, int),
                // so a test that builds tokens through the four-argument constructor is not
                // affected by this delegate.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, ".ctor", typeof(void), typeof(string), typeof(string), typeof(string), typeof(System.Nullable<global::Serilog.Parsing.Alignment>), typeof(global::Serilog.Parsing.Destructuring), typeof(int));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("get_Destructuring")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.Destructuring> DestructuringGet
        {
            // Detours reads of the Destructuring property through its getter get_Destructuring.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Destructuring", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Uncurrify prepends the token parameter the runtime passes for instance calls,
                // and this.Instance keeps the detour on the wrapped token.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, global::Serilog.Parsing.Destructuring>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "get_Destructuring", typeof(global::Serilog.Parsing.Destructuring));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("Equals")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> EqualsObject
        {
            // Targets the public instance Equals that takes an object.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Equals", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // typeof(object) as the only parameter type selects Equals(object). The delegate
                // sees just the other object, because Uncurrify drops the token itself.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, object, bool>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "Equals", typeof(bool), typeof(object));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("get_Format")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> FormatGet
        {
            // Detours reads of the Format property through get_Format.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Format", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // The registered return type is string, so the delegate's result replaces the
                // token's format text for this one instance.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, string>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "get_Format", typeof(string));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("GetHashCode")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> GetHashCode
        {
            // The property shares the name GetHashCode with object's method and so hides it on
            // this shim class. Its AllInstances counterpart is named GetHashCode01.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetHashCode", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Registers against GetHashCode with no parameters and an int result, bound to the
                // wrapped token.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, int>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "GetHashCode", typeof(int));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("get_IsPositional")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<bool> IsPositionalGet
        {
            // Detours reads of IsPositional through get_IsPositional.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsPositional", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Bool-returning getter bound to this.Instance, so other tokens still report their
                // real value.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, bool>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "get_IsPositional", typeof(bool));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("get_Length")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> LengthGet
        {
            // Detours reads of Length through get_Length.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Length", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Int-returning getter bound to the wrapped token.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, int>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "get_Length", typeof(int));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("get_PropertyName")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> PropertyNameGet
        {
            // Detours reads of PropertyName through get_PropertyName.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_PropertyName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // String-returning getter bound to the wrapped token.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, string>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "get_PropertyName", typeof(string));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("Render")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, System.IO.TextWriter, System.IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider
        {
            // Render returns nothing, so the replacement is an Action over the property
            // dictionary, the TextWriter and the IFormatProvider.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Render", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // The three parameter types, including the closed IReadOnlyDictionary<string,
                // LogEventPropertyValue>, together with typeof(void) must match Render's
                // declaration exactly. The delegate is widened by Uncurrify to take the token
                // first.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, System.IO.TextWriter, System.IFormatProvider>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "Render", typeof(void), typeof(System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter), typeof(System.IFormatProvider));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("ToString")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString
        {
            // This property hides object.ToString on the shim class because it has the same name.
            // The type-wide version in AllInstances is named ToString01.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // Registers against the parameterless ToString with a string result, for the
                // wrapped token only.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, string>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "ToString", typeof(string));
            }
        }
        /// <summary>
        /// ShimMethodAttribute("TryGetPositionalValue")
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<int, bool> TryGetPositionalValueInt32Out
        {
            // OutFunc<int, bool> describes an out int written by the delegate and a bool result.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryGetPositionalValue", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
            set
            {
                // typeof(int).MakeByRefType() marks the int as the out parameter.
                // Uncurrify<PropertyToken, int, bool> adds the token in front while keeping that
                // out int.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Parsing.PropertyToken, int, bool>(value), typeof(global::Serilog.Parsing.PropertyToken), this.Instance, "TryGetPositionalValue", typeof(bool), typeof(int).MakeByRefType());
            }
        }
        /// <summary>
        /// AllInstances of <see cref="T:Serilog.Parsing.PropertyToken" />.
        /// </summary>
        public static class AllInstances
        {
            /// <summary>
            /// ShimMethodAttribute("get_Alignment")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, System.Nullable<global::Serilog.Parsing.Alignment>> AlignmentGet
            {
                // Type-wide getter detour. The delegate receives the token as its first argument,
                // so one delegate can answer differently per token.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Alignment", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Null instance with no Uncurrify: the delegate already takes the token and is
                    // used for every PropertyToken.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "get_Alignment", typeof(System.Nullable<global::Serilog.Parsing.Alignment>));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("get_Destructuring")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, global::Serilog.Parsing.Destructuring> DestructuringGet
            {
                // Attribute for the type-wide Destructuring getter detour.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Destructuring", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers get_Destructuring for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "get_Destructuring", typeof(global::Serilog.Parsing.Destructuring));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("Equals")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, object, bool> EqualsObject
            {
                // Attribute for the type-wide Equals(object) detour; the delegate gets both the
                // token and the object being compared.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Equals", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Selects Equals(object) by its single object parameter for every token.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "Equals", typeof(bool), typeof(object));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("get_Format")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, string> FormatGet
            {
                // Attribute for the type-wide Format getter detour.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Format", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers get_Format for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "get_Format", typeof(string));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("GetHashCode")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, int> GetHashCode01
            {
                // The 01 suffix keeps this static property's name apart from GetHashCode; the
                // member it targets is still GetHashCode.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("GetHashCode", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers the parameterless GetHashCode for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "GetHashCode", typeof(int));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("get_IsPositional")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, bool> IsPositionalGet
            {
                // Attribute for the type-wide IsPositional getter detour.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_IsPositional", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers get_IsPositional for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "get_IsPositional", typeof(bool));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("get_Length")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, int> LengthGet
            {
                // Attribute for the type-wide Length getter detour.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_Length", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers get_Length for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "get_Length", typeof(int));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("get_PropertyName")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, string> PropertyNameGet
            {
                // Attribute for the type-wide PropertyName getter detour.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("get_PropertyName", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers get_PropertyName for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "get_PropertyName", typeof(string));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("Render")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Parsing.PropertyToken, System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, System.IO.TextWriter, System.IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider
            {
                // Type-wide Render detour. The Action receives the token, the property dictionary,
                // the writer and the format provider.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("Render", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Uses the same parameter list and void return as the instance-level Render,
                    // with null so that every token is detoured.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "Render", typeof(void), typeof(System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(System.IO.TextWriter), typeof(System.IFormatProvider));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("ToString")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken, string> ToString01
            {
                // The 01 suffix keeps this static property's name apart from ToString; the member
                // it targets is still ToString.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("ToString", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // Registers the parameterless ToString for all tokens.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "ToString", typeof(string));
                }
            }
            /// <summary>
            /// ShimMethodAttribute("TryGetPositionalValue")
            /// </summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<global::Serilog.Parsing.PropertyToken, int, bool> TryGetPositionalValueInt32Out
            {
                // OutFunc<PropertyToken, int, bool>: the token in, an out int, and a bool result.
                [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("TryGetPositionalValue", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public)]
                set
                {
                    // The by-ref int matches the out parameter of TryGetPositionalValue, and the
                    // null instance applies the detour to every token.
                    global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Parsing.PropertyToken), null, "TryGetPositionalValue", typeof(bool), typeof(int).MakeByRefType());
                }
            }
        }
    }
}
