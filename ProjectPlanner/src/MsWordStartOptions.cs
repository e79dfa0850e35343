namespace ProjectPlanner
{
    /// <summary>
    /// How the mail merge starts in Microsoft Word (MsWordMailMergeOptions.StartOptions). No code
    /// of the program names a value yet.
    /// </summary>
    public enum MsWordStartOptions
    {
    }
}
