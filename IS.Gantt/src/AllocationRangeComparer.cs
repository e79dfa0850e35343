/*
 * Orders allocation ranges by start date, then by end date, then by units. For two ranges that
 * start together and end at 10:00 and at 12:00, the one ending at 10:00 sorts first. Null ranges
 * throw.
 */
using System.Collections.Generic;

namespace IS.Gantt
{
    /// <summary>
    /// Allocation Range Comparer
    /// </summary>
    public class AllocationRangeComparer : IComparer<IAllocationRange>
    {
        /// <summary>
        /// Compar method
        /// </summary>
        /// <param name="r1"></param>
        /// <param name="r2"></param>
        /// <returns></returns>
        public int Compare(IAllocationRange r1, IAllocationRange r2)
        {
            var retVal = r1.StartDate.CompareTo(r2.StartDate);
            if (retVal == 0)
            {
                retVal = r1.EndDate.CompareTo(r2.EndDate);
                if (retVal == 0)
                {
                    retVal = r1.Units.CompareTo(r2.Units);
                }
            }
            return retVal;
        }
    }
}
