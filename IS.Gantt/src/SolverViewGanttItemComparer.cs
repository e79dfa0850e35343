/*
 * Orders Gantt items by end date descending, then start date ascending; a null item or the same
 * instance compares as equal.
 */
using System;
using System.Collections.Generic;

namespace IS.Gantt
{
   public class SolverViewGanttItemComparer : IComparer<GanttItem>
   {
      public int Compare(GanttItem item1, GanttItem item2)
      {
         if (item1 != null && item2 != null && item1 != item2)
         {
            int retval;
            retval = item2.EndDate.CompareTo(item1.EndDate);
            if (retval == 0)
               retval = item1.StartDate.CompareTo(item2.StartDate);

            return retval;
         }
         return 0;
      }
   }
}
