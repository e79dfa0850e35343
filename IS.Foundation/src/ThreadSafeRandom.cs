using System;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// Random numbers for any thread: each thread has its own Random, seeded from a shared one.
    /// </summary>
    public static class ThreadSafeRandom
    {
        #region Fields

        private static readonly Random m_Seeds = new Random();
        private static readonly ThreadLocal<Random> m_Random = new ThreadLocal<Random>(() =>
        {
            lock (m_Seeds)
            {
                return new Random(m_Seeds.Next());
            }
        });

        #endregion

        #region Methods

        /// <summary>0 &lt;= result &lt; maxValue.</summary>
        public static int Next(int maxValue)
        {
            return m_Random.Value.Next(maxValue);
        }

        /// <summary>minValue &lt;= result &lt; maxValue.</summary>
        public static int Next(int minValue, int maxValue)
        {
            return m_Random.Value.Next(minValue, maxValue);
        }

        /// <summary>0.0 &lt;= result &lt; 1.0.</summary>
        public static double NextDouble()
        {
            return m_Random.Value.NextDouble();
        }

        #endregion
    }
}
