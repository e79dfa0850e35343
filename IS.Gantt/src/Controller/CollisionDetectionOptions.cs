namespace IS.Gantt.Controller
{
    /// <summary>
    /// How the resource plan shows overlapping allocations.
    /// </summary>
    public enum CollisionDetectionOptions
    {
        Warning,
        Stacking
    }
}
