namespace IS.Gantt
{
    /// <summary>
    /// The kind of horizontal scroll that moved the visible date range.
    /// </summary>
    public enum HorizontalScrollActions
    {
        Other
    }
}
