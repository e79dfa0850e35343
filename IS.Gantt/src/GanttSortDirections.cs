namespace IS.Gantt
{
    /// <summary>
    /// Sort direction of a data grid column.
    /// </summary>
    public enum GanttSortDirections
    {
        None,
        Ascending,
        Descending
    }
}
