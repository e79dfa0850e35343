using System;
using System.Collections.Generic;
using Serilog.Events;
using Serilog.Parsing;
using System.IO;

namespace Serilog.Parsing.Fakes
{
    /// <summary>
    /// Stub type of Serilog.Parsing.MessageTemplateToken
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Serilog.Parsing.MessageTemplateToken))]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.DebuggerDisplay("Stub of MessageTemplateToken")]
    public class StubMessageTemplateToken : global::Serilog.Parsing.MessageTemplateToken, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Serilog.Parsing.MessageTemplateToken>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Per-instance settings read by the overrides below. Null behavior or observer fields fall
        /// back to the shared current ones.
        /// </summary>
        private bool ___callBase;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StubMessageTemplateToken" /> class.
        /// </summary>
        public StubMessageTemplateToken(int startIndex)
            : base(startIndex)
        {
            this.InitializeStub();
        }
        #endregion
        /// <summary>
        /// Gets or sets a value that indicates if the base method should be called instead of the fallback behavior
        /// </summary>
        public bool CallBase
        {
            get
            {
                return this.___callBase;
            }
            set
            {
                // Length and Render in this class never read this flag. Setting it reaches no base
                // implementation, and the fallback is always the hook or the instance behavior.
                this.___callBase = value;
            }
        }
        /// <summary>
        /// Initializes the stub.
        /// </summary>
        private void InitializeStub()
        {
        }
        /// <summary>
        /// Gets or sets the stub behavior.
        /// </summary>
        /// <value>
        /// The stub behavior.
        /// </value>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior InstanceBehavior
        {
            get
            {
                // An unset field gives the shared current behavior, so the fallback calls below
                // always have a behavior to ask.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        /// <summary>
        /// Gets or sets the instance observer.
        /// </summary>
        /// <value>
        /// The instance observer.
        /// </value>
        public global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver InstanceObserver
        {
            get
            {
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
        /// <summary>
        /// Sets the stub of MessageTemplateToken.get_Length()
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> LengthGet;
        /// <summary>
        /// Gets the length of the text, in characters, required to represent the token.
        /// </summary>
        /// <value>
        /// The length.
        /// </value>
        public override int Length
        {
            get
            {
                // The observer is told of the call before the hook runs. It therefore records the
                // call even when the hook throws.
                global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if ((observer != null))
                {
                    // Length is a property and cannot be taken as a method group. The delegate
                    // handed to the observer is bound by name through BindProperty.
                    global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> inherited = ((global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int>)(global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int>), this, typeof(global::Serilog.Parsing.MessageTemplateToken), "Length", true, typeof(int))));
                    observer.Enter(typeof(global::Serilog.Parsing.MessageTemplateToken), inherited);
                }
                // The field is copied to a local so the null check and the call see the same
                // delegate even if a test resets the field in between.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<int> hook = this.LengthGet;
                if ((hook != null))
                {
                    return hook();
                }
                // With no hook, the instance behavior decides the value, for example zero or an
                // exception. It is told the getter name get_Length.
                return ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.Result<StubMessageTemplateToken, int>(this, "get_Length");
            }
        }
        /// <summary>
        /// Sets the stub of MessageTemplateToken.Render(IReadOnlyDictionary&lt;String, LogEventPropertyValue&gt; properties, TextWriter output, IFormatProvider formatProvider)
        /// </summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider> RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider;
        /// <summary>
        /// Renders this instance.
        /// </summary>
        /// <param name="properties">The properties available for rendering in the template.</param>
        /// <param name="output">The output destination.</param>
        /// <param name="formatProvider">Supplies format parameters (culture, numeral system, calendar) if required.</param>
        public override void Render(global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue> properties, global::System.IO.TextWriter output, global::System.IFormatProvider formatProvider)
        {
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((observer != null))
            {
                // this.Render binds virtually to this override. Invoking the delegate given to the
                // observer runs this stub path again, not a base implementation.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider> inherited = this.Render;
                observer.Enter(typeof(global::Serilog.Parsing.MessageTemplateToken), inherited, properties, output, formatProvider);
            }
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Collections.Generic.IReadOnlyDictionary<string, global::Serilog.Events.LogEventPropertyValue>, global::System.IO.TextWriter, global::System.IFormatProvider> hook = this.RenderIReadOnlyDictionaryOfStringLogEventPropertyValueTextWriterIFormatProvider;
            if ((hook != null))
            {
                // Returning straight after the hook keeps the fallback behavior from also running.
                hook(properties, output, formatProvider);
                return;
            }
            ((global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior.VoidResult<StubMessageTemplateToken>(this, "Render");
        }
    }
}
