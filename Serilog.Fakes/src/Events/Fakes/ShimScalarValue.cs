namespace Serilog.Events.Fakes {
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Events;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;
    using System.Security.Permissions;
    
    
    /// <summary>Shim class for Serilog.Events.ScalarValue</summary>
    [DebuggerNonUserCode()]
    [ShimClassAttribute(typeof(global::Serilog.Events.ScalarValue))]
    [DebuggerDisplay("Shim of ScalarValue")]
    public class ShimScalarValue : ShimBase<@Serilog.Events.ScalarValue> {
        
        /// <summary>Initializes a new instance of the <see cref="ShimScalarValue" /> class</summary>
        public ShimScalarValue() {
        }

        /// <summary>Initializes a new instance of the <see cref="ShimScalarValue" /> class</summary>
        /// <param name="instance">Instance to attach to</param>
        public ShimScalarValue(global::Serilog.Events.ScalarValue instance) : 
                base(instance) {
        }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsCurrent() { Behavior = ShimBehaviors.CurrentProxy; }
        
        /// <summary>Set shim class behavior</summary>
        public static void BehaveAsNotImplemented() { Behavior =  ShimBehaviors.NotImplemented; }
        
        /// <summary>Gets or sets shim class behavior</summary>
        public static IShimBehavior Behavior { set { ShimBehaviors.AttachToType(typeof(@Serilog.Events.ScalarValue), value); } }

        /// <summary>Binds the shim to an existing instance.</summary>
        /// <param name="target">instance</param>
        /// <returns>this</returns>
        public ShimScalarValue Bind(global::System.IFormattable target) {
            // A null target throws before ShimRuntime.Bind is reached, so nothing is registered.
            if (target == null) {
                throw new global::System.ArgumentNullException("target");
            }
            // The type arguments name the shimmed type, this shim type and the interface whose
            // members are redirected to target.
            ShimRuntime.Bind<global::Serilog.Events.ScalarValue, ShimScalarValue, global::System.IFormattable>(this, target);
            // Returning this lets Bind be chained with further delegate assignments.
            return this;
        }

        /// <summary>Gets or sets a delegate to be called when the ScalarValue` + ".ctor" method is run</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.ScalarValue, object> ConstructorObject { 
            [ShimMethodAttribute(".ctor", 20)]
            set {
                // The delegate receives the new ScalarValue and the raw constructor argument. Any
                // initialisation done by the real constructor is skipped unless the delegate does
                // it.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.ScalarValue), null, ".ctor", typeof(void), new global::System.Type[] { typeof(object)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the ScalarValue` + "Equals" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object, bool> EqualsObject { 
            [ShimMethodAttribute("Equals", 20)]
            set {
                // Equals and GetHashCode are detoured separately. When hashed collections are
                // involved, keep the two consistent: objects that compare equal must return the
                // same hash code.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.ScalarValue, object, bool>(value))), typeof(@Serilog.Events.ScalarValue), Instance, "Equals", typeof(bool), new global::System.Type[] { typeof(object)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the ScalarValue` + "GetHashCode" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> GetHashCode { 
            [ShimMethodAttribute("GetHashCode", 20)]
            set {
                // Only the wrapped instance's hash code changes. Other ScalarValue objects still
                // hash as before.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.ScalarValue, int>(value))), typeof(@Serilog.Events.ScalarValue), Instance, "GetHashCode", typeof(int), new global::System.Type[] {});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the ScalarValue` + "Render(global::System.IO.TextWriter,global::System.String,global::System.IFormatProvider)" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.IO.TextWriter, string, global::System.IFormatProvider> RenderTextWriterStringIFormatProvider { 
            [ShimMethodAttribute("Render", 20)]
            set {
                // The format string is the middle parameter. The Type array must keep the order
                // TextWriter, string, IFormatProvider to match this Render.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.ScalarValue, global::System.IO.TextWriter, string, global::System.IFormatProvider>(value))), typeof(@Serilog.Events.ScalarValue), Instance, "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(string), typeof(global::System.IFormatProvider)});
            }
        }

        /// <summary>Gets or sets a delegate to be called when the ScalarValue` + ".get_Value" method is run</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<object> ValueGet { 
            [ShimMethodAttribute("get_Value", 20)]
            set {
                // The returned object stands in for Value on the wrapped instance only.
                ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(global::Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::Serilog.Events.ScalarValue, object>(value))), typeof(@Serilog.Events.ScalarValue), Instance, "get_Value", typeof(object), new global::System.Type[] {});
            }
        }
        
        /// <summary>Shim class for all instances of Serilog.Events.ScalarValue</summary>
        public static class AllInstances {
            
            /// <summary>Gets or sets a delegate to be called when the ScalarValue` + "Equals" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.ScalarValue, object, bool> EqualsObject { 
                [ShimMethodAttribute("Equals", 20)]
                set {
                    // The delegate gets the ScalarValue whose Equals is called first and the
                    // compared object second, for every instance.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.ScalarValue), null, "Equals", typeof(bool), new global::System.Type[] { typeof(object)});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the ScalarValue` + "GetHashCode" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.ScalarValue, int> GetHashCode01 { 
                [ShimMethodAttribute("GetHashCode", 20)]
                set {
                    // Set this together with EqualsObject when changing equality for all
                    // instances, so hashing and comparison keep agreeing.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.ScalarValue), null, "GetHashCode", typeof(int), new global::System.Type[] {});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the ScalarValue` + "Render(global::System.IO.TextWriter,global::System.String,global::System.IFormatProvider)" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.ScalarValue, global::System.IO.TextWriter, string, global::System.IFormatProvider> RenderTextWriterStringIFormatProvider { 
                [ShimMethodAttribute("Render", 20)]
                set {
                    // Every ScalarValue renders through this delegate. The instance comes first,
                    // then writer, format string and provider.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.ScalarValue), null, "Render", typeof(void), new global::System.Type[] { typeof(global::System.IO.TextWriter), typeof(string), typeof(global::System.IFormatProvider)});
                }
            }

            /// <summary>Gets or sets a delegate to be called when the ScalarValue` + ".get_Value" method is run</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::Serilog.Events.ScalarValue, object> ValueGet { 
                [ShimMethodAttribute("get_Value", 20)]
                set {
                    // Every ScalarValue's Value getter returns what this delegate yields.
                    ShimRuntime.SetShimPublicInstance(((global::System.Delegate)(value)), typeof(@Serilog.Events.ScalarValue), null, "get_Value", typeof(object), new global::System.Type[] {});
                }
            }
        }
    }
}
