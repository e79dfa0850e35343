namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// The execution state of a command.
    /// </summary>
    public enum ExecutionStates
    {
        Initialized
    }
}
