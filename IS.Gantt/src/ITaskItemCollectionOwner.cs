namespace IS.Gantt
{
    /// <summary>
    /// Owner of the TaskItemCollection that the undo history takes snapshots of and restores.
    /// </summary>
    public interface ITaskItemCollectionOwner
    {
        TaskItemCollection TaskItemCollection { get; set; }
    }
}
