using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Granularity picker for in-place editing in the data grid: the 3D frame is painted over with
    /// a flat one-pixel border, so the editor blends into the grid cell.
    /// </summary>
    public class GanttDateTimePickerFlat : GanttDateTimePicker
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_NCPAINT = 0x0085;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if ((m.Msg == WM_PAINT || m.Msg == WM_NCPAINT) && IsHandleCreated && Width > 0 && Height > 0)
            {
                using (Graphics g = CreateGraphics())
                {
                    Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
                    using (Pen back = new Pen(BackColor, 2f))
                        g.DrawRectangle(back, 1, 1, Width - 2, Height - 2);
                    g.DrawRectangle(SystemPens.ControlDark, r);
                }
            }
        }
    }
}
