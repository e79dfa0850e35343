using IS.Gantt.Calendars;

namespace IS.Gantt.Dialogs
{
    /// <summary>
    /// Event Handler args for calendar
    /// </summary>
    public class CalendarEventArgs : System.EventArgs
    {
        #region Variables
        /// <summary>
        /// Calendar
        /// </summary>
        protected Calendar m_Calendar;
        #endregion

        #region Properties
        /// <summary>
        /// Get Calendar
        /// </summary>
        public Calendar Calendar
        {
            get { return m_Calendar; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// CalendarEventArgs constructor with calendar set
        /// </summary>
        /// <param name="calendar"></param>
        public CalendarEventArgs(Calendar calendar)
        {
            // Stored as given; null is not rejected.
            m_Calendar = calendar;
        }
        #endregion
    }
}
