namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// The presence of a user on the server.
    /// </summary>
    public enum UserConnectionStatus
    {
        None,
        Offline,
        Online,
        Away,
        Busy,
        Detached
    }
}
