using System;

namespace IS.Gantt
{
    /// <summary>
    /// Runtime state bits of a chart item (split parts, clones made for moving or for a view).
    /// </summary>
    [Flags]
    public enum GanttItemFlags
    {
        SplitTaskParent = 1,
        SplitTaskItem = 2,
        SplitTaskTail = 4,
        Cloned = 8,
        ViewModelClone = 16,
        Moving = 32,
        ResizingLeft = 64,
        ResizingRight = 128,
        ResourceAllocationTask = 256,
        ResourceAllocationAlienTask = 512
    }
}
