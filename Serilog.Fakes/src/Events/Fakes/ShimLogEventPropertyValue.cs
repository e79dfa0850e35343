using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Diagnostics;

namespace Serilog.Events.Fakes
{
    /// <summary>Shim type for Serilog.Events.LogEventPropertyValue</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LogEventPropertyValue")]
    [ShimClass(typeof(LogEventPropertyValue))]
    public class ShimLogEventPropertyValue : ShimBase<LogEventPropertyValue>
    {
        #region Constructors
        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimLogEventPropertyValue class bound to the provided instance.</summary>
        /// <param name="instance">The instance of Serilog.Events.LogEventPropertyValue that is shimmed.</param>
        public ShimLogEventPropertyValue(LogEventPropertyValue instance)
            : base(instance)
        {
        }
        #endregion
        #region Behaviors
        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LogEventPropertyValue to current by clearing all shim behaviors set by setting Behavior.</summary>
        public static void BehaveAsCurrent()
        {
            // Clears the type-wide shim behaviors set through Behavior, which undoes an earlier
            // BehaveAsNotImplemented.
            ShimLogEventPropertyValue.Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LogEventPropertyValue to not implemented by setting Behavior to ShimBehaviors.NotImplemented.</summary>
        public static void BehaveAsNotImplemented()
        {
            ShimLogEventPropertyValue.Behavior = ShimBehaviors.NotImplemented;
        }
        #endregion

        #region Static Behavior
        /// <summary>Sets the static behavior of the type Serilog.Events.LogEventPropertyValue</summary>
        public static IShimBehavior Behavior
        { 
            set
            {
                // There is no getter, so the old behavior cannot be saved before this is set.
                ShimBehaviors.AttachToType((typeof(LogEventPropertyValue)), value);
            }
        }
        #endregion

        /// <summary>
        /// Returns this so the call can be chained. This shim can only be created around an
        /// existing LogEventPropertyValue.
        /// </summary>
        public ShimLogEventPropertyValue Bind(IFormattable target)
        {
            // A null target is rejected before anything is registered with the runtime.
            if (target == null)
                throw new ArgumentNullException("target");

            ShimRuntime.Bind<Serilog.Events.LogEventPropertyValue, Serilog.Events.Fakes.ShimLogEventPropertyValue, System.IFormattable>(this, target);
            return this;
        }

        #region Constructor
        /// <summary>Sets the behaviors for the constructor shim of Serilog.Events.LogEventPropertyValue.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Events.LogEventPropertyValue> Constructor
        {
            // The parameterless constructor is not public, hence SetShimNonPublicInstance below.
            // While set, the delegate replaces it for every object whose construction runs through
            // it.
            [ShimMethod(".ctor", 36)]
            set
            {
                ShimRuntime.SetShimNonPublicInstance(value, typeof(LogEventPropertyValue), null , ".ctor",  typeof(void), new Type[] {});
            }
        }        
        #endregion

        #region ToString
        /// <summary>Gets or sets the value to be returned by shim of Serilog.Events.LogEventPropertyValue.ToString().</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> ToString
        {
            [ShimMethod("ToString", 20)]
            set
            {
                // The empty parameter array selects the parameterless ToString of the bound
                // instance only.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEventPropertyValue, System.String>(value), typeof(LogEventPropertyValue), base.Instance, "ToString",  typeof(System.String), new Type[] {});
            }
        }
        #endregion

        #region ToStringStringIFormatProvider
        /// <summary>Sets the return value of the method shim of Serilog.Events.LogEventPropertyValue.ToString(string, IFormatProvider) for this instance of Serilog.Events.LogEventPropertyValue.</summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.IFormatProvider, System.String> ToStringStringIFormatProvider
        {
            [ShimMethod("ToString", 20)]
            set
            {
                // The String and IFormatProvider parameter types select the two-argument ToString,
                // separately from the parameterless one.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEventPropertyValue, System.String, System.IFormatProvider, System.String>(value), typeof(LogEventPropertyValue), base.Instance, "ToString",  typeof(System.String), new Type[] {typeof(System.String), typeof(System.IFormatProvider)});
            }
        }        
        #endregion
        /// <summary>
        /// These setters pass a null instance, so each delegate applies to every
        /// LogEventPropertyValue and takes that object first.
        /// </summary>
        public static class AllInstances
        {        
            #region ToString0
            /// <summary>Sets the return value of the method shim of Serilog.Events.LogEventPropertyValue.ToString() for all instances of Serilog.Events.LogEventPropertyValue.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValue, System.String> ToString01
            {
                // ToString01 covers the parameterless ToString, selected by the empty parameter
                // array.
                [ShimMethod("ToString", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEventPropertyValue), (object)null, "ToString",  typeof(System.String), new Type[] {});
                }
            }
            #endregion

            #region ToStringStringIFormatProvider
            /// <summary>Sets the return value of the method shim of Serilog.Events.LogEventPropertyValue.ToString(string, IFormatProvider) for all instances of Serilog.Events.LogEventPropertyValue.</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventPropertyValue, System.String, System.IFormatProvider, System.String> ToStringStringIFormatProvider
            {
                [ShimMethod("ToString", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEventPropertyValue), (object)null, "ToString",  typeof(System.String), new Type[] {typeof(System.String), typeof(System.IFormatProvider)});
                }
            }
            #endregion

        }

    }
}
