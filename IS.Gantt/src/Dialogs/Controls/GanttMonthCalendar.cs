/*
 * A MonthCalendar that ORs one extra extended window style bit into the base CreateParams when its
 * handle is created.
 */
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    public class GanttMonthCalendar : MonthCalendar
    {
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                createParams.ExStyle |= 0x2000000;
                return createParams;
            }
        }
    }
}
