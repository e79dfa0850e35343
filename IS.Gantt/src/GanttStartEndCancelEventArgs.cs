/*
 * Carries a proposed start and end date, and the scroll action that led to them, to handlers that
 * can cancel the change through the inherited cancel state.
 */
using System;

namespace IS.Gantt
{
    public class GanttStartEndCancelEventArgs : GanttCancelEventArgs
    {
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
        public HorizontalScrollActions ScrollAction { get; private set; }

        /// <summary>
        /// With no arguments the range spans all of DateTime and ScrollAction keeps its zero value.
        /// </summary>
        public GanttStartEndCancelEventArgs()
        {
            StartDate = DateTime.MinValue;
            EndDate = DateTime.MaxValue;
        }

        public GanttStartEndCancelEventArgs(DateTime startDate, DateTime endDate, HorizontalScrollActions scrollAction = HorizontalScrollActions.Other)
        {
            StartDate = startDate;
            EndDate = endDate;
            ScrollAction = scrollAction;
            m_Cancel = false;
        }
    }
}
