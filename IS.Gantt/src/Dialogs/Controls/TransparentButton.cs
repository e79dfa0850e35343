/*
 * Flat, borderless button with a transparent background and hand cursor; hovering and pressing
 * tint it blue at alpha 40 and 80 of 255.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
	public class TransparentButton : Button
	{
		public TransparentButton()
		{
			this.BackColor = Color.Transparent;
			this.FlatStyle = FlatStyle.Flat;
			this.FlatAppearance.BorderSize = 0;
			this.FlatAppearance.BorderColor = Color.White;
			this.FlatAppearance.MouseOverBackColor = Color.FromArgb(40, Color.Blue);
			this.FlatAppearance.MouseDownBackColor = Color.FromArgb(80, Color.Blue);
			this.Cursor = Cursors.Hand;
		}
	}
}
