namespace IS.Gantt
{
    /// <summary>
    /// The kind of a chart item.
    /// </summary>
    public enum GanttItemType
    {
        TaskItem,
        GroupItem,
        ResourceItem,
        ProjectBaselineItem
    }
}
