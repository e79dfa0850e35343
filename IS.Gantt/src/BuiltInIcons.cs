namespace IS.Gantt
{
    /// <summary>
    /// The icons built into the control; each name is the name of an image in IS.Gantt.Properties.Resources.
    /// </summary>
    public enum BuiltInIcons
    {
        Empty,
        Missing,
        Flag1,
        Flag2,
        Flag3,
        Flag4,
        StatusSteady,
        StatusRunning,
        StatusWaiting,
        StatusPaused,
        StatusDone,
        StatusCancelled,
        StatusApproval,
        StatusPlanning,
        StatusDraft,
        StatusProjectStart,
        PriorityHigh,
        PriorityHigher,
        PriorityNormal,
        PriorityLower,
        PriorityLow,
        Warning,
        OverDue,
        Happy,
        Unhappy,
        Estimated,
        Asap,
        AlienAllocation,
        Pinned,
        PinnedLeft,
        PinnedRight,
        Minus,
        Plus
    }
}
