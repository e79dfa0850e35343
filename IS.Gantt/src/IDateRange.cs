using System;

namespace IS.Gantt
{
    /// <summary>
    /// A span of time from StartDate to EndDate.
    /// </summary>
    public interface IDateRange
    {
        DateTime StartDate { get; }
        DateTime EndDate { get; }
    }
}
