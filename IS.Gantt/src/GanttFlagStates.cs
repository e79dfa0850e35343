namespace IS.Gantt
{
    /// <summary>
    /// The flag set on an item.
    /// </summary>
    public enum GanttFlagStates
    {
        NoFlag,
        Flag1,
        Flag2,
        Flag3,
        Flag4
    }
}
