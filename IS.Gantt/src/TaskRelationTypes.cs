namespace IS.Gantt
{
    /// <summary>
    /// Which ends of predecessor and successor a dependency links.
    /// </summary>
    public enum TaskRelationTypes
    {
        EndStart,
        StartStart,
        EndEnd,
        StartEnd
    }
}
