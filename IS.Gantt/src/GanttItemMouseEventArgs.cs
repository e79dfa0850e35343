/*
 * Event data for mouse and point interactions on a Gantt item. One type wraps the raw Windows
 * Forms mouse arguments, a cancellable variant adds a Cancel flag whose starting value the caller
 * chooses, and one carries a Point. All values are fixed in the constructor except Cancel, which
 * handlers may set.
 */
using System.Windows.Forms;
using System.Drawing;

namespace IS.Gantt {
    public class GanttItemMouseCancelEventArgs : GanttItemMouseEventArgs {
        #region Event Data
        protected bool m_Cancel;
        public bool Cancel {
            get => m_Cancel;
            set => m_Cancel = value;
        }
        #endregion


        public GanttItemMouseCancelEventArgs(GanttItem item, MouseEventArgs Mouse, bool Cancel) : base(item, Mouse) {
            m_Cancel = Cancel;
        }
    }


    public class GanttItemMouseEventArgs : GanttItemEventArgs {
        #region Event Data
        protected MouseEventArgs m_Mouse = null;
        public MouseEventArgs Mouse {
            get => m_Mouse;
        }
        #endregion


        public GanttItemMouseEventArgs(GanttItem item, MouseEventArgs Mouse) : base(item) {
            m_Mouse = Mouse;
        }
    }


    public class GanttItemPointEventArgs : GanttItemEventArgs {
        #region Event Data
        public Point Point {
            get => m_Point;
        }
        protected Point m_Point = Point.Empty;
        #endregion


        public GanttItemPointEventArgs(GanttItem item, Point point) : base(item) {
            m_Point = point;
        }
    }
}
