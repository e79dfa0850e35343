/*
 * Orders working hours by start hour, and by end hour when the start hours are equal, so that
 * intervals starting at the same time are still ordered.
 */
using System;
using System.Collections.Generic;

namespace IS.Gantt.Calendars
{
    [Serializable()]
    public class WorkingHourComparerByTime : IComparer<WorkingHour>
    {
        #region IComparer<WorkingHour> Members

        public int Compare(WorkingHour item1, WorkingHour item2)
        {
            if (item1.StartHour == item2.StartHour)
            {
                return item1.EndHour.CompareTo(item2.EndHour);
            }
            return item1.StartHour.CompareTo(item2.StartHour);
        }

        #endregion
    }
}
