/*
 * Orderings for sorting Gantt items: by the items' own CompareTo, by text with group ancestry
 * respected, by text with tasks kept in CompareTo order, by plain text, by base duration, by
 * duration, and by row position. Each comparer returns 0 when either argument is null or both are
 * the same reference. Text ties fall back to Key, so distinct items with equal text still get a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using IS.Foundation;

namespace IS.Gantt {
    #pragma warning disable 67
    [Serializable]
    public class GanttItemComparer : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            return item1.CompareTo(item2);
		}
    }


    public class GanttItemComparerByAlphabet : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            // Siblings sort by Text, then by Key when Text is equal. For example, "Alpha" comes
            // before "Beta", and two items titled "X" with keys "k2" and "k1" put "k1" first.
            if (item1.ParentItem == item2.ParentItem) {
                if (item1.Text == item2.Text)
                    return string.Compare(item1.Key, item2.Key);
                else
                    return string.Compare(item1.Text, item2.Text);
            }
            else if (item1.ItemType == GanttItemType.GroupItem && item2.ContainsParentDeep((GroupItem) item1))
                return -1;
            else if (item2.ItemType == GanttItemType.GroupItem && item1.ContainsParentDeep((GroupItem) item2))
                return 1;

            // Neither item is a group that is an ancestor of the other here, so the DeepItem of
            // each is compared, Text first and Key on a tie.
            GanttItem deepItem1 = item1.DeepItem;
            GanttItem deepItem2 = item2.DeepItem;

            if (deepItem1.Text != deepItem2.Text)
                return string.Compare(deepItem1.Text, deepItem2.Text);

            return string.Compare(deepItem1.Key, deepItem2.Key);
        }
    }


    public class GanttItemComparerByAlphabeticGroups : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            if (item1.ParentItem == item2.ParentItem) {
                // Two sibling tasks keep their CompareTo order; text decides only when at least
                // one sibling is not a task.
                if (item1.ItemType == GanttItemType.TaskItem && item2.ItemType == GanttItemType.TaskItem)
                    return item1.CompareTo(item2);
                else if (item1.Text == item2.Text)
                    return string.Compare(item1.Key, item2.Key);
                else
                    return string.Compare(item1.Text, item2.Text);
            }
            else if (item1.ItemType == GanttItemType.GroupItem && item2.ContainsParentDeep((GroupItem) item1))
                return -1;
            else if (item2.ItemType == GanttItemType.GroupItem && item1.ContainsParentDeep((GroupItem) item2))
                return 1;

            GanttItem deepItem1 = item1.DeepItem;
            GanttItem deepItem2 = item2.DeepItem;

            // As at sibling level, when both DeepItems are tasks their CompareTo order wins over
            // text.
            if (deepItem1.ItemType == GanttItemType.TaskItem && deepItem2.ItemType == GanttItemType.TaskItem)
                return deepItem1.CompareTo(deepItem2);

            if (deepItem1.Text != deepItem2.Text)
                return string.Compare(deepItem1.Text, deepItem2.Text);

            return string.Compare(deepItem1.Key, deepItem2.Key);
        }
    }


    public class GanttItemComparerByAlphabetText : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            if (item1.Text == item2.Text)
                return string.Compare(item1.Key, item2.Key);

            return string.Compare(item1.Text, item2.Text);
        }
    }


    public class GanttItemComparerByBaseDuration : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            return item1.BaseDuration.CompareTo(item2.BaseDuration);
        }
    }


    public class GanttItemComparerByDuration : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            return item1.Duration.CompareTo(item2.Duration);
        }
    }


    public class GanttItemComparerByRowIndex : IComparer<GanttItem> {
        public int Compare(GanttItem item1, GanttItem item2) {
            if (item1 == null || item2 == null || item1 == item2)
                return 0;

            // Items sort by row, then sub-row, then CompareTo. For example, two items in row 3
            // with sub-rows 1 and 0 put sub-row 0 first.
            int res = item1.RowIndex.CompareTo(item2.RowIndex);
            if (res == 0) {
                res = item1.SubRowIndex.CompareTo(item2.SubRowIndex);
                if (res == 0) {
                    res = item1.CompareTo(item2);
                }
            }

            return res;
        }
	}
    #pragma warning restore
}
