namespace IS.Gantt
{
    /// <summary>
    /// Marks a dependency between two tasks.
    /// </summary>
    public interface ITaskRelation
    {
    }
}
