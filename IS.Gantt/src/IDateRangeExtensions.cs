using System;

namespace IS.Gantt
{
    /// <summary>
    /// The common ordering and overlap rules of date ranges.
    /// </summary>
    public static class IDateRangeExtensions
    {
        /// <summary>
        /// Orders by start date, then by end date; null comes first.
        /// </summary>
        public static int Compare(IDateRange r1, IDateRange r2)
        {
            if (ReferenceEquals(r1, r2))
                return 0;
            if (r1 == null)
                return -1;
            if (r2 == null)
                return 1;
            int result = r1.StartDate.CompareTo(r2.StartDate);
            if (result == 0)
                result = r1.EndDate.CompareTo(r2.EndDate);
            return result;
        }

        /// <summary>
        /// Orders by start date, then end date, then key.
        /// </summary>
        public static int Compare(IDateRangeKey r1, IDateRangeKey r2)
        {
            int result = Compare((IDateRange)r1, r2);
            if (result == 0 && r1 != null && r2 != null)
                result = string.CompareOrdinal(r1.Key, r2.Key);
            return result;
        }

        /// <summary>
        /// Orders by start date, then end date, then units.
        /// </summary>
        public static int Compare(IAllocationRange r1, IAllocationRange r2)
        {
            int result = Compare((IDateRange)r1, r2);
            if (result == 0 && r1 != null && r2 != null)
                result = r1.Units.CompareTo(r2.Units);
            return result;
        }

        /// <summary>
        /// True when the range shares time with startDate..endDate; ranges are half-open, so
        /// ranges that only touch do not intersect.
        /// </summary>
        public static bool IntersectsWith(this IDateRange range, DateTime startDate, DateTime endDate)
        {
            return range.StartDate < endDate && range.EndDate > startDate;
        }
    }
}
