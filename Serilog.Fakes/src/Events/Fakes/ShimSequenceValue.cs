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
    
    
    /// <summary>Shim class for Serilog.Events.SequenceValue</summary>
    [DebuggerNonUserCode()]
    [ShimClassAttribute(typeof(global::Serilog.Events.SequenceValue))]
    [DebuggerDisplay("Shim of SequenceValue")]
    public class ShimSequenceValue : ShimBase<@Serilog.Events.SequenceValue> {
        
        /// <summary>Initializes a new instance of the <see cref="ShimSequenceValue" /> class</summary>
        public ShimSequenceValue() {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimSequenceValue" /> class</summary>
        /// <param name="instance">Instance to attach to</param>
        public ShimSequenceValue(global::Serilog.Events.SequenceValue instance) : 
                base(instance) {
        }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsCurrent() { Behavior = ShimBehaviors.CurrentProxy; }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsNotImplemented() { Behavior =  ShimBehaviors.NotImplemented; }
        
        /// <summary>Gets or sets shim class behavior</summary>
        public static IShimBehavior Behavior { set { ShimBehaviors.AttachToType(typeof(@Serilog.Events.SequenceValue), value); } }

        /// <summary>Binds the shim to an existing instance.</summary>
        /// <param name="target">instance</param>
        /// <returns>this</returns>
        public ShimSequenceValue Bind(global::System.IFormattable target) {
            // A null target throws before anything is bound.
            if (target == null) {
                throw new global::System.ArgumentNullException("target");
            }
            // The type arguments name the shimmed type, this shim type and the interface whose
            // members are redirected to target.
            ShimRuntime.Bind<global::Serilog.Events.SequenceValue, ShimSequenceValue, global::System.IFormattable>(this, target);
            // Returns this so binding can be chained with delegate assignments.
            return this;
        }

        /// <summary>Gets or sets a delegate to be called when the SequenceValue` + ".ctor" method is run</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.SequenceValue, global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventPropertyValue>> ConstructorIEnumerableOfLogEventPropertyValue { 
            [ShimMethodAttribute(".ctor", 20)]
            set {
                // The delegate receives the new SequenceValue and the element sequence. The real
                // constructor body does not run, so no elements are stored unless the delegate
                // stores them.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.SequenceValue), null, ".ctor", typeof(void), new global::System.Type[] { typeof(global::System.Collections.Generic.IEnumerable<global::Serilog.Events.LogEventPropertyValue>)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the SequenceValue` + ".get_Elements" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventPropertyValue>> ElementsGet { 
            [ShimMethodAttribute("get_Elements", 20)]
            set {
                // The returned list is what Elements reports for the wrapped instance only. Other
                // sequences keep their real elements.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.SequenceValue, global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventPropertyValue>>(value))), typeof(@Serilog.Events.SequenceValue), Instance, "get_Elements", typeof(global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventPropertyValue>), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the SequenceValue` + "Render(global::System.IO.TextWriter,global::System.String,global::System.IFormatProvider)" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.TextWriter, string, global::System.IFormatProvider> RenderTextWriterStringIFormatProvider { 
            [ShimMethodAttribute("Render", 20)]
            set {
                // The parameter Type array must stay in the order TextWriter, string,
                // IFormatProvider to match this Render overload.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.SequenceValue, global::System.IO.TextWriter, string, global::System.IFormatProvider>(value))), typeof(@Serilog.Events.SequenceValue), Instance, "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(string), typeof(global::System.IFormatProvider)});
            }
        }
        
        /// <summary>Shim class for all instances of Serilog.Events.SequenceValue</summary>
        public static class AllInstances {
            
            /// <summary>Gets or sets a delegate to be called when the SequenceValue` + ".get_Elements" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.SequenceValue, global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventPropertyValue>> ElementsGet { 
                [ShimMethodAttribute("get_Elements", 20)]
                set {
                    // Passing null as the instance makes this detour cover every SequenceValue.
                    // The delegate receives the sequence as its first argument.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.SequenceValue), null, "get_Elements", typeof(global::System.Collections.Generic.IReadOnlyList<global::Serilog.Events.LogEventPropertyValue>), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the SequenceValue` + "Render(global::System.IO.TextWriter,global::System.String,global::System.IFormatProvider)" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.SequenceValue, global::System.IO.TextWriter, string, global::System.IFormatProvider> RenderTextWriterStringIFormatProvider { 
                [ShimMethodAttribute("Render", 20)]
                set {
                    // This is the type-wide Render. The sequence being rendered is passed ahead of
                    // writer, format string and provider.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.SequenceValue), null, "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(string), typeof(global::System.IFormatProvider)});
                }
            }
        }
    }
}
