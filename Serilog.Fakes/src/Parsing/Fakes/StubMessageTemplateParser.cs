namespace Serilog.Parsing.Fakes
{
    /// <summary>
    /// Stub type of Serilog.Parsing.MessageTemplateParser
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(global::Serilog.Parsing.MessageTemplateParser))]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.DebuggerDisplay("Stub of MessageTemplateParser")]
    public class StubMessageTemplateParser : global::Serilog.Parsing.MessageTemplateParser, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<global::Serilog.Parsing.MessageTemplateParser>, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStub, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, global::Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub
    {
        /// <summary>
        /// Per-instance settings. Null behavior or observer fields fall back to the shared current
        /// ones in the getters below.
        /// </summary>
        private bool ___callBase;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior ___instanceBehavior;
        private global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver ___instanceObserver;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="StubMessageTemplateParser" /> class.
        /// </summary>
        public StubMessageTemplateParser()
        {
            // InitializeStub has an empty body, so construction does nothing beyond the base
            // constructor.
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
                // This stub overrides no member of MessageTemplateParser. Calls therefore always
                // reach the real parser, and this flag changes nothing observable here.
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
                // Never yields the null field itself. An unset field gives the shared current
                // behavior.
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
                // An unset field gives the shared current observer, which may be null. The
                // overriding members in the other stubs check for that.
                return global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
