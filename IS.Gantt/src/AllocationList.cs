using System.Collections.Generic;

namespace IS.Gantt
{
    /// <summary>
    /// Allocation list
    /// </summary>
    public class AllocationList : LinkedList<AllocationRange>
    {
        /// <summary>
        /// Add or update/combine with existing range
        /// </summary>
        /// <param name="item"></param>
        public void AddOrUpdateLast(AllocationRange item)
        {
            // Merges only when the new range starts exactly where the last ends and has the same
            // units, e.g. 8-12 and 12-16 at 1 unit become 8-16.
            if (Count > 0 && Last.Value.Units == item.Units && Last.Value.EndDate == item.StartDate)
            {
                var d = Last.Value;
                // The last node is replaced rather than edited, which suggests AllocationRange is
                // a value not changed in place.
                RemoveLast();

                AddLast(new AllocationRange(d.StartDate, item.EndDate, d.Units));
            }
            else
            {
                // Out-of-order or gapped ranges are appended unmerged; the list does not sort.
                AddLast(item);
            }
        }
    }
}
