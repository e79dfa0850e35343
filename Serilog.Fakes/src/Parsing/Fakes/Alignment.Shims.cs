namespace Serilog.Parsing.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Serilog.Parsing;
    using Microsoft.QualityTools.Testing.Fakes;
    
    
    /// <summary>
    /// ShimClassAttribute(typeof(Alignment))
    /// </summary>
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::Serilog.Parsing.Alignment))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("Shim of Alignment")]
    public sealed class ShimAlignment : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase
    {
        /// <summary>
        /// This private constructor is the only one, so no shim object of this type can be created.
        /// The static behavior members are all this type offers.
        /// </summary>
        private ShimAlignment() : 
                base(typeof(global::Serilog.Parsing.Alignment))
        {
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy" /> for all shims of type <see cref="T:Serilog.Parsing.Alignment" />.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        /// <summary>
        /// Sets the shim behavior to <see cref="F:Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented" /> for all shims of type <see cref="T:Serilog.Parsing.Alignment" />.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            // After this call, members of Alignment that have no delegate of their own use the
            // NotImplemented behavior instead of their real code.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        /// <summary>
        /// The <see cref="T:Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior" /> instance that determines the default behavior of shims of type <see cref="T:Serilog.Parsing.Alignment" />.
        /// </summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // The behavior is attached to the Alignment type itself, so it covers every
                // Alignment value, not one wrapped object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::Serilog.Parsing.Alignment), value);
            }
        }
    }
}
