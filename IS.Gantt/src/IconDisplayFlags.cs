using System;

namespace IS.Gantt
{
    /// <summary>
    /// Which icons are shown beside an item.
    /// </summary>
    [Flags]
    public enum IconDisplayFlags
    {
        None = 0,
        Priority = 1,
        Status = 2,
        OverDue = 4,
        ASAP = 8,
        Happiness = 16,
        CustomIcons = 32,
        ShowIconsOnGantt = 64,
        DefaultIcons = Priority | Status | OverDue | ASAP | Happiness
    }
}
