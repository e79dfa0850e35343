using System;

namespace IS.Gantt
{
    /// <summary>
    /// Allocation ranges helpers
    /// </summary>
    public static class AllocationRangeExtensions
    {
        /// <summary>
        /// Helper to combine the overlapping range with another date-range.
        /// </summary>
        /// <param name="mainStart"></param>
        /// <param name="mainEnd"></param>
        /// <param name="intervalStart"></param>
        /// <param name="intervalEnd"></param>
        /// <param name="units">default units = 1</param>
        /// <returns></returns>
        public static AllocationRange OverlappingRange(DateTime mainStart, DateTime mainEnd, DateTime intervalStart,
            DateTime intervalEnd, double units = 1)
        {
            // Empty or inverted ranges on either side give no overlap.
            if (mainStart < mainEnd && intervalStart < intervalEnd)
            {
                // no overlap at all, return empty
                if (intervalStart >= mainEnd || intervalEnd <= mainStart) return AllocationRange.Empty;
                
                if (intervalStart >= mainStart && intervalEnd <= mainEnd)
                {
                    // complete overlap, return the interval
                    return new AllocationRange(intervalStart, intervalEnd, units);
                }

                var newStart = intervalStart;
                var newEnd = intervalEnd;

                // clip the start side
                if (intervalStart < mainStart) newStart = mainStart;
                // Clip the end side as well, so the result is the intersection.
                if (intervalEnd > mainEnd) newEnd = mainEnd;

                // Example: main 8-12, interval 10-14 gives 10-12 with the given units.
                return new AllocationRange(newStart, newEnd, units);
            }
            return AllocationRange.Empty;
        }

        /// <summary>
        /// Helper to compute overlapping hours.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="intervalStart"></param>
        /// <param name="intervalEnd"></param>
        /// <param name="units">default = 1</param>
        /// <returns></returns>
        public static double OverlappingHours(this AllocationRange range, DateTime intervalStart, DateTime intervalEnd, double units = 1)
        {
            // Same half-open rules as OverlappingRange, but returning hours times units.
            if (range.StartDate < range.EndDate && intervalStart < intervalEnd)
            {
                // no overlap at all, return zero
                if (intervalStart >= range.EndDate || intervalEnd <= range.StartDate) return 0;

                if (intervalStart >= range.StartDate && intervalEnd <= range.EndDate)
                {
                    // complete overlap
                    return Math.Abs((intervalEnd - intervalStart).TotalHours) * units;
                }

                var newStart = intervalStart;
                var newEnd = intervalEnd;

                // clip the start side
                if (intervalStart < range.StartDate) newStart = range.StartDate;
                if (intervalEnd > range.EndDate) newEnd = range.EndDate;

                // Example: range 8:00-12:00, interval 10:00-14:00, units 0.5 gives 2 h × 0.5 =
                // 1.0.
                return Math.Abs((newEnd - newStart).TotalHours) * units;
            }
            return 0.0;
        }

        /// <summary>
        /// Helper ranges intersect function.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="other"></param>
        /// <returns>true if intersect</returns>
        public static bool IntersectsWith(this AllocationRange range, AllocationRange other)
        {
            // Boundary handling follows IDateRangeExtensions.IntersectsWith.
            return IDateRangeExtensions.IntersectsWith(range, other.StartDate, other.EndDate);
        }
    }
}
