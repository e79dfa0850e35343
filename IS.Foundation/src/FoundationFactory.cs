using System;
using System.Collections.Concurrent;

namespace IS.Foundation
{
    /// <summary>
    /// The process-wide registry that maps a contract type (usually an interface) to the class
    /// implementing it.
    /// </summary>
    public class FoundationFactory
    {
        #region Fields

        private static readonly FoundationFactory m_Instance = new FoundationFactory();
        private readonly ConcurrentDictionary<Type, Type> m_Types = new ConcurrentDictionary<Type, Type>();

        #endregion

        #region Properties

        public static FoundationFactory Instance
        {
            get { return m_Instance; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The type registered for TContract, or null when there is none.
        /// </summary>
        public Type FindType<TContract>()
        {
            Type implementation;
            return m_Types.TryGetValue(typeof(TContract), out implementation) ? implementation : null;
        }

        /// <summary>
        /// Registers implementation for TContract (replacing an earlier registration).
        /// </summary>
        public void Type<TContract>(Type implementation)
        {
            m_Types[typeof(TContract)] = implementation;
        }

        #endregion
    }
}
