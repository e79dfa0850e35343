using System.Diagnostics;
using System.Threading;

namespace IS.Foundation
{
    /// <summary>
    /// Helpers for state shared between threads without locks.
    /// </summary>
    public static class Concurrency
    {
        #region Methods

        /// <summary>
        /// Swaps in a new reference atomically, so readers see either the old or the new object.
        /// </summary>
        public static void LockFreeUpdate<T>(ref T location, T newValue) where T : class
        {
            Interlocked.Exchange(ref location, newValue);
        }

        public static void LockFreeUpdate(ref int location, int newValue)
        {
            Interlocked.Exchange(ref location, newValue);
        }

        /// <summary>
        /// The stack of the calling thread (this method left out), with file and line where known.
        /// </summary>
        public static string GetStackTrace()
        {
            return new StackTrace(1, true).ToString();
        }

        #endregion
    }
}
