namespace IS.Gantt.PppClient
{
    /// <summary>
    /// Real-time updates come as messages arrive; manual updates wait for a request.
    /// </summary>
    public enum UpdateModes { Realtime, Manual }
}
