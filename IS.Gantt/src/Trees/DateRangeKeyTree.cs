/*
 * Keeps date-range items ordered by the comparers that InitComparers installs. comparer is the
 * ordering ComparerUtil supplies for T. valueComparer wraps it in DateRangeKeyComparer, which
 * orders by end date, latest first, then by Key. Both constructors call InitComparers after the
 * base constructor has run.
 */
using System;
using System.Collections.Generic;
using IS.Foundation;

namespace IS.Gantt.Trees
{
    public class DateRangeKeyTree<T> : DateRangeTree<T> where T : IDateRangeKey, IComparable<IDateRangeKey>
    {
        /// <summary>
        /// Ties on EndDate fall back to Key, so two items compare equal only when both their end
        /// date and their key match. Example: x ends on the 10th and y on the 5th;
        /// EndDate.CompareTo gives a positive value, the minus sign makes it negative, and x sorts
        /// before y.
        /// </summary>
        protected class DateRangeKeyComparer<TKey> : IComparer<TKey> where TKey : IDateRangeKey
        {
            private IComparer<TKey> keyComparer;

            /// <summary>
            /// Initializes a new instance of the <see cref="DateRangeKeyComparer{TKey}"/> class.
            /// </summary>
            public DateRangeKeyComparer()
            {

            }

            public DateRangeKeyComparer(IComparer<TKey> keyComparer)
            {
                this.keyComparer = keyComparer;
            }

            /// <summary>
            /// Compares by end date (descending), then by key
            /// </summary>
            int IComparer<TKey>.Compare(TKey x, TKey y)
            {
                // reverse sorting
                int result = -1 * x.EndDate.CompareTo(y.EndDate);

                if (result == 0)
                {
                    result = x.Key.CompareTo(y.Key);
                }

                return result;
            }

            /// <summary>
            /// Two comparers are equal when Object.Equals finds their wrapped key comparers equal,
            /// and GetHashCode hashes that same field.
            /// </summary>
            public override bool Equals(Object obj)
            {
                //Check for null and compare run-time types.
                if (obj == null)
                    return false;
                else if (obj is DateRangeKeyComparer<TKey>)
                    return Object.Equals(keyComparer, ((DateRangeKeyComparer<TKey>)obj).keyComparer);
                else
                    return false;
            }

            public override int GetHashCode()
            {
                return keyComparer.SafeHash();
            }

        }

        public DateRangeKeyTree()
        {
            InitComparers();
        }

        public DateRangeKeyTree(IEnumerable<T> elems, bool summarizeDurationDays = false)
            : base(elems, summarizeDurationDays)
        {
            InitComparers();
        }

        /// <summary>
        /// Overrides the base hook so that comparer and valueComparer are set for this tree's
        /// key-based ordering.
        /// </summary>
        public override void InitComparers()
        {
            comparer = ComparerUtil.GetComparer<T>();
            valueComparer = new DateRangeKeyComparer<T>(comparer);
        }

    }
}
