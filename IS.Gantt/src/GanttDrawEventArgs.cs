/*
 * Carries the Graphics surface and target rectangle for a Gantt draw event, both fixed in the
 * constructor.
 */
using System;
using System.Drawing;

namespace IS.Gantt
{
    public class GanttDrawEventArgs : EventArgs
    {
        public Graphics Gfx
        {
            get;
            private set;
        }

        public Rectangle Bounds
        {
            get;
            private set;
        }

        public GanttDrawEventArgs(Graphics gfx, Rectangle bounds)
        {
            Gfx = gfx;
            Bounds = bounds;
        }
    }
}
