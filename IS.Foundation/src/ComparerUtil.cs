using System.Collections.Generic;

namespace IS.Foundation
{
    public static class ComparerUtil
    {
        #region Methods

        /// <summary>
        /// The comparer that orders T by its own comparison (IComparable&lt;T&gt; or IComparable).
        /// </summary>
        public static IComparer<T> GetComparer<T>()
        {
            return Comparer<T>.Default;
        }

        #endregion
    }
}
