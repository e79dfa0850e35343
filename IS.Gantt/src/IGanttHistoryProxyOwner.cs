namespace IS.Gantt
{
    /// <summary>
    /// Owner of the GanttHistoryProxy that the undo history takes snapshots of and restores.
    /// </summary>
    public interface IGanttHistoryProxyOwner
    {
        GanttHistoryProxy GanttHistoryProxy { get; set; }
    }
}
