namespace IS.Gantt
{
    /// <summary>
    /// A span of time with the units (share of a resource) allocated in it.
    /// </summary>
    public interface IAllocationRange : IDateRange
    {
        double Units { get; }
    }
}
