/*
 * Event data pairing a Gantt item with a second, target item; both are set in the constructor and
 * exposed read-only.
 */
namespace IS.Gantt {
    public class GanttItemTargetEventArgs : GanttItemEventArgs {
        #region Event Data
        protected GanttItem m_TargetItem = null;
        public GanttItem TargetItem {
            get => m_TargetItem;
        }
        #endregion


        public GanttItemTargetEventArgs(GanttItem item, GanttItem targetItem) : base(item) {
            m_TargetItem = targetItem;
        }
    }
}
