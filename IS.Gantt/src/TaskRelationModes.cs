namespace IS.Gantt
{
    /// <summary>
    /// Whether a dependency is enforced (Hard) or only advisory.
    /// </summary>
    public enum TaskRelationModes
    {
        Hard,
        Soft
    }
}
