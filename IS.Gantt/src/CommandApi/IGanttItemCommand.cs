namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// Marks a command that works on one chart item.
    /// </summary>
    public interface IGanttItemCommand
    {
    }
}
