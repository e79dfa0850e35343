namespace ProjectPlanner.ProjectProvider
{
    /// <summary>The state of a storage provider's connection or file.</summary>
    public enum ProjectProviderReadyStates
    {
        Closed,
        Connecting,
        Open,
        Closing
    }
}
