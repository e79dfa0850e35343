namespace IS.Gantt.CompositeLayout
{
    /// <summary>
    /// A layout split into decompositions of one model.
    /// </summary>
    public interface IComposition
    {
        IGanttModelContext ModelContext { get; }
    }
}
