using System.Collections.Generic;

using IS.Foundation;


namespace IS.Gantt
{
   /// <summary>
   /// List that is always sorted. Wraps BinarySortedList to provide non-abstract implementation.
   /// </summary>
   public class SortedAllocationList : BinarySortedList<AllocationRange>
   {
      /// <summary>
      /// Adds no members. Sorting comes from BinarySortedList.
      /// </summary>
      public SortedAllocationList()
      {
      }
   }
}
