using System;
using System.Windows.Forms;

namespace Calendar
{
    /// <summary>
    /// The mouse tool of a DayView: a click on an appointment selects it; a click elsewhere starts
    /// a selection of half hours that follows the mouse while the button is held.
    /// </summary>
    public class DrawTool
    {
        private bool m_Selecting;
        private DateTime m_Anchor;

        public DayView DayView { get; set; }

        public void MouseDown(MouseEventArgs e)
        {
            if (DayView == null || e.Button != MouseButtons.Left)
                return;

            Appointment appt = DayView.GetAppointmentAt(e.X, e.Y);
            DayView.SelectedAppointment = appt;
            m_Selecting = appt == null && DayView.GetTimeAt(e.X, e.Y, out m_Anchor);
            if (m_Selecting)
            {
                DayView.SelectionStart = m_Anchor;
                DayView.SelectionEnd = m_Anchor.AddMinutes(30);
            }
        }

        public void MouseMove(MouseEventArgs e)
        {
            DateTime time;
            if (m_Selecting && DayView != null && e.Button == MouseButtons.Left && DayView.GetTimeAt(e.X, e.Y, out time))
            {
                // The half hour under the mouse and the one first clicked are both inside the
                // selection, whichever way the mouse moves.
                DayView.SelectionStart = time < m_Anchor ? time : m_Anchor;
                DayView.SelectionEnd = (time < m_Anchor ? m_Anchor : time).AddMinutes(30);
            }
        }

        public void MouseUp(MouseEventArgs e)
        {
            m_Selecting = false;
        }
    }
}
