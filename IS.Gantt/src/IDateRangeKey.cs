namespace IS.Gantt
{
    /// <summary>
    /// A date range that is identified by a key, so equal spans of different items stay apart.
    /// </summary>
    public interface IDateRangeKey : IDateRange
    {
        string Key { get; }
    }
}
