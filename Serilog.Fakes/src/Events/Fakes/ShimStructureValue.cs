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
    
    
    /// <summary>Shim class for Serilog.Events.StructureValue</summary>
    [DebuggerNonUserCode()]
    [ShimClassAttribute(typeof(global::Serilog.Events.StructureValue))]
    [DebuggerDisplay("Shim of StructureValue")]
    public class ShimStructureValue : ShimBase<@Serilog.Events.StructureValue> {
        
        /// <summary>Initializes a new instance of the <see cref="ShimStructureValue" /> class</summary>
        public ShimStructureValue() {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimStructureValue" /> class</summary>
        /// <param name="instance">Instance to attach to</param>
        public ShimStructureValue(global::Serilog.Events.StructureValue instance) : 
                base(instance) {
        }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsCurrent() { Behavior = ShimBehaviors.CurrentProxy; }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsNotImplemented() { Behavior =  ShimBehaviors.NotImplemented; }
        
        /// <summary>Gets or sets shim class behavior</summary>
        public static IShimBehavior Behavior { set { ShimBehaviors.AttachToType(typeof(@Serilog.Events.StructureValue), value); } }

        /// <summary>Binds the shim to an existing instance.</summary>
        /// <param name="target">instance</param>
        /// <returns>this</returns>
        public ShimStructureValue Bind(global::System.IFormattable target) {
            // A null target throws before anything is bound.
            if (target == null) {
                throw new global::System.ArgumentNullException("target");
            }
            // The type arguments name the shimmed type, this shim type and the interface whose
            // members are redirected to target.
            ShimRuntime.Bind<global::Serilog.Events.StructureValue, ShimStructureValue, global::System.IFormattable>(this, target);
            // Returns this so binding can be chained with delegate assignments.
            return this;
        }

        /// <summary>Gets or sets a delegate to be called when the StructureValue` + ".ctor" method is run</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.StructureValue, global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>, string> ConstructorIEnumerableOfLogEventPropertyString { 
            [ShimMethodAttribute(".ctor", 20)]
            set {
                // The Type array order is property sequence, then the type-tag string. The
                // delegate replaces the real constructor body for every StructureValue created.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.StructureValue), null, ".ctor", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventProperty>), typeof(string)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the StructureValue` + ".get_Properties" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventProperty>> PropertiesGet { 
            [ShimMethodAttribute("get_Properties", 20)]
            set {
                // The returned list stands in for Properties on the wrapped instance only.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.StructureValue, global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventProperty>>(value))), typeof(@Serilog.Events.StructureValue), Instance, "get_Properties", typeof(global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventProperty>), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the StructureValue` + "Render(global::System.IO.TextWriter,global::Serilog.Events.LogEventProperty,global::System.IFormatProvider)" method is run</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.TextWriter, global::Serilog.Events.LogEventProperty, global::System.IFormatProvider> RenderTextWriterLogEventPropertyIFormatProvider { 
            [ShimMethodAttribute("Render", 40)]
            set {
                // This Render is a non-public static overload, so there is no instance, no
                // Uncurrify and no AllInstances counterpart, and one registration already covers
                // every call. Its LogEventProperty second parameter is what separates it from the
                // instance Render.
                ShimRuntime.SetShimNonPublicStatic(((global::System.Delegate)(value)), typeof(@Serilog.Events.StructureValue), "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(global::Serilog.Events.LogEventProperty), typeof(global::System.IFormatProvider)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the StructureValue` + "Render(global::System.IO.TextWriter,global::System.String,global::System.IFormatProvider)" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.TextWriter, string, global::System.IFormatProvider> RenderTextWriterStringIFormatProvider { 
            [ShimMethodAttribute("Render", 20)]
            set {
                // This is the instance Render taking a format string, limited to the wrapped
                // structure. The static overload above is registered independently.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.StructureValue, global::System.IO.TextWriter, string, global::System.IFormatProvider>(value))), typeof(@Serilog.Events.StructureValue), Instance, "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(string), typeof(global::System.IFormatProvider)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the StructureValue` + ".get_TypeTag" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string> TypeTagGet { 
            [ShimMethodAttribute("get_TypeTag", 20)]
            set {
                // Only the wrapped structure reports this delegate's value as its type tag.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.StructureValue, string>(value))), typeof(@Serilog.Events.StructureValue), Instance, "get_TypeTag", typeof(string), new global::System.Type[] {});
            }
        }
        
        /// <summary>Shim class for all instances of Serilog.Events.StructureValue</summary>
        public static class AllInstances {
            
            /// <summary>Gets or sets a delegate to be called when the StructureValue` + ".get_Properties" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.StructureValue, global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventProperty>> PropertiesGet { 
                [ShimMethodAttribute("get_Properties", 20)]
                set {
                    // The detour covers every StructureValue. The delegate receives the structure
                    // whose properties are read.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.StructureValue), null, "get_Properties", typeof(global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventProperty>), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the StructureValue` + "Render(global::System.IO.TextWriter,global::System.String,global::System.IFormatProvider)" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.StructureValue, global::System.IO.TextWriter, string, global::System.IFormatProvider> RenderTextWriterStringIFormatProvider { 
                [ShimMethodAttribute("Render", 20)]
                set {
                    // This is the type-wide instance Render. It does not affect the static
                    // per-property Render, which has its own registration.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.StructureValue), null, "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(string), typeof(global::System.IFormatProvider)});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the StructureValue` + ".get_TypeTag" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.StructureValue, string> TypeTagGet { 
                [ShimMethodAttribute("get_TypeTag", 20)]
                set {
                    // Every StructureValue's TypeTag getter returns what this delegate yields.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.StructureValue), null, "get_TypeTag", typeof(string), new global::System.Type[] {});
                }
            }
        }
    }
}
