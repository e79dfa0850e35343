namespace IS.Gantt
{
    /// <summary>
    /// The kind of a resource.
    /// </summary>
    public enum ResourceTypes
    {
        Man
    }
}
