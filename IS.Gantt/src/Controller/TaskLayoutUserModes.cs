namespace IS.Gantt.Controller
{
    /// <summary>
    /// How the row layout of tasks was set.
    /// </summary>
    public enum TaskLayoutUserModes
    {
        Automatic,
        Persisted,
        Temporary
    }
}
