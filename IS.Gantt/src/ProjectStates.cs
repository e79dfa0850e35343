namespace IS.Gantt
{
    /// <summary>
    /// The life-cycle state of a project.
    /// </summary>
    public enum ProjectStates
    {
        Init,
        Planning,
        Tracking
    }
}
