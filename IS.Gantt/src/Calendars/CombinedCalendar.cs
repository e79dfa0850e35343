using System;
using System.Text;
using IS.Foundation;

namespace IS.Gantt.Calendars
{
  /// <summary>
  /// Defines the behavior of the combined calendar.
  /// </summary>
  public enum CalendarCombinationModes
  {
    /// <summary>
    /// Uses the first calendar; the second calendar is used only when the first one is not set.
    /// </summary>
    None,

    /// <summary>
    /// Use two calendars to check whether the specified date is a working day.
    /// It is working if calendar1 marks it as working and calendar2 does the same. Result = cal1[date] & cal2[date]
    /// </summary>
    Intersection,

    /// <summary>
    /// Use two calendars to check whether the specified date is a working day.
    /// It is working if calendar1 or calendar2 marks it as working. Result = cal1[date] || cal2[date]
    /// </summary>
    Union
  }

  /// <summary>
  /// A calendar that is a combination of two IGanttCalendars.
  /// </summary>
  public class CombinedCalendar : IGanttCalendar, IDisposable
  {
    /// <summary>
    /// The first calendar to combine.
    /// </summary>
    public IGanttCalendar Calendar1 { get; set; }

    /// <summary>
    /// The second calendar to combine.
    /// </summary>
    public IGanttCalendar Calendar2 { get; set; }

    /// <summary>
    /// The specified combination mode.
    /// </summary>
    public CalendarCombinationModes CombinationMode { get; set; }

    /// <summary>
    /// A key that uniquely identifys the calendar.
    /// </summary>
    public string Key
    {
      // Always empty, so a combined calendar cannot be told apart from another by key.
      get { return String.Empty; }
    }

    /// <summary>
    /// The earliest date the calendar covers.
    /// </summary>
    public DateTime MinDate
    {
      get
      {
        if (Calendar1 == null && Calendar2 == null)
        {
          return DateTime.MinValue;
        }
        else if (Calendar1 != null && Calendar2 != null)
        {
          // With two calendars the covered range is their overlap: the later of the two minimums
          // and the earlier of the two maximums.
          return Calendar1.MinDate.Max(Calendar2.MinDate);
        }
        else if (Calendar1 == null)
        {
          return Calendar2.MinDate;
        }
        else return Calendar1.MinDate;
      }
    }

    /// <summary>
    /// The last date the calendar covers.
    /// </summary>
    public DateTime MaxDate
    {
      get
      {
        if (Calendar1 == null && Calendar2 == null)
        {
          return DateTime.MaxValue;
        }
        else if (Calendar1 != null && Calendar2 != null)
        {
          return Calendar1.MaxDate.Min(Calendar2.MaxDate);
        }
        else if (Calendar1 == null)
        {
          return Calendar2.MaxDate;
        }
        else return Calendar1.MaxDate;
      }
    }

    /// <summary>
    /// Not Implemented
    /// </summary>
    public bool IsResourceCalendar { get { return false; } set { } }

    /// <summary>
    /// Disposes of internal calendars.
    /// </summary>
    public void Dispose()
    {
      // Only drops the references; the wrapped calendars are not disposed, as other code may share
      // them.
      Calendar1 = null;
      Calendar2 = null;
    }

    /// <summary>
    /// Creates a combined calendar that uses just one calendar.
    /// </summary>
    /// <param name="calendar1">The calendar to use.</param>
    public CombinedCalendar(IGanttCalendar calendar1)
    {
      Calendar1 = calendar1;
      Calendar2 = null;
      CombinationMode = CalendarCombinationModes.None;
    }

    /// <summary>
    /// Creates a combined calendar by combining two calendars together using the intersection combination mode.
    /// </summary>
    public CombinedCalendar(IGanttCalendar calendar1, IGanttCalendar calendar2)
    {
      Calendar1 = calendar1;
      Calendar2 = calendar2;
      CombinationMode = CalendarCombinationModes.Intersection;
    }

    /// <summary>
    /// Creates a combined calendar by combining two calendars together using the specified combination mode.
    /// </summary>
    /// <param name="combinationMode">The combination mode to use.</param>
    public CombinedCalendar(IGanttCalendar calendar1, IGanttCalendar calendar2, CalendarCombinationModes combinationMode)
    {
      Calendar1 = calendar1;
      Calendar2 = calendar2;
      CombinationMode = combinationMode;
    }

    /// <summary>
    /// Creates a combined calendar using an existing combined calendar.
    /// </summary>
    /// <param name="cc">The combined calendar to duplicate.</param>
    public CombinedCalendar(CombinedCalendar cc)
    {
      // Shallow copy: the new instance refers to the same calendar objects as cc.
      this.Calendar1 = cc.Calendar1;
      this.Calendar2 = cc.Calendar2;
      this.CombinationMode = cc.CombinationMode;
    }

    /// <summary>
    /// Returns whether the date is a working day or not.
    /// </summary>
    /// <param name="date">The date to check.</param>
    /// <returns>Whether the date is a working day or not.</returns>
    public bool IsWorkingDay(DateTime date)
    {
      return CombinedCalendarExtensions.IsWorkingDay(this, date);
    }

    /// <summary>
    /// Returns whether the date is a working hour or not.
    /// </summary>
    /// <param name="date">The date to check.</param>
    /// <returns>Whether the date is a working hour or not.</returns>
    public bool IsWorkingHour(DateTime date)
    {
      return CombinedCalendarExtensions.IsWorkingHour(this, date);
    }

    /// <summary>
    /// Gets the inherited working hours for a specified date.
    /// </summary>
    /// <param name="date">The date.</param>
    /// <returns>A WorkingHourCollection containing the working hours for the given date.</returns>
    public WorkingHourCollection InheritedWorkingHours(DateTime date)
    {
      return CombinedCalendarExtensions.InheritedWorkingHours(this, date);
    }

    /// <summary>
    /// Returns a string representation of the combined calendar.
    /// </summary>
    /// <returns>The string representation.</returns>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder("Combined Calendar: ");
      if (Calendar1 == null) { sb.Append("null"); }
      else { sb.Append(Calendar1.ToString()); }
      sb.Append(", ");
      if (Calendar2 == null) { sb.Append("null"); }
      else { sb.Append(Calendar2.ToString()); }
      sb.Append("; CombinationMode: ");
      sb.Append(CombinationMode.ToString());
      return sb.ToString();
    }
  }

  /// <summary>
  /// Extension methods for CombinedCalendar.
  /// </summary>
  public static class CombinedCalendarExtensions
  {
    /// <summary>
    /// Determines whether the specified date is a working day.
    /// </summary>
    /// <param name="cal">The calendar.</param>
    /// <param name="date">The date to check.</param>
    /// <returns>
    /// 	<c>true</c> if the specified date is a working day; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsWorkingDay(this CombinedCalendar cal, DateTime date)
    {
      // Branch order matters: None with Calendar1 set is decided before the null checks, so None
      // falls back to Calendar2 only when Calendar1 is null. Intersection with either calendar
      // missing always yields false; Union with one missing uses the other.
      if (cal.Calendar1 == null && cal.Calendar2 == null)
      { return false; }
      else if (cal.CombinationMode == CalendarCombinationModes.None && cal.Calendar1 != null)
      { return cal.Calendar1.IsWorkingDay(date); }
      else if (cal.Calendar1 == null)
      {
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        { return false; }
        else return cal.Calendar2.IsWorkingDay(date);
      }
      else if (cal.Calendar2 == null)
      {
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        { return false; }
        else return cal.Calendar1.IsWorkingDay(date);
      }
      else if (cal.Calendar1 == cal.Calendar2)
      {
        return cal.Calendar1.IsWorkingDay(date);
      }
      else if (cal.CombinationMode == CalendarCombinationModes.Intersection)
      {
        if (cal.Calendar1.IsWorkingDay(date))
        {
          return cal.Calendar2.IsWorkingDay(date);
        }
        else
          return false;
      }
      else if (!cal.Calendar1.IsWorkingDay(date))
      {
        return cal.Calendar2.IsWorkingDay(date);
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Determines whether the specified date is a working hour.
    /// </summary>
    /// <param name="cal">The calendar.</param>
    /// <param name="date">The date to check.</param>
    /// <returns>
    /// 	<c>true</c> if the specified date is a working hour; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsWorkingHour(this CombinedCalendar cal, DateTime date)
    {
      // Same decision table as IsWorkingDay, applied to a single instant rather than a whole day.
      if (cal.Calendar1 == null && cal.Calendar2 == null)
      { return false; }
      else if (cal.CombinationMode == CalendarCombinationModes.None && cal.Calendar1 != null)
      { return cal.Calendar1.IsWorkingHour(date); }
      else if (cal.Calendar1 == null)
      {
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        { return false; }
        else return cal.Calendar2.IsWorkingHour(date);
      }
      else if (cal.Calendar2 == null)
      {
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        { return false; }
        else return cal.Calendar1.IsWorkingHour(date);
      }
      else if (cal.Calendar1 == cal.Calendar2)
      {
        return cal.Calendar1.IsWorkingHour(date);
      }
      else if (cal.CombinationMode == CalendarCombinationModes.Intersection)
      {
        if (cal.Calendar1.IsWorkingHour(date))
        {
          return cal.Calendar2.IsWorkingHour(date);
        }
        else
          return false;
      }
      else if (!cal.Calendar1.IsWorkingHour(date))
      {
        return cal.Calendar2.IsWorkingHour(date);
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Gets the inherited working hours for a specified date.
    /// </summary>
    /// <param name="cal">The calendar.</param>
    /// <param name="date">The date.</param>
    /// <returns>A WorkingHourCollection containing the working hours for the specified date.</returns>
    public static WorkingHourCollection InheritedWorkingHours(this CombinedCalendar cal, DateTime date)
    {
      // Mirrors the IsWorkingDay rules, except that "no hours" is returned as null instead of
      // false.
      if (cal.Calendar1 == null && cal.Calendar2 == null)
      // no calendars available
      { return null; }
      else if (cal.CombinationMode == CalendarCombinationModes.None && cal.Calendar1 != null)
      // use Calendar1
      { return cal.Calendar1.InheritedWorkingHours(date); }
      else if (cal.Calendar1 == null)
      // use Calendar2, but null if intersection
      {
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        { return null; }
        else return cal.Calendar2.InheritedWorkingHours(date);
      }
      else if (cal.Calendar2 == null)
      // use Calendar1, but null if intersection
      {
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        { return null; }
        else return cal.Calendar1.InheritedWorkingHours(date);
      }
      else if (cal.Calendar1 == cal.Calendar2)
      {
        // two calendars using the same calendar? OK.
        return cal.Calendar1.InheritedWorkingHours(date);
      }
      else
      {
        // two calendars
        WorkingHourCollection c1 = cal.Calendar1.InheritedWorkingHours(date);
        WorkingHourCollection c2 = cal.Calendar2.InheritedWorkingHours(date);
        WorkingHourCollection result = new WorkingHourCollection();
        if (cal.CombinationMode == CalendarCombinationModes.Intersection)
        {
          // An intersection with an empty or missing side is empty; null is returned here, not an
          // empty collection.
          if (c1 == null || c1.Count == 0 || c2 == null || c2.Count == 0)
          {
            return null;
          }
          // Both lists are walked in a single forward pass. This relies on each collection being
          // sorted by StartHour with no overlaps; c2 ranges already consumed are never revisited
          // for later c1 ranges.
          int c2searchedfrom = 0;
          for (int i = 0; i < c1.Count; i++)
          {
            WorkingHour w1 = c1[i];
            for (int j = c2searchedfrom; j < c2.Count; j++)
            {
              WorkingHour w2 = c2[j];
              // w1 lies inside w2: the whole of w1 is kept. w2 may still overlap the next w1, so
              // the search resumes from it.
              if (w1.StartHour >= w2.StartHour && w1.EndHour <= w2.EndHour)
              {
                result.Add(new WorkingHour(w1.StartHour, w1.EndHour));
                c2searchedfrom = j;
                break;
              }
              else if (w1.StartHour <= w2.StartHour && w1.EndHour >= w2.EndHour)
              {
                result.Add(new WorkingHour(w2.StartHour, w2.EndHour));
                c2searchedfrom = j + 1;
              }
              else if (w2.StartHour <= w1.StartHour && w2.EndHour > w1.StartHour)
              {
                result.Add(new WorkingHour(w1.StartHour, w2.EndHour));
                c2searchedfrom = j + 1;
              }
              else if (w2.StartHour < w1.EndHour && w2.EndHour >= w1.EndHour)
              {
                result.Add(new WorkingHour(w2.StartHour, w1.EndHour));
                c2searchedfrom = j;
                break;
              }
            }
          }
        }
        else if (cal.CombinationMode == CalendarCombinationModes.Union)
        {
          // Union only concatenates cloned ranges; overlapping or duplicate ranges from the two
          // calendars are not merged or sorted. Clones keep the calendars' own collections from
          // being shared with the result.
          if (c1 != null)
          { result.AddRangeCloned(c1); }
          if (c2 != null)
          {
            foreach (WorkingHour wh in c2) { result.Add((WorkingHour)wh.Clone()); }
          }
        }
        // In None mode with Calendar1 null both calendars are set only if this branch is reached,
        // so the result stays empty.
        return result;
      }
    }
  }
}
