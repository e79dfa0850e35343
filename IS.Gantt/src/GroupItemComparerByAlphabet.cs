/*
 * Orders groups by Text using string CompareTo, and groups with equal text by StartDate, so
 * same-named groups sort by when they begin.
 */
using System;
using System.Collections.Generic;

namespace IS.Gantt
{
    public class GroupItemComparerByAlphabet : IComparer<GroupItem>
    {
        public int Compare(GroupItem item1, GroupItem item2)
        {
            if (item1.Text == item2.Text)
            {
                return item1.StartDate.CompareTo(item2.StartDate);
            }
            return item1.Text.CompareTo(item2.Text); 
        }
    }
}
