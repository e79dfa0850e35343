using System;

namespace IS.Gantt
{
    /// <summary>
    /// An immutable span of time with the units allocated in it. The natural order is by end
    /// date, latest first, so a sorted list of ranges has the range that ends first at its end.
    /// </summary>
    public class AllocationRange : IDateRange, IAllocationRange, IComparable<AllocationRange>
    {
        #region Properties

        public static AllocationRange Empty { get; } = new AllocationRange(DateTime.MinValue, DateTime.MinValue, 0);

        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
        public double Units { get; }

        #endregion

        public AllocationRange(DateTime startDate, DateTime endDate, double units)
        {
            StartDate = startDate;
            EndDate = endDate;
            Units = units;
        }

        public int CompareTo(AllocationRange other)
        {
            if (other == null)
                return 1;
            return other.EndDate.CompareTo(EndDate);
        }

        public override string ToString()
        {
            return string.Format("{0} - {1}: {2}", StartDate, EndDate, Units);
        }
    }
}
