using System;
using IS.Foundation;
using IS.Gantt.Calendars;

namespace IS.Gantt
{
    /// <summary>
    /// The share (Unit) of a resource a task takes from StartDate to EndDate; held in the
    /// allocation trees of the resources.
    /// </summary>
    public interface IResourceAllocation : IDateRangeKey, IComparable<IDateRangeKey>, IDisposable
    {
        double Unit { get; }
        TaskItem Task { get; }
        string TaskKey { get; }
        string SplitRootItemKey { get; }
        string TaskCalendarKey { get; }
        CalendarCombinationModes TaskCalendarCombinationMode { get; }
        string TaskText { get; }
        string ProjectText { get; }
        TaskItem.TaskStates TaskStatus { get; }
        TaskItem.TaskPriorities Priority { get; }
        double PercentDone { get; }
        IModelContext ModelContext { get; set; }
        bool IsDisposed { get; }
        TaskItem ToTask();
    }
}
