using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Date/time picker whose value always lies on the granularity grid of the chart: a value that
    /// is set or entered is rounded to the nearest step, e.g. 10:07 becomes 10:00 at QuarterHour.
    /// </summary>
    public class GanttDateTimePicker : DateTimePicker
    {
        private Granularities m_Granularity = Granularities.Minute;

        [DefaultValue(Granularities.Minute)]
        public Granularities Granularity
        {
            get { return m_Granularity; }
            set
            {
                m_Granularity = value;
                // The current value is moved onto the new grid at once.
                RoundValue();
            }
        }

        /// <summary>
        /// Puts the value on the grid; true when it had to be changed.
        /// </summary>
        private bool RoundValue()
        {
            DateTime rounded = Value.RoundDate(m_Granularity);
            if (rounded == Value || rounded < MinDate || rounded > MaxDate)
                return false;
            Value = rounded;
            return true;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // A value off the grid is replaced, and the change event is raised once, for the
            // rounded value.
            if (RoundValue())
                return;
            base.OnValueChanged(eventargs);
        }
    }
}
