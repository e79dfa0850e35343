namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// The scope of a command; no value is named by the code yet, so it stays at its default.
    /// </summary>
    public enum GanttCommandScope
    {
    }
}
