namespace IS.Gantt
{
    /// <summary>
    /// Owner of the ResourceItemCollection that the undo history takes snapshots of and restores.
    /// </summary>
    public interface IResourceItemCollectionOwner
    {
        ResourceItemCollection ResourceItemCollection { get; set; }
    }
}
