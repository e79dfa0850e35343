/*
 * A SplitContainer that paints itself with user painting, double buffering and a repaint on every
 * resize. When BorderStyle is None it fills the splitter with SplitterColor and draws a raised 3D
 * edge over it. The constructor sets FixedSingle, so this custom splitter painting only starts
 * after a caller switches the border off.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace IS.Gantt.Dialogs.Controls
{
	public class GanttSplitContainer : SplitContainer
	{
		/// <summary>
		/// Hidden from designer serialization, so the splitter color has to be assigned in code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color SplitterColor { get; set; }

		public GanttSplitContainer()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			SetStyle(ControlStyles.ContainerControl, true);

			BorderStyle = BorderStyle.FixedSingle;
			ResizeRedraw = true;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			
			// With any other border style only the base painting runs and SplitterColor is
			// ignored.
			if (BorderStyle == BorderStyle.None)
			{
				using (var brush = new SolidBrush(SplitterColor))
					e.Graphics.FillRectangle(brush, SplitterRectangle);

				ControlPaint.DrawBorder3D(e.Graphics, SplitterRectangle, Border3DStyle.RaisedInner);
			}
		}

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);

			// Repaints once the handle exists so the custom splitter shows without waiting for
			// another invalidation.
			if (BorderStyle == BorderStyle.None)
				Invalidate();
		}
	}
}
