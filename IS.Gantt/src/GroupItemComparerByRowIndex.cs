/*
 * Orders groups by ascending RowIndex. Groups with equal indexes compare as equal.
 */
using System.Collections.Generic;

namespace IS.Gantt
{
    public class GroupItemComparerByRowIndex : IComparer<GroupItem> 
    {
        public int Compare(GroupItem item1, GroupItem item2)
        {
            return item1.RowIndex.CompareTo(item2.RowIndex); 
        }
    }
}
