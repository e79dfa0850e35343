/*
 * Event data carrying a Gantt item and a settable Text that starts as an empty string.
 */
namespace IS.Gantt {
	public class GanttItemTextEventArgs : GanttItemEventArgs {
		#region Event Data
		public string Text {
			get => m_Text;
            set => m_Text = value;
        }
		protected string m_Text = "";
		#endregion


		public GanttItemTextEventArgs(GanttItem item) : base(item) { }
	}
}
