namespace IS.Gantt.PppClient
{
    /// <summary>
    /// Real-time updates come as messages arrive; manual updates wait for a request. The storage
    /// provider calls them Async and Sync.
    /// </summary>
    public enum UpdateModes { Realtime, Manual, Async = Realtime, Sync = Manual }
}
