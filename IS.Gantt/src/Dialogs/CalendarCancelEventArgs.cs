using IS.Gantt.Calendars;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Event handler args
    /// </summary>
    public class CalendarCancelEventArgs : CalendarEventArgs
    {
        /// <summary>
        /// Set by a handler to ask the raiser to stop the calendar change.
        /// </summary>
        private bool m_bCancel;

        /// <summary>
        /// Cancel event
        /// </summary>
        public bool Cancel
        {
            get { return m_bCancel; }
            set { m_bCancel = value; }
        }

        /// <summary>
        /// CalendarCancelEventArgs consructor with calendar set
        /// </summary>
        /// <param name="calendar"></param>
        public CalendarCancelEventArgs(Calendar calendar) : base(calendar)
        {
        }
    }
}
