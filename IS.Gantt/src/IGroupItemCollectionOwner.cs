namespace IS.Gantt
{
    /// <summary>
    /// Owner of the GroupItemCollection that the undo history takes snapshots of and restores.
    /// </summary>
    public interface IGroupItemCollectionOwner
    {
        GroupItemCollection GroupItemCollection { get; set; }
    }
}
