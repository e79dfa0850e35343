using System;

namespace IS.Gantt.Calendars
{
    /// <summary>
    /// A calendar that tells working days and hours; the date arithmetic of the extensions in
    /// Availability.Extensions runs on it.
    /// </summary>
    public interface IGanttCalendar : IDisposable
    {
        string Key { get; }
        DateTime MinDate { get; }
        DateTime MaxDate { get; }
        bool IsWorkingDay(DateTime date);
        bool IsWorkingHour(DateTime date);
        WorkingHourCollection InheritedWorkingHours(DateTime date);
    }
}
