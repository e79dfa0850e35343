using IS.Foundation;
using IS.Gantt.Calendars;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IS.Gantt.Extensions
{
    /// <summary>
    /// Extension methods for Calendars
    /// </summary>
    public static class CalendarExtensions
    {
        #region Availabilities

        /// <summary>
        /// Add availability to resource calendar, integrated with GanttInterval-Tree.
        /// Can be used for fluent method calls.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="avail"></param>
        /// <returns></returns>        
        public static Availability AddAvailability(this Calendars.ResourceCalendar cal, Availability avail)
        {
            cal.AvailColl.Add(avail);
            // Every change to the availabilities resets the cached inherited working hours, so
            // later lookups do not use stale results.
            cal.ResetCachedInheritedWorkingHours();
            cal.Modified = true;
            return avail;
        }

        /// <summary>
        /// Create new Availability and add it to resource calendar,
        /// Availability object is integrated with GanttInterval-Tree.
        /// Can be used for fluent method calls.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="units"></param>
        /// <param name="availabilityMode"></param>
        /// <param name="text"></param>
        /// <param name="imageIndex"></param>
        /// <returns></returns>        
        public static Availability AddAvailability(this Calendars.ResourceCalendar cal, DateTime startDate, DateTime endDate, double units = 1, CalendarAvailabilityModes availabilityMode = CalendarAvailabilityModes.Hard, string text = "", int imageIndex = -1)
        {
            Availability   avail = new Availability(cal.ModelContext, startDate, endDate, units, availabilityMode, text, imageIndex, 0);
            
            cal.AvailColl.Add(avail);
            cal.ResetCachedInheritedWorkingHours();
            cal.Modified = true;
            return avail;
        }
                
        public static void AddAvailabilityRange(this Calendars.ResourceCalendar cal, IEnumerable<Availability> source)
        {
            if (source != null)
            {
                // Adds every item, including duplicates, and resets the cache once after all of
                // them. A null source leaves the calendar untouched and not modified.
                source.ForEach(a => cal.AvailColl.Add(a));
                cal.Modified = true;
                cal.ResetCachedInheritedWorkingHours();                
            }
        }
        /// <summary>
        /// Remove availability from resource calendar in an integrated way.
        /// 
        /// <remarks>
        /// Use the standard CalendarDocData.Availabilities.Remove method to remove an availability
        /// from the collection, if the availability is not yet added to the ganttIntervalTree !
        /// </remarks>
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="avail"></param>
        /// <returns></returns>        
        public static bool DeleteAvailability(this Calendars.ResourceCalendar cal, Availability avail)
        {
            if (cal.AvailColl.Remove(avail))
            {
                cal.ResetCachedInheritedWorkingHours();
                cal.Modified = true;
                return true;
            }
            return false;
        }

        public static void ClearAvailabilities(this Calendars.ResourceCalendar cal)
        {
            // An empty collection is not marked modified.
            if (cal.AvailColl.Count > 0)
            {
                cal.AvailColl.Clear();
                cal.Modified = true;
                cal.ResetCachedInheritedWorkingHours();
            }
        }

        /// <summary>
        /// Returns true if resource is fully available,
        /// i.e. if no availability-item with units greater than zero overlaps with the resource-calendar at this date.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsFullAvailable(this Calendars.ResourceCalendar cal, DateTime date)
        {
            // Tests a one-second window, so an availability ending exactly at this date does not
            // count as overlapping it.
            return !cal.AvailColl.AvailTree.GetIntervalsOverlappingWith(date, date.AddSeconds(1)).Any(a => a.Units > 0);
        }


        public static bool IsAvailable(this Calendars.ResourceCalendar cal, DateTime date, double threshold)
        {
            // The sum of units must be strictly greater than the threshold; if no availability
            // overlaps, the sum is 0.
            return cal.AvailColl.AvailTree.GetIntervalsOverlappingWith(date, date.AddSeconds(1)).Select(a => a.Units).Sum() > threshold;
        }

        public static double AvailableUnitsAtDate(this Calendars.ResourceCalendar cal, DateTime date)
        {
            return cal.AvailColl.AvailTree.GetIntervalsOverlappingWith(date, date.AddSeconds(1)).Select(a => a.Units).Sum();
        }

        public static IEnumerable<Availability> AvailabilitiesAtDate(this Calendars.ResourceCalendar cal, DateTime date)
        {
            return cal.AvailColl.AvailTree.GetIntervalsOverlappingWith(date, date.AddSeconds(1));
        }
        public static IEnumerable<Availability> AvailabilitiesInRange(this Calendars.ResourceCalendar cal, DateTime startDate, DateTime endDate)
        {
            return cal.AvailColl.AvailTree.GetIntervalsOverlappingWith(startDate, endDate);
        }

        #endregion

        /// <summary>
        /// Check if date is in Saturday or Sunday
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsWeekend(this DateTime date)
        {
            return (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday);
        }

        #region Calendar Extensions
        /// <summary>
        /// Returns a calendar that is used as a base template for the calculation of inherited calendar - properties,
        /// WorkingHours - etc. are resolved from Exceptions, WorkingDays and additionally from InheritedCalendar.
        /// 
        /// For ProjectCalendars the inherited calendar is the ResourceCalendar otherwise the BaseCalendar - is used.
        /// 
        /// </summary>
        /// <returns></returns>
        public static Calendars.Calendar InheritedCalendar(this Calendars.Calendar cal)
        {
            return cal?.InheritedCalendar(null);
        }

        public static Calendars.Calendar InheritedCalendar(this Calendars.Calendar cal, Calendars.Calendar baseCalendar)
        {
            if (cal == null || cal.ModelContext == null)
            {
                return null;
            }

            // When the base calendar is null or equal to cal, the chain continues from cal's own
            // key; otherwise it continues from the base calendar's key.
            return baseCalendar == null || (baseCalendar == cal) ? cal.CalendarList.FindItemByKey(cal.InheritedCalendarKey) : cal.CalendarList.FindItemByKey(baseCalendar.InheritedCalendarKey);
        }

        /// <summary>
        /// Returns the WorkingDays instance of a calendar - either the calendar itself - or from another calendar in the inheritance chain
        /// until Holidays-Calendar is reached. 
        /// 
        /// WorkingDays are resolved i.e. walking through the InheritedCalendar - which is either the
        /// BaseCalendar or the ResourceCalendar - the latter inherits from HolidaysCalendar.
        /// 
        /// Will create an endless loop if the InheritedCalendar-Chain is broken in some way.
        /// </summary>
        /// <returns></returns>
        public static Calendars.WorkingDays InheritedWorkingDays(this Calendars.Calendar cal)
        {
            if (cal == null)
            {
                return null;
            }
            // Recursion follows the inherited calendar until a calendar with WorkingDays is found
            // or the chain returns null.
            return cal.WorkingDays == null ? cal.InheritedWorkingDays(cal.InheritedCalendar()) : cal.WorkingDays;
        }

        /// <summary>
        /// Returns the exceptions instance of a calendar - no matter if this calendar instance has
        /// exceptions assigned or not - exceptions are resolved from inherited calendars
        /// 
        /// Will create an endless loop if the InheritedCalendar-Chain is broken in some way.
        /// </summary>
        /// <param name="cal"></param>
        /// <returns></returns>
        public static Calendars.CalendarExceptionCollection InheritedExceptions(this Calendars.Calendar cal)
        {
            var tempCal = cal;
            return cal.InheritedExceptions(ref tempCal);
        }
        /// <summary>
        /// the ref Calendar c will point to the Calendar instance that is the next InheritedCalendar
        /// after the calendar that holds the returned exceptions.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public static Calendars.CalendarExceptionCollection InheritedExceptions(this Calendars.Calendar cal, ref Calendars.Calendar c)
        {
            if (cal == null || c == null)
            {
                return null;
            }
            else if (c.Exceptions != null)
            {
                var result = c.Exceptions;

                // have to set the next calendar here, since InheritedExceptions may be null in 
                // some cases where however the calling program expects an instance of the next 
                // calendar in the chain to continue processing !!                
                c = c.InheritedCalendar();
                return result;
            }
            else
            {
                // Skips calendars without exceptions. The ref parameter then points past the
                // calendar whose exceptions were returned, so the caller can continue walking the
                // chain.
                c = c.InheritedCalendar();
                if (c == null)
                {
                    return null;
                }
                return cal.InheritedExceptions(ref c);
            }
        }

        /// <summary>
        /// Returns the WorkingHourCollection valid for a certain date. The DayOfWeek-Part
        /// of the date is used to decide if the current date is a Workingday. In this case
        /// the WorkingHours of the appropriate WorkingDay-Instance are returned. Else null is
        /// returned.
        /// 
        /// If DeepExceptionInheritance is set to true all inherited calendars are checked for
        /// a matching exception i.e. the InheritedCalendarChain is walked through until a 
        /// matching exception is found or the root-calendar is reached.
        /// 
        /// Will create an endless loop if the InheritedCalendar-Chain is broken in some way. 
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static Calendars.WorkingHourCollection InheritedWorkingHours(this Calendars.Calendar cal, DateTime date)
        {
            if (cal == null)
            {
                return null;
            }

            if (cal.DeepExceptionInheritance)
            {
                var c = cal;
                var exceptions = cal.InheritedExceptions(ref c);

                // Continues while there is a next calendar, so an exception found deeper in the
                // chain is used when the nearer calendars have none for this date.
                while (exceptions != null || c != null)
                {
                    if (exceptions != null)
                    {
                        var excep = exceptions.FindException(date);

                        // An exception without working hours falls through to the inherited
                        // working days, which are looked up by weekday.
                        if (excep != null && excep.WorkingHours != null)
                        {
                            return excep.WorkingHours;
                        }
                    }
                    exceptions = cal.InheritedExceptions(ref c);
                }
            }
            else
            {
                var exceptions = cal.InheritedExceptions();
                if (exceptions != null)
                {
                    var excep = exceptions.FindException(date);

                    if (excep != null && excep.WorkingHours != null)
                    {
                        return excep.WorkingHours;
                    }
                }
            }
            var workingDays = cal.InheritedWorkingDays();
            // Null when no calendar in the chain defines WorkingDays.
            return workingDays?.WorkingHours(date.DayOfWeek);
        }

        /// <summary>
        /// Returns true if an exception or (an inherited exception if DeepExceptionInheritance is true) is set
        /// for the passed in date. If no exception is found the DayOfWeek of the date is used to determine if
        /// it is a Workday or not. If no WorkingDays-instance can be resolved false is returned.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsWorkingDay(this Calendars.Calendar cal, DateTime date)
        {
            if (cal == null)
            {
                return false;
            }

            if (cal.DeepExceptionInheritance)
            {
                var c = cal;
                var exceptions = cal.InheritedExceptions(ref c);

                while (exceptions != null || c != null)
                {
                    if (exceptions != null)
                    {
                        var excep = exceptions.FindException(date);

                        if (excep != null)
                        {
                            return excep.IsWorkingDay;
                        }
                    }

                    exceptions = cal.InheritedExceptions(ref c);
                }
            }
            else
            {
                var exceptions = cal.InheritedExceptions();
                if (exceptions != null)
                {
                    var excep = exceptions.FindException(date);

                    if (excep != null)
                    {
                        return excep.IsWorkingDay;
                    }
                }
            }

            var workingDays = cal.InheritedWorkingDays();
            return workingDays != null && workingDays.IsWorkingDay(date.DayOfWeek);
        }

        /// <summary>
        /// Returns true if the passed in date is a working day and the time part of the date falls
        /// in one of the WorkingHours valid for that date.
        /// 
        /// Note that WorkingDay.WorkingHours are optional. So WorkingHours can be null - even if IsWorkingDay returns true.
        /// </summary>
        /// <param name="cal"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsWorkingHour(this Calendars.Calendar cal, DateTime date)
        {
            if (cal == null || !cal.IsWorkingDay(date))
            {
                return false;
            }

            var dblTimeOfDay = date.TimeOfDay.TotalHours;
            var workingHours = cal.InheritedWorkingHours(date);

            if (workingHours == null)
            {
                return false;
            }

            foreach (var item in workingHours)
            {
                // Intervals are half-open, so a time exactly at EndHour is outside working time.
                if (dblTimeOfDay >= item.StartHour && dblTimeOfDay < item.EndHour)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region GanttCalendar Extensions

        public static double TotalWorkingHoursAtDate(this Calendars.IGanttCalendar calendar, DateTime date)
        {
            return calendar == null || !calendar.IsWorkingDay(date)
                ? 0
                : calendar.InheritedWorkingHours(date)?.TotalHours() ?? 0;
        }

        /// <summary>
        /// Gets the remaining hours to work from a timepoint date.
        /// use date.Subtract(date.Date).TotalHours to get the timespan - since it ignores the
        /// date part of DateTime !
        /// </summary>
        /// <param name="calendar">IGanttCalendar</param>
        /// <param name="date">DateTime</param>
        /// <returns></returns>
        public static double RemainingWorkingHoursAtDate(this Calendars.IGanttCalendar calendar, DateTime date)
        {
            if (calendar == null || !calendar.IsWorkingDay(date))
            {
                return 0;
            }

            var workingHours = calendar.InheritedWorkingHours(date);

            if (workingHours == null)
            {
                return 0;
            }

            // use date.Subtract(date.Date).TotalHours to get the timespan - since it ignores the
            // date part of DateTime !
            var timePoint = date.Subtract(date.Date).TotalHours;

            double dblRemainingHours = 0;

            foreach (var wh in workingHours)
            {
                // Intervals that already ended before the time point, or that are empty or
                // inverted, add nothing. Example: intervals 8 to 12 and 13 to 17 at 10.0 give 2 +
                // 4 = 6.
                if (wh.EndHour >= timePoint && wh.EndHour > wh.StartHour)
                {
                    dblRemainingHours += wh.EndHour - Math.Max(timePoint, wh.StartHour);
                }
            }

            return dblRemainingHours;
        }

        /// <summary>
        /// Gets a boolean that determines if there remain any hours to work from a timepoint date.
        /// 
        /// use date.Subtract(date.Date).TotalHours to get the timespan - since it ignores the date part of DateTime !
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool AnyRemainingWorkingHoursAtDate(this Calendars.IGanttCalendar calendar, DateTime date)
        {
            if (calendar == null || !calendar.IsWorkingDay(date))
            {
                return false;
            }

            var workingHours = calendar.InheritedWorkingHours(date);

            if (workingHours == null)
            {
                return false;
            }

            // use date.Subtract(date.Date).TotalHours to get the timespan - since it ignores the
            // date part of DateTime !
            var timePoint = date.Subtract(date.Date).TotalHours;

            foreach (var wh in workingHours)
            {
                if (wh.EndHour >= timePoint && wh.EndHour > wh.StartHour)
                {
                    if (wh.EndHour - Math.Max(timePoint, wh.StartHour) > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the elapsed number of hours to work from a timepoint date.
        /// 
        /// use date.Subtract(date.Date).TotalHours to get the timespan - since it ignores the date part of DateTime !
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static double ElapsedWorkingHoursAtDate(this Calendars.IGanttCalendar calendar, DateTime date)
        {
            if (calendar == null || !calendar.IsWorkingDay(date))
            {
                return 0;
            }

            var workingHours = calendar.InheritedWorkingHours(date);

            if (workingHours == null)
            {
                return 0;
            }

            var timePoint = date.Subtract(date.Date).TotalHours;

            double dblElapsedHours = 0;

            foreach (var wh in workingHours)
            {
                // Breaks at the first interval starting at or after the time point, which assumes
                // the intervals are ordered by start hour. Example: intervals 8 to 12 and 13 to 17
                // at 14.0 give 4 + 1 = 5.
                if (wh.StartHour < timePoint)
                {
                    if (wh.EndHour > wh.StartHour)
                    {
                        dblElapsedHours += Math.Min(timePoint, wh.EndHour) - wh.StartHour;
                    }
                }
                else
                {
                    break;
                }
            }

            return dblElapsedHours;
        }

        /// <summary>
        /// Determines if there are any elapsed hours to work from a timepoint date.
        /// 
        /// use date.Subtract(date.Date).TotalHours to get the timespan - since it ignores the date part of DateTime !
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool AnyElapsedWorkingHoursAtDate(this Calendars.IGanttCalendar calendar, DateTime date)
        {
            if (calendar == null || !calendar.IsWorkingDay(date))
            {
                return false;
            }

            var workingHours = calendar.InheritedWorkingHours(date);

            if (workingHours == null)
            {
                return false;
            }

            var timePoint = date.Subtract(date.Date).TotalHours;

            foreach (var wh in workingHours)
            {
                // With intervals ordered by start hour, reaching one that starts at or after the
                // time point means no earlier interval had elapsed time.
                if (wh.StartHour >= timePoint)
                {
                    return false;
                }

                if (wh.EndHour > wh.StartHour)
                {
                    return true;
                }
            }
            return false;
        }

        public static TimeSpan WorkingHoursInRange(this Calendars.IGanttCalendar calendar, DateTime StartDate, DateTime EndDate)
        {
            return calendar.WorkingHoursInRangeTotalHours(StartDate, EndDate);
        }

        public static TimeSpan WorkingHoursInRange(this Calendars.IGanttCalendar calendar, DateTime StartDate, DateTime EndDate, TaskItem.DurationTypes DurationType)
        {
            return DurationType == TaskItem.DurationTypes.FullWorkingDays ? calendar.WorkingHoursInRangeFullDays(StartDate, EndDate) : calendar.WorkingHoursInRangeTotalHours(StartDate, EndDate);
        }


        /// <summary>
        /// Only total working hours are returned, ignoring working days !
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public static TimeSpan WorkingHoursInRangeTotalHours(this Calendars.IGanttCalendar calendar, DateTime StartDate, DateTime EndDate)
        {
            if (EndDate <= StartDate)
            {
                return TimeSpan.Zero;
            }

            var TotalDuration = TimeSpan.Zero;

            var currentDate = StartDate;

            do
            {
                if (currentDate.Date == EndDate.Date)
                {
                    // Same-day span equals the hours remaining at the start minus the hours
                    // remaining at the end. Example: remaining 6 at 10:00 and 2 at 15:00 gives 4
                    // hours.
                    TotalDuration += TimeSpan.FromHours(calendar.RemainingWorkingHoursAtDate(currentDate) - calendar.RemainingWorkingHoursAtDate(EndDate));
                }
                else if (currentDate.Date == StartDate.Date)
                {
                    TotalDuration += TimeSpan.FromHours(calendar.RemainingWorkingHoursAtDate(currentDate));
                }
                else
                {
                    TotalDuration += TimeSpan.FromHours(calendar.TotalWorkingHoursAtDate(currentDate));
                }

                // After the first day, each day is visited from midnight, so full days count their
                // total working hours.
                currentDate = currentDate.Date.AddDays(1);
            } while (currentDate <= EndDate.Date);

            return TotalDuration;
        }

        /// <summary>
        /// returns full days of working days and working hours of start and end days
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        private static TimeSpan WorkingHoursInRangeFullDays(this Calendars.IGanttCalendar calendar, DateTime StartDate, DateTime EndDate)
        {
            if (EndDate <= StartDate)
            {
                return TimeSpan.Zero;
            }

            // shift calendar start dates to appropriate values,
            // to ensure that every start-date points to a workingday date at start of working hours interval
            StartDate = calendar.ShiftStartDate(StartDate);
            EndDate = calendar.ShiftEndDate(EndDate);

            // now shift start / end to begin / end of the next working day
            if (!calendar.AnyRemainingWorkingHoursAtDate(StartDate))
            {
                StartDate = StartDate.Date.AddDays(1);
            }
            else if (!calendar.AnyElapsedWorkingHoursAtDate(StartDate))
            {
                StartDate = StartDate.Date;
            }

            while (!calendar.IsWorkingDay(StartDate))
            {
                StartDate = StartDate.Date.AddDays(1);
            }

            // An end before any working time of its day is moved to midnight. An end after the
            // day's last working hour is moved to the next midnight, so the end day counts in
            // full.
            if (!calendar.AnyElapsedWorkingHoursAtDate(EndDate))
            {
                EndDate = EndDate.Date;
            }
            else if (!calendar.AnyRemainingWorkingHoursAtDate(EndDate))
            {
                EndDate = EndDate.Date.AddDays(1);
            }

            // Checks one second before the end, because an end at midnight belongs to the
            // preceding day.
            while (!calendar.IsWorkingDay(EndDate.AddSeconds(-1)))
            {
                EndDate = EndDate.Date.AddDays(-1);
            }

            // now days should start from working days and end at working days,
            // determine full days

            var dtLastWorkingDay = StartDate;

            var i = 0;
            int numOfFullDays = 0;

            // Counts the working days strictly after StartDate up to EndDate and remembers the
            // last one, where the partial remainder is measured from.
            while (true)
            {
                i++;
                DateTime dt = StartDate.AddDays(i);

                if (dt > EndDate)
                {
                    break;
                }

                if (calendar.IsWorkingDay(dt))
                {
                    dtLastWorkingDay = dt;
                    numOfFullDays += 1;
                }
            }

            // Both ends fall on day boundaries, so the result is whole days only, counting the
            // start day as well, hence the +1.
            if (!calendar.AnyElapsedWorkingHoursAtDate(StartDate) && !calendar.AnyRemainingWorkingHoursAtDate(EndDate))
            {
                return TimeSpan.FromDays(numOfFullDays + 1);
            }
            else if (numOfFullDays == 0)
            {
                return calendar.WorkingHoursInRangeTotalHours(StartDate, EndDate);
            }
            else
            {
                // Whole days plus the working hours from the last counted working day up to the
                // end. The result is a TimeSpan in which a day stands for one working day, not 24
                // hours.
                return TimeSpan.FromDays(numOfFullDays).Add(calendar.WorkingHoursInRangeTotalHours(dtLastWorkingDay, EndDate));
            }
        }


        public static bool AnyWorkingHoursInRange(this Calendars.IGanttCalendar calendar, DateTime StartDate, DateTime EndDate)
        {
            if (EndDate <= StartDate)
            {
                return false;
            }

            var totalDuration = TimeSpan.Zero;

            var currentDate = StartDate;

            do
            {
                if (currentDate.Date == EndDate.Date)
                {
                    totalDuration += TimeSpan.FromHours(calendar.RemainingWorkingHoursAtDate(currentDate) - calendar.RemainingWorkingHoursAtDate(EndDate));
                }
                else if (currentDate.Date == StartDate.Date)
                {
                    totalDuration += TimeSpan.FromHours(calendar.RemainingWorkingHoursAtDate(currentDate));
                }
                else
                {
                    totalDuration += TimeSpan.FromHours(calendar.TotalWorkingHoursAtDate(currentDate));
                }

                currentDate = currentDate.Date.AddDays(1);
            } while (totalDuration.Ticks == 0 && currentDate <= EndDate.Date);

            return totalDuration.Ticks > 0;
        }

        public static DateTime ShiftStartDate(this Calendars.IGanttCalendar calendar, DateTime dtStart)
        {
            if (!dtStart.IsDefined())
            {
                return dtStart;
            }

            // Dates after MaxDate are clamped rather than shifted.
            if (dtStart > calendar.MaxDate)
            {
                return calendar.MaxDate;
            }

            var i = 0;
            // Bounded by _max_loop days (about 100 years) so that a calendar with working days but
            // no working hours cannot loop forever.
            while (i < _max_loop)
            {
                i++;
                while (!calendar.IsWorkingDay(dtStart))
                {
                    dtStart = dtStart.Date.AddDays(1);
                }

                var dblTimePoint = dtStart.TimeOfDay.TotalHours;

                var wHours = calendar.InheritedWorkingHours(dtStart);

                if (wHours != null && wHours.Count > 0)
                {
                    foreach (var timeFrame in wHours)
                    {
                        // Inside an interval the time is kept. Before an interval it moves to that
                        // interval's start. This relies on the intervals being ordered by start
                        // hour.
                        if (dblTimePoint >= timeFrame.StartHour && dblTimePoint < timeFrame.EndHour)
                        {
                            return dtStart.Date.AddHours(dblTimePoint);
                        }

                        if (timeFrame.StartHour > dblTimePoint)
                        {
                            return dtStart.Date.AddHours(timeFrame.StartHour);
                        }
                    }
                }


                // No interval starts after the time point, so it moves to the next day at
                // midnight.
                dtStart = dtStart.Date.AddDays(1);
            }
            return dtStart;
        }

        public static DateTime ShiftEndDate(this Calendars.IGanttCalendar calendar, DateTime dtEnd)
        {
            if (!dtEnd.IsDefined())
            {
                return dtEnd;
            }

            // Dates before MinDate are clamped rather than shifted.
            if (dtEnd < calendar.MinDate)
            {
                return calendar.MinDate;
            }

            var i = 0;
            while (i < _max_loop)
            {
                i++;
                var dblTimePoint = dtEnd.TimeOfDay.TotalHours;

                // An end exactly at midnight is treated as hour 24 of the previous day, so a task
                // ending at 00:00 ends on the day before.
                if (dblTimePoint == 0)
                {
                    dblTimePoint = 24;
                    dtEnd = dtEnd.Date.AddDays(-1);
                }

                while (!calendar.IsWorkingDay(dtEnd))
                {
                    dtEnd = dtEnd.AddDays(-1);
                    dblTimePoint = 24;
                }

                var workingHours = calendar.InheritedWorkingHours(dtEnd);

                // If a working day has no working hours, the end moves to midnight, which the next
                // pass turns into hour 24 of the previous day.
                if (workingHours == null || workingHours.Count <= 0)
                {
                    dtEnd = dtEnd.Date;
                    continue;
                }

                // Intervals are scanned from last to first, so the latest working time at or
                // before the end point wins.
                for (var index = workingHours.Count - 1; index >= 0; index--)
                {
                    var timeFrame = workingHours[index];
                    if (timeFrame.EndHour <= dblTimePoint)
                    {
                        return dtEnd.Date.AddHours(timeFrame.EndHour);
                    }

                    if (dblTimePoint > timeFrame.StartHour && dblTimePoint <= timeFrame.EndHour)
                    {
                        return dtEnd.Date.AddHours(dblTimePoint);
                    }
                }
                // No interval ended before the time point, so it moves to midnight, which the next
                // pass turns into hour 24 of the previous day.
                dtEnd = dtEnd.Date;
            }
            return dtEnd;
        }

        public static DateTime AddDurationToDateTotalHours(this Calendars.IGanttCalendar calendar, DateTime StartDate, TimeSpan Duration)
        {
            if (Duration == TimeSpan.Zero)
            {
                return StartDate;
            }

            if (Duration < TimeSpan.Zero)
            {
                return calendar.SubstractDurationFromDateTotalHours(StartDate, Duration.Negate());
            }

            var currentDate = StartDate;
            var result = StartDate;

            // Despite its name this holds the date part of MaxDate; reaching that day stops the
            // walk and returns MaxDate.
            var minDate = calendar.MaxDate.Date;
            var currentDuration = TimeSpan.Zero;

            var currentHours = calendar.RemainingWorkingHoursAtDate(currentDate);

            var dayCount = 0;

            // Walks whole days forward until the next day's hours would exceed the duration; the
            // remaining part is then placed inside that day's working-hour intervals below.
            while (currentDuration + TimeSpan.FromHours(currentHours) < Duration)
            {
                if (currentDate.Date == minDate)
                {
                    return calendar.MaxDate;
                }
                currentDuration += TimeSpan.FromHours(currentHours);
                currentDate = currentDate.Date.AddDays(1);
                result = currentDate;
                currentHours = calendar.TotalWorkingHoursAtDate(currentDate);

                dayCount++;
                // Stops after 10000 days with nothing accumulated, so a calendar without any
                // working hours falls back to plain calendar addition.
                if (dayCount > 9999 && currentDuration == TimeSpan.Zero)
                {
                    // no working hours found !
                    return StartDate.Add(Duration);
                }
            }

            if (currentDuration >= Duration)
            {
                return result;
            }
            {
                var currentWorkingHours = calendar.InheritedWorkingHours(result);
                if (currentWorkingHours != null)
                {
                    var actTimeSpan = TimeSpan.Zero;
                    double lastEndHour = 0;
                    // Only on the start day does the time of day matter; later days are entered at
                    // midnight, so their first interval is counted from its start.
                    if (currentDate == StartDate)
                    {
                        // Only hours and minutes are used, so seconds in the start time are
                        // dropped. Example: 09:30:45 gives 9.5.
                        lastEndHour = currentDate.Hour + (double)currentDate.Minute / 60;
                    }
                    foreach (var wh in currentWorkingHours)
                    {
                        if (lastEndHour > 0)
                        {
                            if (lastEndHour > wh.EndHour)
                            {
                                continue;
                            }
                            if (lastEndHour > wh.StartHour && lastEndHour <= wh.EndHour)
                            {
                                // A negative offset is set so that the part of this interval
                                // before the start time is cancelled when its full Duration is
                                // added next. Example: interval 8 to 12, start at 9.5 gives -1.5,
                                // and adding 4 leaves 2.5.
                                actTimeSpan = TimeSpan.FromHours(wh.StartHour - lastEndHour);
                                lastEndHour = 0;
                            }
                        }
                        if (currentDuration + actTimeSpan + wh.Duration <= Duration)
                        {
                            actTimeSpan += wh.Duration;
                            if (currentDuration + actTimeSpan == Duration)
                            {
                                var rest = Duration - currentDuration - actTimeSpan;
                                result = result.Date.AddHours(wh.EndHour);
                                result = result.Add(rest);
                                break;
                            }
                        }
                        else
                        {
                            // Remainder of the duration that falls inside this interval, measured
                            // from its start hour.
                            var excess = Duration - currentDuration - actTimeSpan;
                            result = result.Date.AddHours(wh.StartHour);
                            result = result.Add(excess);
                            break;
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// returns a datetime that is days working-days later compared to the "date" parameter.
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="date"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        public static DateTime AddDaysToDate(this Calendars.IGanttCalendar calendar, DateTime date, int days)
        {
            if (days == 0 || !date.IsDefined())
            {
                return date;
            }
            if (days < 0)
            {
                return calendar.SubstractDaysFromDate(date, - days);
            }
            var result = date;
            if (days > 0)
            {
                // The start date first moves onto a working day. Counting then begins on the day
                // after it and keeps the time of day.
                while (!calendar.IsWorkingDay(date))
                {
                    date = date.Date.AddDays(1);
                }

                var dayOffset = 0;
                var howMany = 0;
                var currentDate = date;
                do
                {
                    dayOffset++;
                    if (calendar.IsWorkingDay(date.AddDays(dayOffset)))
                    {
                        howMany++;
                    }
                    
                } while (howMany < days);

                // Adds to the shifted date, so a start on a non-working day also keeps its time of
                // day.
                result = currentDate.AddDays(dayOffset);
                
            }
            return result;
        }

        /// <summary>
        /// returns a datetime that is days working-days back - compared to the "date" parameter.
        /// </summary>
        /// <param name="calendar"></param>
        /// <param name="date"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        private static DateTime SubstractDaysFromDate(this Calendars.IGanttCalendar calendar, DateTime date, int days)
        {
            if (days == 0 || !date.IsDefined())
            {
                return date;
            }
            if (days < 0)
            {
                return calendar.AddDaysToDate(date, -days);
            }
            var result = date;
            if (days > 0)
            {
                var dayOffset = 0;
                var howMany = 0;
                var currentDate = date;
                do
                {
                    dayOffset++;
                    // Counts back from the given date without first shifting it onto a working
                    // day; the time of day is kept.
                    if (calendar.IsWorkingDay(currentDate.AddDays(-dayOffset)))
                    {
                        howMany++;
                    }

                } while (howMany < days);

                result = currentDate.AddDays(-dayOffset);
            }
            return result;
        }


        private static DateTime AddDurationToDateFullDays(this Calendars.IGanttCalendar calendar, DateTime StartDate, TimeSpan Duration)
        {
            if (!StartDate.IsDefined() || Duration == TimeSpan.Zero)
            {
                return StartDate;
            }

            if (Duration.Days == 0)
            {
                return calendar.AddDurationToDateTotalHours(StartDate, Duration);
            }

            var result = StartDate;

            // Only the hours and minutes of the duration are added as working hours after the
            // whole days; seconds are dropped.
            var dblWorkingHours = Duration.Hours + (double)Duration.Minutes / 60;

            // When no working time of the start day has elapsed yet, days are counted from
            // midnight so that the whole start day counts as one day.
            result = calendar.AnyElapsedWorkingHoursAtDate(StartDate) ? calendar.AddDaysToDate(StartDate, Duration.Days) : calendar.AddDaysToDate(StartDate.Date, Duration.Days);  
            return calendar.AddDurationToDateTotalHours(result, TimeSpan.FromHours(dblWorkingHours));
        }

        public static DateTime AddDurationToDate(this Calendars.IGanttCalendar calendar, DateTime StartDate, TimeSpan Duration, TaskItem.DurationTypes DurationType)
        {
            if (!StartDate.IsDefined() || Duration == TimeSpan.Zero)
            {
                return StartDate;
            }

            if (Duration.TotalDays < 0)
            {
                return calendar.SubstractDurationFromDate(StartDate, - Duration, DurationType);
            }

            var result = DateTime.MinValue;
            switch (DurationType)
            {
                case TaskItem.DurationTypes.FullWorkingDays:
                    result = calendar.AddDurationToDateFullDays(StartDate, Duration);
                    break;

                case TaskItem.DurationTypes.TotalWorkingHours:
                    result = calendar.AddDurationToDateTotalHours(StartDate, Duration);
                    break;
            }

            // A DurationType that has no case, or an undefined result, returns the start date
            // unchanged.
            return !result.IsDefined() ? StartDate : result;
        }

        public static DateTime SubstractDurationFromDateTotalHours(this Calendars.IGanttCalendar calendar, DateTime EndDate, TimeSpan Duration)
        {
            if (!EndDate.IsDefined() || Duration == TimeSpan.Zero)
            {
                return EndDate;
            }

            if (Duration < TimeSpan.Zero)
            {
                return calendar.AddDurationToDateTotalHours(EndDate, Duration.Negate());
            }

            var currentDate = EndDate.Date;
            var result = EndDate;

            var minDate = calendar.MinDate.Date;
            var currentDuration = TimeSpan.Zero;

            // Backward subtraction starts from the hours already worked on the end day before the
            // end time, then takes whole days moving towards MinDate.
            var currentHours = calendar.ElapsedWorkingHoursAtDate(result);

            var dayCount = 0;

            while (currentDuration + TimeSpan.FromHours(currentHours) < Duration)
            {
                if (currentDate.Date == minDate)
                {
                    return calendar.MinDate;
                }
                currentDuration += TimeSpan.FromHours(currentHours);
                result = currentDate;
                currentDate = currentDate.AddDays(-1);
                currentHours = calendar.TotalWorkingHoursAtDate(currentDate);

                dayCount++;
                // Stops after 10000 days with nothing accumulated, so a calendar without any
                // working hours falls back to plain calendar subtraction instead of looping until
                // MinDate.
                if (dayCount > 9999 && currentDuration == TimeSpan.Zero)
                {
                    // no working hours found !
                    return EndDate.Subtract(Duration);
                }
            }

            if (currentDuration >= Duration)
            {
                return result;
            }
            {
                // Looks one second before the result so that a result at midnight reads the hours
                // of the previous day, the day whose working time is being consumed backwards.
                var currentWorkingHours = calendar.InheritedWorkingHours(result.AddSeconds(-1));
                if (currentWorkingHours != null)
                {
                    var actTimeSpan = TimeSpan.Zero;
                    double lastEndHour = 0;
                    if (result == EndDate)
                    {
                        lastEndHour = result.Hour + (double)result.Minute / 60;
                    }
                    for (var index = currentWorkingHours.Count - 1; index >= 0; index--)
                    {
                        WorkingHour wh = currentWorkingHours[index];
                        if (lastEndHour > 0)
                        {
                            if (lastEndHour <= wh.StartHour)
                            {
                                continue;
                            }
                            if (lastEndHour > wh.StartHour && lastEndHour <= wh.EndHour)
                            {
                                // Negative offset that cancels the part of the interval after the
                                // end time once its full Duration is added. Example: interval 13
                                // to 17, end at 15 gives -2, and adding 4 leaves 2.
                                actTimeSpan = TimeSpan.FromHours(lastEndHour - wh.EndHour);
                                lastEndHour = 0;
                            }
                        }
                        if (currentDuration + actTimeSpan + wh.Duration <= Duration)
                        {
                            actTimeSpan += wh.Duration;
                            if (currentDuration + actTimeSpan == Duration)
                            {
                                var rest = Duration - currentDuration - actTimeSpan;
                                // A result exactly at midnight belongs to the end of the previous
                                // day, so the date is moved back one day before the working-hour
                                // offset is applied.
                                if (result == result.Date)
                                {
                                    result = result.Date.AddDays(-1);
                                }
                                result = result.Date.AddHours(wh.StartHour);
                                result = result.Subtract(rest);
                                break;
                            }
                        }
                        else
                        {
                            // Remainder of the duration that falls inside this interval, measured
                            // back from its end hour.
                            var excess = Duration - currentDuration - actTimeSpan;
                            if (result == result.Date)
                            {
                                result = result.Date.AddDays(-1);
                            }
                            result = result.Date.AddHours(wh.EndHour);
                            result = result.Subtract(excess);
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public static DateTime SubstractDurationFromDate(this Calendars.IGanttCalendar calendar, DateTime EndDate, TimeSpan Duration, TaskItem.DurationTypes DurationType)
        {
            if (!EndDate.IsDefined() || Duration == TimeSpan.Zero)
            {
                return EndDate;
            }

            if (Duration.TotalDays < 0)
            {
                return calendar.AddDurationToDate(EndDate, -Duration, DurationType);
            }

            var result = DateTime.MinValue;
            switch (DurationType)
            {
                case TaskItem.DurationTypes.FullWorkingDays:
                    result = calendar.SubstractDurationFromDateFullDays(EndDate, Duration);
                    break;

                case TaskItem.DurationTypes.TotalWorkingHours:
                    result = calendar.SubstractDurationFromDateTotalHours(EndDate, Duration);
                    break;
            }

            // A DurationType that has no case, or an undefined result, returns the end date
            // unchanged.
            return !result.IsDefined() ? EndDate : result;
        }
        
        public static DateTime SubstractDurationFromDateFullDays(this Calendars.IGanttCalendar calendar, DateTime EndDate, TimeSpan Duration)
        {
            if (!EndDate.IsDefined() || Duration == TimeSpan.Zero)
            {
                return EndDate;
            }

            if (Duration.Days == 0)
            {
                return calendar.SubstractDurationFromDateTotalHours(EndDate, Duration);
            }

            var result = EndDate;

            var dblWorkingHours = Duration.Hours + (double)Duration.Minutes / 60;

            // next working time left from the EndDate timepoint must be substracted separately
            result = calendar.SubstractDurationFromDateTotalHours(EndDate, TimeSpan.FromHours(dblWorkingHours));
            result = calendar.ShiftEndDate(result);
            return calendar.SubstractDaysFromDate(result, Duration.Days);            
        }

        private static int _max_loop = 36500;
    }
}
