using Microsoft.QualityTools.Testing.Fakes.Shims;
using Serilog.Debugging;
using System;
using System.Diagnostics;

namespace Serilog.Debugging.Fakes
{
    /// <summary>Shim type for Serilog.Debugging.SelfLog.</summary>
    [ShimClass(typeof(SelfLog))]
    [DebuggerDisplay("Shim of SelfLog")]
    [DebuggerNonUserCode]
    public sealed class ShimSelfLog : ShimBase
    {
        /// <summary>
        /// Private and never called here: the type is used only through its static members.
        /// </summary>
        private ShimSelfLog()
            : base(typeof(SelfLog))
        {
            
        }

        /// <summary>Sets the behavior of the shim type to <see cref = "IShimBehavior.CurrentProxy"/>.</summary>
        public static void BehaveAsCurrent()
        {
            // Calls on unshimmed SelfLog members go to the current proxy behavior.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the behavior of the shim type to <see cref = "IShimBehavior.NotImplemented"/>.</summary>
        public static void BehaveAsNotImplemented()
        {
            // Calls on unshimmed SelfLog members throw as not implemented.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Gets or sets the behavior of the shim type.</summary>
        public static IShimBehavior Behavior
        {
			set
			{
				// Write-only, and it attaches to the SelfLog type as a whole, so it covers every
				// static member without a delegate.
				ShimBehaviors.AttachToType(typeof(SelfLog), value);
			}
        }

        /// <summary>Sets the shim delegate for Serilog.Debugging.SelfLog.Disable().</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action Disable
        {
            [ShimMethod("Disable",24)]
            set
            {
                // The empty Type[] selects the parameterless Disable.
                ShimRuntime.SetShimPublicStatic(value, typeof(SelfLog), "Disable", typeof(void), new Type[]
				{
				});
            }
        }

        /// <summary>Sets the shim delegate for Serilog.Debugging.SelfLog.Enable(Action&lt;String&gt; onLog).</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<Action<String>> EnableActionOfString
        {
            [ShimMethod("Enable",24)]
            set
            {
                // Disambiguated from the TextWriter overload by the Type[], so this delegate
                // replaces only Enable(Action<String>).
                ShimRuntime.SetShimPublicStatic(value, typeof(SelfLog), "Enable", typeof(void), new Type[]
				{
					typeof(Action<String>)
				});
            }
        }

        /// <summary>Sets the shim delegate for Serilog.Debugging.SelfLog.Enable(TextWriter output).</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.IO.TextWriter> EnableTextWriter
        {
            [ShimMethod("Enable",24)]
            set
            {
                // Same method name as the overload above; the TextWriter parameter type decides
                // which one is detoured.
                ShimRuntime.SetShimPublicStatic(value, typeof(SelfLog), "Enable", typeof(void), new Type[]
				{
					typeof(System.IO.TextWriter)
				});
            }
        }

        /// <summary>Sets the shim delegate for Serilog.Debugging.SelfLog.Out set accessor.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<System.IO.TextWriter> OutSetTextWriter
        {
            [ShimMethod("set_Out",24)]
            set
            {
                // The property setter is detoured by its accessor name, set_Out; reads of Out are
                // not affected by this delegate.
                ShimRuntime.SetShimPublicStatic(value, typeof(SelfLog), "set_Out", typeof(void), new Type[]
				{
					typeof(System.IO.TextWriter)
				});
            }
        }

        /// <summary>Sets the shim delegate for Serilog.Debugging.SelfLog.WriteLine(String format, Object arg0, Object arg1, Object arg2).</summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<string, object, object, object> WriteLineStringObjectObjectObject
        {
            [ShimMethod("WriteLine",24)]
            set
            {
                // Only the overload taking a format and exactly three object arguments is detoured
                // by this delegate.
                ShimRuntime.SetShimPublicStatic(value, typeof(SelfLog), "WriteLine", typeof(void), new Type[]
				{
					typeof(String),
					typeof(Object),
					typeof(Object),
					typeof(Object)
				});
            }
        }
    }
}
