namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// Marks a type that travels as data of a command.
    /// </summary>
    public interface IGanttCommandData
    {
    }
}
