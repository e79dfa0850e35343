using System;

namespace IS.Gantt
{
    /// <summary>
    /// Which non-working time the diagram shades.
    /// </summary>
    [Flags]
    public enum NonWorkingTimeDisplayFlags
    {
        None = 0,
        Weekends = 1,
        NonWorkingTime = 2,
        Default = Weekends | NonWorkingTime
    }
}
