using System.Diagnostics;
using Microsoft.QualityTools.Testing.Fakes;

namespace Serilog.Core.Fakes
{
    /// <summary>Shim type for <see cref="Serilog.Core.Constants" />.</summary>
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(Serilog.Core.Constants))]
    [DebuggerDisplay("Shim of Constants")]
    [DebuggerNonUserCode()]
    public sealed class ShimConstants : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase
    {
        
        /// <summary>
        /// Private so no instance exists; Constants is redirected only at type level through the
        /// static Behavior.
        /// </summary>
        private ShimConstants() : 
                base(typeof(Serilog.Core.Constants))
        {
        }
        
        /// <summary>Removes all behaviors previously added for the <see cref="Serilog.Core.Constants" /> type from other tests, and sets the shim behavior to call real methods until changed with <see cref="ShimBase.InstanceBehavior" />.</summary>
        /// <remarks>This is a compiler generated method to simplify setting the shim behavior.</remarks>
        public static void BehaveAsCurrent()
        {
            // Goes through the Behavior setter, so this and BehaveAsNotImplemented overwrite each
            // other; the last call wins.
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>Removes all behaviors previously added for the <see cref="Serilog.Core.Constants" /> type from other tests, and sets the shim behavior to throw any exceptions that occur in the shim infrastructure.</summary>
        /// <remarks>This is a compiler generated method to simplify setting the shim behavior.</remarks>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>Sets the behavior for all instances of the <see cref="Serilog.Core.Constants" /> type. Can be overridden for instances using <see cref="ShimBase.InstanceBehavior" />.</summary>
        /// <remarks>This is a compiler generated method to simplify setting the shim behavior.</remarks>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                // This class exposes no per-member delegates, so the behavior attached here
                // decides how every shimmed member of Constants responds.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(Serilog.Core.Constants), value);
            }
        }
    }
}
