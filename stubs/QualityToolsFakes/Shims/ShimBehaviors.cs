// Stands in for Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior and ShimBehaviors: the behaviours a
// shim type falls back to for members without a delegate, and the table of behaviours attached per type.
using System;
using System.Collections.Generic;

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    public interface IShimBehavior
    {
    }

    public static class ShimBehaviors
    {
        #region Fields
        private static readonly Dictionary<Type, IShimBehavior> s_typeBehaviors = new Dictionary<Type, IShimBehavior>();
        #endregion

        #region Properties
        /// <summary>Defers, at each call, to the behaviour current at that time (the default).</summary>
        public static IShimBehavior CurrentProxy { get; } = new NamedShimBehavior("CurrentProxy");

        /// <summary>Makes a member without a delegate fail instead of running the original.</summary>
        public static IShimBehavior NotImplemented { get; } = new NamedShimBehavior("NotImplemented");
        #endregion

        #region Methods
        /// <summary>Attaches a behaviour to every member of a type; CurrentProxy or null removes it again.</summary>
        public static void AttachToType(Type type, IShimBehavior behavior)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            lock (s_typeBehaviors)
            {
                if (behavior == null || behavior == CurrentProxy)
                {
                    s_typeBehaviors.Remove(type);
                }
                else
                {
                    s_typeBehaviors[type] = behavior;
                }
            }
        }
        #endregion

        private sealed class NamedShimBehavior : IShimBehavior
        {
            private readonly string m_name;

            public NamedShimBehavior(string name)
            {
                m_name = name;
            }

            public override string ToString()
            {
                return m_name;
            }
        }
    }
}
