/*
 * Wraps one Appointment as EventArgs for an event, exposing it through a read-only property set
 * only by the constructor.
 */
using System;
using IS.VectorIconProvider;

namespace Calendar
{
    public class AppointmentEventArgs : EventArgs
    {
        private Appointment m_Appointment;

        public Appointment Appointment { get { return m_Appointment; } }

        public AppointmentEventArgs(Appointment appointment)
        {
            m_Appointment = appointment;
        }
    }
}
