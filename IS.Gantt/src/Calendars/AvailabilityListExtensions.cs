using System.Collections.Generic;
using System.Linq;

namespace IS.Gantt.Calendars
{
    /// <summary>
    /// Turns a set of availabilities into the time they cover.
    /// </summary>
    public static class AvailabilityListExtensions
    {
        /// <summary>
        /// The availabilities merged into ranges that neither overlap nor touch, ordered by start
        /// date; each range keeps the units of the first availability in it.
        /// </summary>
        public static AllocationList MergedAllocations(this IEnumerable<Availability> availabilities)
        {
            var result = new AllocationList();
            AllocationRange current = null;
            foreach (Availability a in availabilities.OrderBy(a => a.StartDate))
            {
                if (current != null && a.StartDate <= current.EndDate)
                {
                    if (a.EndDate > current.EndDate)
                        current = new AllocationRange(current.StartDate, a.EndDate, current.Units);
                    continue;
                }
                if (current != null)
                    result.AddLast(current);
                current = new AllocationRange(a.StartDate, a.EndDate, a.Units);
            }
            if (current != null)
                result.AddLast(current);
            return result;
        }
    }
}
