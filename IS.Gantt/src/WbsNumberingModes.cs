namespace IS.Gantt
{
    /// <summary>
    /// How work breakdown structure numbers are assigned.
    /// </summary>
    public enum WbsNumberingModes
    {
        Unset,
        Off,
        Manual,
        Auto
    }
}
