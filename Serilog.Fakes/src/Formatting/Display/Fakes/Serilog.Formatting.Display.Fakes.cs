#pragma warning disable 1591

namespace Serilog.Formatting.Display.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Serilog;
    using Serilog.Events;
    using Serilog.Formatting;
    using Serilog.Formatting.Display;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    /// <summary>Shim type for Serilog.Formatting.Display.MessageTemplateTextFormatter </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(MessageTemplateTextFormatter))]
    [DebuggerDisplay("Shim of MessageTemplateTextFormatter")]
    [DebuggerNonUserCode]
    public class ShimMessageTemplateTextFormatter : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<MessageTemplateTextFormatter>
    {
        /// <summary>Surrogate for the instance constructor</summary>
        public ShimMessageTemplateTextFormatter()
        {
        }

        /// <summary>Surrogate for the instance constructor</summary>
        public ShimMessageTemplateTextFormatter(MessageTemplateTextFormatter instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the shim behavior to CurrentBehavior
        /// </summary>
        /// <seealso cref="Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.Current"/>
        public static void BehaveAsCurrent()
        {
            // This goes through the Behavior setter, so it applies to the whole
            // MessageTemplateTextFormatter type, not only to the wrapped instance.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the shim behavior to NotImplementedBehavior
        /// </summary>
        /// <seealso cref="Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented"/>
        public static void BehaveAsNotImplemented()
        {
            // After this, a call to any formatter member that has no delegate throws instead of
            // running the real code.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the shim behavior for all instances</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set {
                // The behavior is attached to the type, so it covers every instance, including
                // ones that have their own Format delegate set on other members.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(MessageTemplateTextFormatter), value);
            }
        }

        /// <summary>Sets the shim so that it calls the action defined by the callback</summary>
        public ShimMessageTemplateTextFormatter Bind(ITextFormatter target)
        {
            // Casting to object makes this a plain reference check, so no operator == can change
            // the result.
            if ((object)target == null)
            {
                throw new System.ArgumentNullException("target");
            }
            // The wrapped formatter's ITextFormatter members are sent to target's implementation;
            // for example, Format on this instance then runs target.Format.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<MessageTemplateTextFormatter, ShimMessageTemplateTextFormatter, ITextFormatter>(this, target);
            // Returning the shim lets a test chain Bind with further setup on the same object.
            return this;
        }

        /// <summary>Sets the implementation of Serilog.Formatting.Display.MessageTemplateTextFormatter.MessageTemplateTextFormatter(String outputTemplate, IFormatProvider formatProvider)</summary>
        public static FakesDelegates.Action<MessageTemplateTextFormatter, string, System.IFormatProvider> ConstructorStringIFormatProvider
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod(".ctor", 20)]
            set {
                // The null instance argument makes the detour cover every construction; the
                // delegate gets the new object first, followed by the template and the format
                // provider.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageTemplateTextFormatter), null, ".ctor", typeof(void), new Type[]{typeof(String), typeof(System.IFormatProvider)});
            }
        }

        /// <summary>Sets the implementation of Serilog.Formatting.Display.MessageTemplateTextFormatter.Format(LogEvent logEvent, TextWriter output)</summary>
        public FakesDelegates.Action<LogEvent, TextWriter> FormatLogEventTextWriter
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Format", 20)]
            set {
                // Uncurrify turns the two-argument delegate into one that also takes the
                // formatter, and base.Instance limits the detour to the wrapped object; for
                // example, setting (e, w) => w.Write("x") changes only that instance, while other
                // formatters run the real Format.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value.Uncurrify<MessageTemplateTextFormatter, LogEvent, TextWriter>(), typeof(MessageTemplateTextFormatter), base.Instance, "Format", typeof(void), new Type[]{typeof(LogEvent), typeof(System.IO.TextWriter)});
            }
        }

        /// <summary>Surrogate for all instance methods of Serilog.Formatting.Display.MessageTemplateTextFormatter</summary>
        public static class AllInstances
        {
            /// <summary>Sets the implementation of Serilog.Formatting.Display.MessageTemplateTextFormatter.Format(LogEvent logEvent, TextWriter output)</summary>
            public static FakesDelegates.Action<MessageTemplateTextFormatter, LogEvent, TextWriter> FormatLogEventTextWriter
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("Format", 20)]
                set {
                    // Here the instance argument is null, so the detour covers every formatter and
                    // the delegate already takes the receiving formatter as its first argument,
                    // with no Uncurrify needed.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(MessageTemplateTextFormatter), null, "Format", typeof(void), new Type[]{typeof(LogEvent), typeof(System.IO.TextWriter)});
                }
            }
        }
    }
    
    /// <summary>Shim type for Serilog.Formatting.Display.OutputProperties </summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClass(typeof(OutputProperties))]
    [DebuggerDisplay("Shim of OutputProperties")]
    [DebuggerNonUserCode]
    public sealed class ShimOutputProperties : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase
    {
        /// <summary>
        /// As in ShimMatching, the private constructor means OutputProperties is reached only
        /// through the static members.
        /// </summary>
        private ShimOutputProperties()
            : base(typeof(OutputProperties))
        {
        }

        /// <summary>
        /// Sets the shim behavior to CurrentBehavior
        /// </summary>
        /// <seealso cref="Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.Current"/>
        public static void BehaveAsCurrent()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the shim behavior to NotImplementedBehavior
        /// </summary>
        /// <seealso cref="Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented"/>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the shim behavior for all instances</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set {
                // Attached to the OutputProperties type, this covers its static
                // GetOutputProperties when no delegate is set.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(OutputProperties), value);
            }
        }

        /// <summary>Sets the implementation of Serilog.Formatting.Display.OutputProperties.GetOutputProperties(LogEvent logEvent)</summary>
        public static FakesDelegates.Func<LogEvent, IReadOnlyDictionary<String, LogEventPropertyValue>> GetOutputPropertiesLogEvent
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("GetOutputProperties", 24)]
            set {
                // The declared return type IReadOnlyDictionary<string, LogEventPropertyValue> and
                // the single LogEvent parameter must both match the real method for the detour to
                // be found.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(OutputProperties), "GetOutputProperties", typeof(System.Collections.Generic.IReadOnlyDictionary<string, Serilog.Events.LogEventPropertyValue>), new Type[]{typeof(LogEvent)});
            }
        }
    }
    
    /// <summary>Stub type of Serilog.Formatting.Display.MessageTemplateTextFormatter </summary>
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(MessageTemplateTextFormatter))]
    [DebuggerDisplay("Stub of MessageTemplateTextFormatter")]
    [DebuggerNonUserCode]
    public class StubMessageTemplateTextFormatter : MessageTemplateTextFormatter, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<MessageTemplateTextFormatter>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>Sets the stub of MessageTemplateTextFormatter.MessageTemplateTextFormatter(String outputTemplate, IFormatProvider formatProvider)</summary>
        public StubMessageTemplateTextFormatter(String outputTemplate, IFormatProvider formatProvider)
            : base(outputTemplate, formatProvider)
        {
            // The body of InitializeStub is empty, so the stub's state is only the field defaults:
            // CallBase false, and no behavior or observer of its own.
            this.InitializeStub();
        }

        /// <summary>Gets or sets a value that indicates whether the base method should be called instead of the fallback behavior</summary>
        public bool CallBase
        {
            get {
                return this.___callBase;
            }
            set {
                this.___callBase = value;
            }
        }

        /// <summary>Initializes the stub</summary>
        private void InitializeStub()
        {
        }

        /// <summary>Gets or sets the instance behavior.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            get {
                // A null field falls back to the current global default, read again on each get,
                // so a stub with no behavior of its own follows later changes to that default.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(___instanceBehavior);
            }
            set {
                ___instanceBehavior = value;
            }
        }
        
        /// <summary>Gets or sets the instance observer.</summary>
        public Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get {
                // The observer is resolved the same way: the value stored on this stub if any,
                // otherwise the current global default.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(___instanceObserver);
            }
            set {
                ___instanceObserver = value;
            }
        }
        
        /// <summary>
        /// Starts false, so unless a test sets CallBase the stub does not choose the base code over
        /// the fallback behavior.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Null until set, which is what makes InstanceBehavior fall back to the global default.
        /// </summary>
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
    }
}
