/*
 * Event data for a horizontal scroll of the Gantt view, carrying a read-only scroll action that is
 * Other when the parameterless constructor is used.
 */
using System;

namespace IS.Gantt
{
    public class GanttHorizontalScrollEventArgs : EventArgs
    {
        public HorizontalScrollActions ScrollAction { get => m_ScrollAction; }

        protected HorizontalScrollActions m_ScrollAction = HorizontalScrollActions.Other;

        public GanttHorizontalScrollEventArgs()
        {
        }

        public GanttHorizontalScrollEventArgs(HorizontalScrollActions scrollAction)
        {
            m_ScrollAction = scrollAction;
        }
    }
}
