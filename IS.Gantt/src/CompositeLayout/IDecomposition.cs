namespace IS.Gantt.CompositeLayout
{
    /// <summary>
    /// One block of a composition.
    /// </summary>
    public interface IDecomposition
    {
    }
}
