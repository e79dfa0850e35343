using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System.Diagnostics;

namespace Serilog.Events.Fakes
{
    /// <summary>Shim type for Serilog.Events.LevelAlias</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Shim of LevelAlias")]
    [ShimClass(typeof(LevelAlias))]
    public sealed class ShimLevelAlias : ShimBase
    {
        #region Constructors
        /// <summary>
        /// Private, so no instance of this shim can be created; LevelAlias can only be shimmed
        /// type-wide through Behavior.
        /// </summary>
        private ShimLevelAlias()
            : base(typeof(LevelAlias))
        {
        }
        #endregion
        #region Behaviors
        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LevelAlias to current by clearing all shim behaviors set by setting Behavior.</summary>
        public static void BehaveAsCurrent()
        {
            ShimLevelAlias.Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Initializes the static behavior of shims of the type Serilog.Events.LevelAlias to not implemented by setting Behavior to ShimBehaviors.NotImplemented.</summary>
        public static void BehaveAsNotImplemented()
        {
            ShimLevelAlias.Behavior = ShimBehaviors.NotImplemented;
        }
        #endregion

        #region Static Behavior
        /// <summary>Sets the static behavior of the type Serilog.Events.LevelAlias</summary>
        public static IShimBehavior Behavior
        { 
            set
            {
                // There is no getter, so a test that changes this cannot read the old behavior
                // back to restore it.
                ShimBehaviors.AttachToType((typeof(LevelAlias)), value);
            }
        }
        #endregion
    }
}
