/*
 * Orders resource items by start date, then end date, and finally by Text when both dates are
 * equal.
 */
using System;
using System.Collections.Generic;

using IS.Foundation;

namespace IS.Gantt
{
   public class ResourceItemComparerByDate : IComparer<ResourceItem>
   {
      public int Compare(ResourceItem item1, ResourceItem item2)
      {
         if (item1.StartDate == item2.StartDate && item1.EndDate == item2.EndDate)
            return item1.Text.CompareTo(item2.Text);
         else if (item1.StartDate == item2.StartDate)
            return item1.EndDate.CompareTo(item2.EndDate);
         else
            return item1.StartDate.CompareTo(item2.StartDate);
      }
   }
}
