namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// The type of a command; no value is named by the code yet, so it stays at its default.
    /// </summary>
    public enum GanttCommandType
    {
    }
}
