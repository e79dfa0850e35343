/*
 * Base event data for Gantt item events, holding the item given at construction, read-only.
 */
using System;

namespace IS.Gantt {
	public class GanttItemEventArgs : EventArgs {
		#region Event Data
		protected GanttItem m_Item = null;
		public GanttItem Item { 
            get => m_Item;
        }
		#endregion


		public GanttItemEventArgs(GanttItem item) {
            m_Item = item;
        }
	}
}
