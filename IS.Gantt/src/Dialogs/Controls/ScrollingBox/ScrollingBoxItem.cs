/*
 * Base scrolling box item holding a layout rectangle that starts at zero.
 */
using System.Drawing;

namespace IS.Gantt.Dialogs.Controls.ScrollingBox
{
	public class ScrollingBoxItem
	{
		internal RectangleF rectF;

		public ScrollingBoxItem()
		{
			rectF = new RectangleF(0, 0, 0, 0);
		}
	}
}
