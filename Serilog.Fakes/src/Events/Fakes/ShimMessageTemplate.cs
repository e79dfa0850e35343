namespace Serilog.Events.Fakes {
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Events;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;
    using System.Security.Permissions;
    
    
    /// <summary>Shim class for Serilog.Events.MessageTemplate</summary>
    [DebuggerNonUserCode()]
    [ShimClassAttribute(typeof(global::Serilog.Events.MessageTemplate))]
    [DebuggerDisplay("Shim of MessageTemplate")]
    public class ShimMessageTemplate : ShimBase<@Serilog.Events.MessageTemplate> {
        
        /// <summary>Initializes a new instance of the <see cref="ShimMessageTemplate" /> class</summary>
        public ShimMessageTemplate() {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimMessageTemplate" /> class</summary>
        /// <param name="instance">Instance to attach to</param>
        public ShimMessageTemplate(global::Serilog.Events.MessageTemplate instance) : 
                base(instance) {
        }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsCurrent() { Behavior = ShimBehaviors.CurrentProxy; }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsNotImplemented() { Behavior =  ShimBehaviors.NotImplemented; }
        
        /// <summary>Gets or sets shim class behavior</summary>
        public static IShimBehavior Behavior { set { ShimBehaviors.AttachToType(typeof(@Serilog.Events.MessageTemplate), value); } }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".ctor" method is run</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>> ConstructorIEnumerableOfMessageTemplateToken { 
            [ShimMethodAttribute(".ctor", 20)]
            set {
                // Constructor detours are static and pass null as the instance because no object
                // exists yet. The delegate receives the newly allocated MessageTemplate first and
                // runs in place of the real constructor body for every construction. Like every
                // registration here, it only holds inside an active ShimsContext.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, ".ctor", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".ctor" method is run</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.MessageTemplate, string, global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>> ConstructorStringIEnumerableOfMessageTemplateToken { 
            [ShimMethodAttribute(".ctor", 20)]
            set {
                // The Type array is the only thing separating this constructor from the
                // one-argument overload above, so it must list string and then the token sequence
                // in exactly that order.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, ".ctor", typeof(void), new global::System.Type[] { typeof(string), typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "GetElementsOfTypeToArray" method is run</summary>
        [ShimMethodAttribute("GetElementsOfTypeToArray", 40)]
        public static void GetElementsOfTypeToArrayOf1ObjectArray<TResult>(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object[], TResult[]> shim)
            where TResult : class {

            // Generic methods are shimmed per closed instantiation. The type argument is passed on
            // its own, so a delegate set for one TResult does not cover calls made with a
            // different TResult.
            global::System.Type[] typeArguments = new global::System.Type[1];
            typeArguments[0] = typeof(TResult);
            // The method is looked up by name, type arguments, return type TResult[] and the
            // single object[] parameter. All four must agree with the target for this registration
            // to apply.
            ShimRuntime.SetGenericShimNonPublicStatic(((global::System.Delegate)(shim)), typeof(@Serilog.Events.MessageTemplate), "GetElementsOfTypeToArray", typeArguments, typeof(TResult[]), new global::System.Type[] { typeof(object[])});
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_NamedProperties" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken[]> NamedPropertiesGet { 
            [ShimMethodAttribute("get_NamedProperties", 36)]
            set {
                // NamedProperties is non-public, hence the non-public registration. Uncurrify
                // adapts the receiver-less Func into one the runtime can call with the instance.
                // Passing Instance limits the detour to the template this shim wraps.
                ShimRuntime.SetShimNonPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, global::Serilog.Parsing.PropertyToken[]>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "get_NamedProperties", typeof(global::Serilog.Parsing.PropertyToken[]), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_PositionalProperties" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Parsing.PropertyToken[]> PositionalPropertiesGet { 
            [ShimMethodAttribute("get_PositionalProperties", 36)]
            set {
                // Only the wrapped template is affected, as with NamedProperties. Every other
                // template keeps the real getter unless AllInstances.PositionalPropertiesGet is
                // also set.
                ShimRuntime.SetShimNonPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, global::Serilog.Parsing.PropertyToken[]>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "get_PositionalProperties", typeof(global::Serilog.Parsing.PropertyToken[]), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "Render(global::System.Collections.Generic.IReadOnlyDictionary`2<global::System.String, global::Serilog.Events.LogEventPropertyValue>,global::System.IFormatProvider)" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IFormatProvider, string> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueIFormatProvider { 
            [ShimMethodAttribute("Render", 20)]
            set {
                // Both Render overloads share a name, so the parameter Type array alone selects
                // this two-argument form. The delegate's return value becomes the rendered string
                // for this instance.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IFormatProvider, string>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "Render", typeof(string), new global::System.Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(global::System.IFormatProvider)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "Render(global::System.Collections.Generic.IReadOnlyDictionary`2<global::System.String, global::Serilog.Events.LogEventPropertyValue>,global::System.IO.TextWriter,global::System.IFormatProvider)" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider { 
            [ShimMethodAttribute("Render", 20)]
            set {
                // This overload returns void and adds a TextWriter between the dictionary and the
                // provider. Whatever a test expects to find on the writer must be written by the
                // delegate itself.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "Render", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(global::System.IO.TextWriter), typeof(global::System.IFormatProvider)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_Text" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> TextGet { 
            [ShimMethodAttribute("get_Text", 20)]
            set {
                // Only calls on the wrapped instance are redirected. Other MessageTemplate objects
                // keep the real Text getter.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, string>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "get_Text", typeof(string), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "ToString" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> ToString { 
            [ShimMethodAttribute("ToString", 20)]
            set {
                // The runtime keys this detour on the method name "ToString" with no parameters.
                // It applies to the wrapped template only.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, string>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "ToString", typeof(string), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_Tokens" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>> TokensGet { 
            [ShimMethodAttribute("get_Tokens", 20)]
            set {
                // Whatever sequence the delegate returns is what callers enumerate as this
                // instance's tokens.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>>(value))), typeof(@Serilog.Events.MessageTemplate), Instance, "get_Tokens", typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>), new global::System.Type[] {});
            }
        }
        
        /// <summary>Shim class for all instances of Serilog.Events.MessageTemplate</summary>
        public static class AllInstances {
            
            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_NamedProperties" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.MessageTemplate, global::Serilog.Parsing.PropertyToken[]> NamedPropertiesGet { 
                [ShimMethodAttribute("get_NamedProperties", 36)]
                set {
                    // AllInstances registrations pass null as the instance, so the detour covers
                    // every MessageTemplate. The delegate takes the target object as an explicit
                    // first parameter, so no Uncurrify is needed.
                    ShimRuntime.SetShimNonPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "get_NamedProperties", typeof(global::Serilog.Parsing.PropertyToken[]), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_PositionalProperties" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.MessageTemplate, global::Serilog.Parsing.PropertyToken[]> PositionalPropertiesGet { 
                [ShimMethodAttribute("get_PositionalProperties", 36)]
                set {
                    // This is a non-public getter detoured for every template. The first delegate
                    // argument is the template whose positional properties are being read.
                    ShimRuntime.SetShimNonPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "get_PositionalProperties", typeof(global::Serilog.Parsing.PropertyToken[]), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "Render(global::System.Collections.Generic.IReadOnlyDictionary`2<global::System.String, global::Serilog.Events.LogEventPropertyValue>,global::System.IFormatProvider)" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IFormatProvider, string> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueIFormatProvider { 
                [ShimMethodAttribute("Render", 20)]
                set {
                    // This is the type-wide form of the two-argument Render. The delegate gets the
                    // template first, then the property dictionary and the format provider.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "Render", typeof(string), new global::System.Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(global::System.IFormatProvider)});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "Render(global::System.Collections.Generic.IReadOnlyDictionary`2<global::System.String, global::Serilog.Events.LogEventPropertyValue>,global::System.IO.TextWriter,global::System.IFormatProvider)" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider { 
                [ShimMethodAttribute("Render", 20)]
                set {
                    // The Type array must keep the declared order of dictionary, writer and
                    // provider. That order is what picks this void overload over the
                    // string-returning one.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "Render", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>), typeof(global::System.IO.TextWriter), typeof(global::System.IFormatProvider)});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_Text" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.MessageTemplate, string> TextGet { 
                [ShimMethodAttribute("get_Text", 20)]
                set {
                    // This applies to every template's Text getter, including templates created
                    // inside the code under test.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "get_Text", typeof(string), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + "ToString" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.MessageTemplate, string> ToString01 { 
                [ShimMethodAttribute("ToString", 20)]
                set {
                    // The registration is keyed on the string "ToString", not on this property's
                    // name. It covers every template.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "ToString", typeof(string), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the MessageTemplate` + ".get_Tokens" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.MessageTemplate, global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>> TokensGet { 
                [ShimMethodAttribute("get_Tokens", 20)]
                set {
                    // Every template's Tokens getter returns what this delegate yields.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.MessageTemplate), null, "get_Tokens", typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Parsing.MessageTemplateToken>), new global::System.Type[] {});
                }
            }
        }
    }
}
