namespace IS.Gantt.Calendars
{
    /// <summary>
    /// Whether an availability is binding (Hard) or a preference (Soft).
    /// </summary>
    public enum CalendarAvailabilityModes
    {
        Hard,
        Soft
    }
}
