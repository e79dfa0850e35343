using System;
using System.Collections.Generic;

namespace IS.Gantt.Trees
{
    /// <summary>
    /// Interval tree over date ranges: the ranges are kept ordered by start date (ties ordered by
    /// valueComparer when one is set), with the running maximum of the end dates, so an overlap
    /// query only visits ranges that start before the query ends and stops as soon as no earlier
    /// range can reach the query start.
    /// </summary>
    public class DateRangeTree<T> where T : IDateRange
    {
        #region Fields

        private readonly List<T> m_Items = new List<T>();
        private DateTime[] m_MaxEnd;
        private double m_DurationDays;

        #endregion

        #region Properties

        /// <summary>
        /// Orders the values themselves; set by InitComparers of a derived tree.
        /// </summary>
        protected IComparer<T> comparer { get; set; }

        /// <summary>
        /// Orders ranges with the same start date and tells whether two ranges are the same entry.
        /// Without it, entries are told apart by Equals and kept in insertion order.
        /// </summary>
        protected IComparer<T> valueComparer { get; set; }

        /// <summary>
        /// When set, the tree keeps the sum of the durations of its ranges in days.
        /// </summary>
        public bool SummarizeDurationDays { get; set; }

        /// <summary>
        /// The summed durations in days; 0 unless SummarizeDurationDays is set.
        /// </summary>
        public double SummarizedDurationDays => SummarizeDurationDays ? m_DurationDays : 0d;

        public int Count => m_Items.Count;

        /// <summary>
        /// The earliest start date; DateTime.MinValue for an empty tree.
        /// </summary>
        public DateTime MinValue => m_Items.Count == 0 ? DateTime.MinValue : m_Items[0].StartDate;

        /// <summary>
        /// The latest end date; DateTime.MinValue for an empty tree.
        /// </summary>
        public DateTime MaxValue
        {
            get
            {
                if (m_Items.Count == 0)
                    return DateTime.MinValue;
                var maxEnd = MaxEnd;
                return maxEnd[maxEnd.Length - 1];
            }
        }

        /// <summary>
        /// A snapshot of the ranges ordered by start date.
        /// </summary>
        public IEnumerable<T> Intervals => m_Items.ToArray();

        /// <summary>
        /// A snapshot of the values ordered by start date.
        /// </summary>
        public IEnumerable<T> Values => m_Items.ToArray();

        private DateTime[] MaxEnd
        {
            get
            {
                if (m_MaxEnd == null)
                {
                    var maxEnd = new DateTime[m_Items.Count];
                    DateTime max = DateTime.MinValue;
                    for (int i = 0; i < m_Items.Count; i++)
                    {
                        if (m_Items[i].EndDate > max)
                            max = m_Items[i].EndDate;
                        maxEnd[i] = max;
                    }
                    m_MaxEnd = maxEnd;
                }
                return m_MaxEnd;
            }
        }

        #endregion

        #region Constructors

        public DateRangeTree()
        {
            InitComparers();
        }

        public DateRangeTree(IEnumerable<T> elems, bool summarizeDurationDays = false)
        {
            SummarizeDurationDays = summarizeDurationDays;
            InitComparers();
            if (elems != null)
            {
                foreach (T elem in elems)
                    Add(elem);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets comparer and valueComparer; the plain tree has none.
        /// </summary>
        public virtual void InitComparers()
        {
        }

        /// <summary>
        /// Adds a range; false for null or for an entry the tree already holds.
        /// </summary>
        public virtual bool Add(T value)
        {
            if (value == null)
                return false;

            int index = UpperBound(value.StartDate);
            // Ranges with the same start date sit just before index; the new one goes after those
            // that order before it.
            int pos = index;
            while (pos > 0 && m_Items[pos - 1].StartDate == value.StartDate)
            {
                int cmp = CompareValues(m_Items[pos - 1], value);
                if (cmp == 0)
                    return false;
                if (cmp < 0)
                    break;
                pos--;
            }
            for (int i = pos - 1; i >= 0 && m_Items[i].StartDate == value.StartDate; i--)
            {
                if (CompareValues(m_Items[i], value) == 0)
                    return false;
            }

            m_Items.Insert(pos, value);
            m_MaxEnd = null;
            m_DurationDays += (value.EndDate - value.StartDate).TotalDays;
            return true;
        }

        /// <summary>
        /// Removes a range; false when the tree does not hold it. The range must still have the
        /// start date it was added with.
        /// </summary>
        public virtual bool Delete(T value)
        {
            if (value == null)
                return false;

            for (int i = UpperBound(value.StartDate) - 1; i >= 0 && m_Items[i].StartDate == value.StartDate; i--)
            {
                if (CompareValues(m_Items[i], value) == 0)
                {
                    T old = m_Items[i];
                    m_Items.RemoveAt(i);
                    m_MaxEnd = null;
                    m_DurationDays -= (old.EndDate - old.StartDate).TotalDays;
                    return true;
                }
            }
            return false;
        }

        public virtual void Clear()
        {
            m_Items.Clear();
            m_MaxEnd = null;
            m_DurationDays = 0d;
        }

        /// <summary>
        /// The ranges that share time with startDate..endDate (end exclusive), ordered by start
        /// date. Ranges that only touch the query do not overlap it; a zero-length range or query
        /// counts when its point lies inside the other.
        /// </summary>
        public IEnumerable<T> GetIntervalsOverlappingWith(DateTime startDate, DateTime endDate)
        {
            var result = new List<T>();
            if (m_Items.Count == 0)
                return result;

            var maxEnd = MaxEnd;
            // Only ranges starting no later than the query end can overlap.
            for (int i = UpperBound(endDate) - 1; i >= 0 && maxEnd[i] >= startDate; i--)
            {
                T item = m_Items[i];
                if (Overlaps(item, startDate, endDate))
                    result.Add(item);
            }
            result.Reverse();
            return result;
        }

        private static bool Overlaps(T item, DateTime startDate, DateTime endDate)
        {
            if (startDate == endDate)
                return item.StartDate <= startDate && (startDate < item.EndDate || item.StartDate == item.EndDate);
            if (item.StartDate == item.EndDate)
                return startDate <= item.StartDate && item.StartDate < endDate;
            return item.StartDate < endDate && item.EndDate > startDate;
        }

        /// <summary>
        /// The index of the first range that starts after date.
        /// </summary>
        private int UpperBound(DateTime date)
        {
            int lo = 0, hi = m_Items.Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                if (m_Items[mid].StartDate <= date)
                    lo = mid + 1;
                else
                    hi = mid;
            }
            return lo;
        }

        private int CompareValues(T x, T y)
        {
            if (valueComparer != null)
                return valueComparer.Compare(x, y);
            // Without a comparer only the same entry compares equal; others keep insertion order.
            return Equals(x, y) ? 0 : -1;
        }

        #endregion
    }
}
