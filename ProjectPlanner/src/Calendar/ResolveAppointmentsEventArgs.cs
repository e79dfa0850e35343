using System;
using System.Collections.Generic;

namespace Calendar
{
    public delegate void ResolveAppointmentsEventHandler(object sender, ResolveAppointmentsEventArgs args);

    /// <summary>
    /// Asks for the appointments between StartDate and EndDate; a handler that sets nothing leaves
    /// the list empty.
    /// </summary>
    public class ResolveAppointmentsEventArgs : EventArgs
    {
        public DateTime StartDate { get; private set; }

        public DateTime EndDate { get; private set; }

        public List<Appointment> Appointments { get; set; } = new List<Appointment>();

        public ResolveAppointmentsEventArgs(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }
    }
}
