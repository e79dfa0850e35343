using System;
using System.Drawing;

namespace Calendar
{
    /// <summary>
    /// One block of time shown in the DayView. The view gets its appointments from its
    /// ResolveAppointments event; Tag carries whatever the handler needs to find its item again.
    /// </summary>
    public class Appointment
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public Color Color { get; set; } = Color.White;

        public Color BorderColor { get; set; } = Color.SteelBlue;

        public string Title { get; set; } = "";

        public object Tag { get; set; }
    }
}
