using System.Collections.Generic;

namespace IS.Gantt
{
    /// <summary>
    /// A row that can show or hide the rows below it (groups, and resources with their tasks).
    /// </summary>
    public interface IExpandableItem
    {
        GanttItemType ItemType { get; }
        string Key { get; }
        int RowIndex { get; }
        IExpandableItem ParentItem { get; }
        bool IsExpanded { get; }
        bool CanCollapse { get; }
        int ChildCountVisible { get; }
        IEnumerable<GanttItem> ChildItemsSorted(IComparer<GanttItem> comparer);
        void Expand();
        void Collapse();
        bool AddChild(TaskItem task);
    }
}
