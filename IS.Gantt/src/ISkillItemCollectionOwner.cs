namespace IS.Gantt
{
    /// <summary>
    /// Owner of the SkillItemCollection that the undo history takes snapshots of and restores.
    /// </summary>
    public interface ISkillItemCollectionOwner
    {
        SkillItemCollection SkillItemCollection { get; set; }
    }
}
