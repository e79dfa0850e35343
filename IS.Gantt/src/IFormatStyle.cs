namespace IS.Gantt
{
    /// <summary>
    /// A format style, either an item's own or a shared template.
    /// </summary>
    public interface IFormatStyle
    {
        bool IsTemplate { get; }
        bool Modified { get; }
        void SetDefault();
    }
}
