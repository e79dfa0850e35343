/*
 * Reports whether either panel of a SplitContainer is collapsed, checking Panel2 first.
 */
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
	public static class SplitterExtensions
	{
		public static bool AnyPanelCollapsed(this SplitContainer sp)
		{
			if (!sp.Panel2Collapsed)
			{
				return sp.Panel1Collapsed;
			}
			else
				return true;
		}
	}
}
