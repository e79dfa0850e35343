/*
 * Event data for drawing a Gantt item. It carries the target Graphics and the bounds to draw in,
 * both fixed at construction, and inherits the settable Cancel flag.
 */
using System.Drawing;

namespace IS.Gantt {
    public class GanttItemDrawEventArgs : GanttItemCancelEventArgs {
        #region Event Data
        protected Graphics m_Graphics;
        public Graphics Graphics {
            get => m_Graphics;
        }

        public Rectangle DrawBounds {
            get => m_DrawBounds;
        }
        protected Rectangle m_DrawBounds = Rectangle.Empty;
        #endregion


        public GanttItemDrawEventArgs(GanttItem item, Graphics graphics, Rectangle drawBounds) : base(item) {
            m_Graphics = graphics;
            m_DrawBounds = drawBounds;
        }
    }
}
