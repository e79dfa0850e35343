using System;
using System.Collections.Generic;

namespace IS.Gantt.CompositeLayout
{
    /// <summary>
    /// The tasks of one block and the time they span.
    /// </summary>
    public interface IGanttPartition
    {
        IEnumerable<TaskItem> Tasks { get; }
        TimeSpan Span { get; }
    }
}
