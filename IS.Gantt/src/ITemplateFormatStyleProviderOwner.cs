namespace IS.Gantt
{
    /// <summary>
    /// Owner of the TemplateFormatStyleProvider that the undo history takes snapshots of and restores.
    /// </summary>
    public interface ITemplateFormatStyleProviderOwner
    {
        FormatStyleProvider TemplateFormatStyleProvider { get; set; }
    }
}
