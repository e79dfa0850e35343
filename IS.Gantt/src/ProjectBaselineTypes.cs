namespace IS.Gantt
{
    /// <summary>
    /// Why a project baseline was taken.
    /// </summary>
    public enum ProjectBaselineTypes
    {
        Draft,
        ProjectStart,
        Planning,
        Tracking
    }
}
