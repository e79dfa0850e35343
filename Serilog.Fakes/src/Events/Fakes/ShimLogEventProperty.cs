using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Diagnostics;

namespace Serilog.Events.Fakes
{
    /// <summary>Shim type for Serilog.Events.LogEventProperty</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LogEventProperty")]
    [ShimClass(typeof(LogEventProperty))]
    public class ShimLogEventProperty : ShimBase<LogEventProperty>
    {
        #region Constructors
        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimLogEventProperty class.</summary>
        public ShimLogEventProperty()
        {
        }

        /// <summary>Initializes a new instance of the Serilog.Events.Fakes.ShimLogEventProperty class bound to the provided instance.</summary>
        /// <param name="instance">The instance of Serilog.Events.LogEventProperty that is shimmed.</param>
        public ShimLogEventProperty(LogEventProperty instance)
            : base(instance)
        {
        }
        #endregion
        #region Behaviors
        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LogEventProperty to current by clearing all shim behaviors set by setting Behavior.</summary>
        public static void BehaveAsCurrent()
        {
            // Clears the type-wide shim behaviors set through Behavior, which undoes an earlier
            // BehaveAsNotImplemented.
            ShimLogEventProperty.Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LogEventProperty to not implemented by setting Behavior to ShimBehaviors.NotImplemented.</summary>
        public static void BehaveAsNotImplemented()
        {
            ShimLogEventProperty.Behavior = ShimBehaviors.NotImplemented;
        }
        #endregion

        #region Static Behavior
        /// <summary>Sets the static behavior of the type Serilog.Events.LogEventProperty</summary>
        public static IShimBehavior Behavior
        { 
            // Write-only: the previous behavior cannot be read back, so a test has to know what to
            // restore.
            set
            {
                ShimBehaviors.AttachToType((typeof(LogEventProperty)), value);
            }
        }
        #endregion

        #region ConstructorStringLogEventPropertyValue
        /// <summary>Sets the behaviors for the constructor shim of Serilog.Events.LogEventProperty.LogEventProperty</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Serilog.Events.LogEventProperty, System.String, Serilog.Events.LogEventPropertyValue> ConstructorStringLogEventPropertyValue
        {
            // Registered with a null instance, so while set it runs for every LogEventProperty
            // built from a name and a value. The delegate receives the new object first.
            [ShimMethod(".ctor", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(value, typeof(LogEventProperty), null , ".ctor",  typeof(void), new Type[] {typeof(System.String), typeof(Serilog.Events.LogEventPropertyValue)});
            }
        }        
        #endregion
        #region IsValidNameString
        /// <summary>Sets the shim behaviors of method Serilog.Events.LogEventProperty.IsValidName(String)</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String, System.Boolean> IsValidNameString
        {
            // IsValidName is static, so it is registered with SetShimPublicStatic and no instance.
            // The delegate sees only the name, and its result replaces every call.
            [ShimMethod("IsValidName", 24)]
            set
            {
                ShimRuntime.SetShimPublicStatic(value, typeof(LogEventProperty), "IsValidName",  typeof(System.Boolean), new Type[] {typeof(System.String)});
            }
        }        
        #endregion

        #region NameGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEventProperty.Name</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<System.String> NameGet
        {
            [ShimMethod("get_Name", 20)]
            set
            {
                // Uncurrify adapts the instance-less delegate; base.Instance confines the
                // replacement to the bound property.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEventProperty, System.String>(value), typeof(LogEventProperty), base.Instance, "get_Name",  typeof(System.String), new Type[] {});
            }
        }
        #endregion

        #region ValueGet
        /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEventProperty.Value</summary>
       public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<Serilog.Events.LogEventPropertyValue> ValueGet
        {
            [ShimMethod("get_Value", 20)]
            set
            {
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<LogEventProperty, Serilog.Events.LogEventPropertyValue>(value), typeof(LogEventProperty), base.Instance, "get_Value",  typeof(Serilog.Events.LogEventPropertyValue), new Type[] {});
            }
        }
        #endregion
        /// <summary>
        /// These setters pass a null instance, so each delegate applies to every LogEventProperty
        /// and takes that object first.
        /// </summary>
        public static class AllInstances
        {        
            #region NameGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEventProperty.Name</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventProperty, System.String> NameGet
            {
                [ShimMethod("get_Name", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEventProperty), (object)null, "get_Name",  typeof(System.String), new Type[] {});
                }
            }
            #endregion

            #region ValueGet
            /// <summary>Gets or sets the value to be returned by the getter of shim of Serilog.Events.LogEventProperty.Value</summary>
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<LogEventProperty, Serilog.Events.LogEventPropertyValue> ValueGet
            {
                [ShimMethod("get_Value", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance((System.Delegate)value, typeof(LogEventProperty), (object)null, "get_Value",  typeof(Serilog.Events.LogEventPropertyValue), new Type[] {});
                }
            }
            #endregion

        }

    }
}
