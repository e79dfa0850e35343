using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace Serilog.Events.Fakes
{
    /// <summary>Shim type for Serilog.Events.DictionaryValue</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of DictionaryValue")]
    [ShimClass(typeof(DictionaryValue))]
    public class ShimDictionaryValue : ShimBase<DictionaryValue>
    {
        #region Constructors
        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimDictionaryValue class.</summary>
        public ShimDictionaryValue()
        {
        }

        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimDictionaryValue class bound to the provided instance.</summary>
        /// <param name="instance">The instance of Serilog.Events.DictionaryValue that is shimmed.</param>
        public ShimDictionaryValue(DictionaryValue instance)
            : base(instance)
        {
        }
        #endregion
        #region Behaviors
        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.DictionaryValue to current by clearing all shim behaviors set by setting Behavior.</summary>
        public static void BehaveAsCurrent()
        {
            // Clears the type-wide shim behaviors set through Behavior, which undoes an earlier
            // BehaveAsNotImplemented.
            ShimDictionaryValue.Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.DictionaryValue to not implemented by setting Behavior to ShimBehaviors.NotImplemented.</summary>
        public static void BehaveAsNotImplemented()
        {
            // DictionaryValue members with no delegate of their own then count as not implemented
            // instead of running the real code.
            ShimDictionaryValue.Behavior = ShimBehaviors.NotImplemented;
        }
        #endregion

        #region Static Behavior
        /// <summary>Sets the static behavior of the type Serilog.Events.DictionaryValue</summary>
        public static IShimBehavior Behavior
        { 
            // Write-only: the previous type behavior cannot be read back, so a test that changes
            // it must know what to restore.
            set
            {
                ShimBehaviors.AttachToType((typeof(DictionaryValue)), value);
            }
        }
        #endregion

        /// <summary>
        /// Returns this so the call can be chained after construction.
        /// </summary>
        public ShimDictionaryValue Bind(IFormattable target)
        {
            // A null target is rejected before anything is registered with the runtime.
            if (target == null)
                throw new ArgumentNullException("target");

            // Binds this shim's instance to target's IFormattable members.
            ShimRuntime.Bind<Serilog.Events.DictionaryValue, Serilog.Events.Fakes.ShimDictionaryValue, System.IFormattable>(this, target);
            return this;
        }

        #region ConstructorIEnumerableOfKeyValuePairOfScalarValueLogEventPropertyValue
        /// <summary>Sets the behaviors for the constructor shim of Serilog.Events.DictionaryValue.DictionaryValue</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Events.DictionaryValue, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>>> ConstructorIEnumerableOfKeyValuePairOfScalarValueLogEventPropertyValue
        {
            // The instance argument below is null because a constructor shim applies to every
            // DictionaryValue built while it is set. The delegate receives the new object first,
            // then the elements.
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(DictionaryValue), null , ".ctor",  typeof(void), new Type[] {typeof(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>>)});
            }
        }        
        #endregion

        #region ElementsGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.DictionaryValue.Elements</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.Collections.Generic.IReadOnlyDictionary<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>> ElementsGet
        {
            [ShimMethod("get_Elements", 20)]
            set
            {
                // Uncurrify adapts this delegate, which has no instance parameter, to the
                // instance-first form the runtime expects. base.Instance confines the shim to the
                // bound object.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<DictionaryValue, System.Collections.Generic.IReadOnlyDictionary<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>>(value), typeof(DictionaryValue), base.Instance, "get_Elements",  typeof(System.Collections.Generic.IReadOnlyDictionary<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>), new Type[] {});
            }
        }
        #endregion

        #region RenderTextWriterStringIFormatProvider
        /// <summary>Sets the shim behaviors of method Serilog.Events.DictionaryValue.Render(TextWriter, String, IFormatProvider)</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.IO.TextWriter, System.String, System.IFormatProvider> RenderTextWriterStringIFormatProvider
        {
            [ShimMethod("Render", 20)]
            set
            {
                // The overload is picked by name, return type and the exact parameter array, so
                // only Render(TextWriter, String, IFormatProvider) is replaced.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<DictionaryValue, System.IO.TextWriter, System.String, System.IFormatProvider>(value), typeof(DictionaryValue), base.Instance, "Render",  typeof(void), new Type[] {typeof(System.IO.TextWriter), typeof(System.String), typeof(System.IFormatProvider)});
            }
        }        
        #endregion
        /// <summary>
        /// These setters pass a null instance, so they apply to every DictionaryValue. Their
        /// delegates take the target object as the first argument.
        /// </summary>
        public static class AllInstances
        {        
            #region ElementsGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.DictionaryValue.Elements</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<DictionaryValue, System.Collections.Generic.IReadOnlyDictionary<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>> ElementsGet
            {
                [ShimMethod("get_Elements", 20)]
                set
                {
                    // The delegate already takes the instance first, so it is registered as is,
                    // without Uncurrify.
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(DictionaryValue), (object)null, "get_Elements",  typeof(System.Collections.Generic.IReadOnlyDictionary<Serilog.Events.ScalarValue, Serilog.Events.LogEventPropertyValue>), new Type[] {});
                }
            }
            #endregion

            #region RenderTextWriterStringIFormatProvider
            /// <summary>Sets the behavior for the method RenderTextWriterStringIFormatProvider applying to all instances of Serilog.Events.DictionaryValue</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DictionaryValue, System.IO.TextWriter, System.String, System.IFormatProvider> RenderTextWriterStringIFormatProvider
            {
                [ShimMethod("Render", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(DictionaryValue), (object)null, "Render",  typeof(void), new Type[] {typeof(System.IO.TextWriter), typeof(System.String), typeof(System.IFormatProvider)});
                }
            }
            #endregion

        }

    }
}
