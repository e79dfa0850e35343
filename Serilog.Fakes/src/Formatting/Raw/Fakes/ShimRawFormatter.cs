/*
 * Lets tests swap RawFormatter's constructor and its Format(LogEvent, TextWriter) method for
 * delegates, through the Fakes shim runtime. Each delegate is registered with ShimRuntime under a
 * method name, a return type and parameter types. The instance property passes Instance, so it
 * affects only the wrapped object. Constructor and AllInstances pass null, so they affect every
 * RawFormatter. Behavior and the two BehaveAs methods attach a fallback to the whole type.
 */
#pragma warning disable 1591

namespace Serilog.Formatting.Raw.Fakes
{
    using System;
    using System.Diagnostics;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;

    [ShimClass(typeof(global::Serilog.Formatting.Raw.RawFormatter))]
    [DebuggerDisplay("Shim of RawFormatter")]
    [DebuggerNonUserCode]
    public class ShimRawFormatter : ShimBase<global::Serilog.Formatting.Raw.RawFormatter>
    {
        public ShimRawFormatter()
        {
        }

        public ShimRawFormatter(global::Serilog.Formatting.Raw.RawFormatter instance) : base(instance)
        {
        }

        public static void BehaveAsCurrent()
        {
            Behavior = ShimBehaviors.CurrentProxy;
        }

        public static void BehaveAsNotImplemented()
        {
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Write-only: the value is attached to the RawFormatter type itself, not to Instance, so
        /// it reaches every object of that type.
        /// </summary>
        public static IShimBehavior Behavior
        { 
            set
            { 
                ShimBehaviors.AttachToType(typeof(global::Serilog.Formatting.Raw.RawFormatter), value);
            }
        }

        public ShimRawFormatter Bind(global::Serilog.Formatting.ITextFormatter target) 
        {
            // The null check runs before ShimRuntime is touched, so a null target registers
            // nothing.
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            ShimRuntime.Bind<global::Serilog.Formatting.Raw.RawFormatter, ShimRawFormatter, global::Serilog.Formatting.ITextFormatter>(this, target);
            // Returns this so that the binding can be chained with delegate assignments.
            return this;
        }

        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Raw.RawFormatter> Constructor
        {
            [ShimMethod(".ctor", 20)]
            set
            {
                // The empty Type array matches only the parameterless constructor. The null
                // instance makes the delegate run for every RawFormatter built.
                ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Formatting.Raw.RawFormatter), null, ".ctor", typeof(void), new Type[0]);
            }
        }

        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Events.LogEvent, global::System.IO.TextWriter> FormatLogEventTextWriter
        {
            [ShimMethod("Format", 20)]
            set
            {
                // Uncurrify adapts the two-argument delegate to the runtime's form, which takes
                // the RawFormatter as its first argument.
                ShimRuntime.SetShimPublicInstance(FakesExtensions.Uncurrify<global::Serilog.Formatting.Raw.RawFormatter, global::Serilog.Events.LogEvent, global::System.IO.TextWriter>(value), typeof(global::Serilog.Formatting.Raw.RawFormatter), Instance, "Format", typeof(void), typeof(global::Serilog.Events.LogEvent), typeof(global::System.IO.TextWriter));
            }
        }

        /// <summary>
        /// Here each delegate receives the RawFormatter as its first argument, because one
        /// registration serves all objects.
        /// </summary>
        public static class AllInstances
        {
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::Serilog.Formatting.Raw.RawFormatter, global::Serilog.Events.LogEvent, global::System.IO.TextWriter> FormatLogEventTextWriter
            {
                [ShimMethod("Format", 20)]
                set
                {
                    ShimRuntime.SetShimPublicInstance(value, typeof(global::Serilog.Formatting.Raw.RawFormatter), null, "Format", typeof(void), typeof(global::Serilog.Events.LogEvent), typeof(global::System.IO.TextWriter));
                }
            }
        }
    }
}
#pragma warning restore 1591
