namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// Where a project update is applied.
    /// </summary>
    public enum ExecutionContexts
    {
        Client,
        Server
    }
}
