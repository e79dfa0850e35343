namespace IS.Gantt
{
    /// <summary>
    /// Owner of the CalendarItemCollection that the undo history takes snapshots of and restores.
    /// </summary>
    public interface ICalendarItemCollectionOwner
    {
        Calendars.CalendarCollection CalendarItemCollection { get; set; }
    }
}
