/*
 * Event data linking a Gantt item to a target item, with a settable DialogResult that stays Yes
 * unless a handler changes it.
 */
using System.Windows.Forms;

namespace IS.Gantt {
    public class GanttItemTargetCancelEventArgs : GanttItemTargetEventArgs {
        #region Event Data
        public DialogResult Result {
            get => m_Result;
            set => m_Result = value;
        }
        protected DialogResult m_Result = DialogResult.Yes;
        #endregion


        public GanttItemTargetCancelEventArgs(GanttItem item, GanttItem targetItem) : base(item, targetItem) {
            m_TargetItem = targetItem;
        }
    }
}
