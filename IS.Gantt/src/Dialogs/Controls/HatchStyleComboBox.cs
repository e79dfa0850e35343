using System.Drawing;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
	/// <summary>
	/// Owner-drawn list that shows each HatchStyle as a filled swatch beside its name.
	/// </summary>
	[ToolboxBitmap(typeof(ComboBox))]
	public class HatchStyleComboBox : ComboBox
	{
		public HatchStyleComboBox()
		{
			// OwnerDrawVariable makes the control call OnMeasureItem for every item, so each row
			// can take its height from the measured text.
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			// DropDownList limits the choice to listed items, so the text can always be parsed
			// back into a HatchStyle in OnDrawItem.
			this.DropDownStyle = ComboBoxStyle.DropDownList;

			// The drop-down is 190 px wide however wide the control is, so names have room.
			this.DropDownWidth = 190;
		}

		public void InitializeDropDown()
		{
			// Items must be filled before the first draw or measure, since both read Items by
			// index.
			ComboBoxHelpers.FillFromEnum(this, typeof(HatchStyle));
		}


		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();

			// Index is -1 when there is no item to draw; then only the background and focus
			// rectangle are painted.
			if ((e.Index != -1))
			{
				Rectangle CurBound = e.Bounds;
				Rectangle pieceBound = CurBound;

				// split rectangle into two parts (line stroke and text):
				//
				// |Stroke| Text string |						
				//
				pieceBound.Width = pieceBound.Left + 25;
				// With Bounds.Left at 0 the swatch is 25 px wide and the text starts at x 25.
				CurBound.X = pieceBound.Right;

				// Get Hatch Style string
				string HatchStyleStr = this.Items[e.Index].ToString();

				// Convert the hatch style to an HatchStyle object
				HatchStyle hs = (HatchStyle)Enum.Parse(typeof(HatchStyle), ComboBoxHelpers.String2Enum(HatchStyleStr), true);

				// One line per item; long names end in an ellipsis instead of wrapping into the
				// next row.
				StringFormat s = new StringFormat();
				s.Alignment = StringAlignment.Near;
				s.Trimming = StringTrimming.EllipsisCharacter;
				s.FormatFlags = StringFormatFlags.NoWrap;

				// If the item is disabled we gray out line strokes and text
				if ((e.State & DrawItemState.Disabled) != 0)
				{
					// Draw the line stroke		
					HatchBrush hb = new HatchBrush(hs, SystemColors.GrayText, SystemColors.ButtonFace);
					// The swatch is inset 3 px from the left and 2 px from the top and shrunk by 4
					// px, so the 2 px frame stays inside the row.
					e.Graphics.FillRectangle(hb, new Rectangle(pieceBound.X + 3, pieceBound.Y + 2, pieceBound.Width - 4, pieceBound.Height - 4));
					e.Graphics.DrawRectangle(new Pen(SystemColors.GrayText, 2f), pieceBound.X + 3, pieceBound.Y + 2, pieceBound.Width - 4, pieceBound.Height - 4);

					// Draw the text
					e.Graphics.FillRectangle(new SolidBrush(SystemColors.ButtonFace), CurBound);
					e.Graphics.DrawString(HatchStyleStr, this.Font, new SolidBrush(SystemColors.GrayText), CurBound, s);

				}
				else
				{
					// Draw the line stroke		
					HatchBrush hb = new HatchBrush(hs, System.Drawing.Color.Black, e.BackColor);
					e.Graphics.FillRectangle(hb, new Rectangle(pieceBound.X + 3, pieceBound.Y + 2, pieceBound.Width - 4, pieceBound.Height - 4));
					e.Graphics.DrawRectangle(new Pen(System.Drawing.Color.Black, 2f), pieceBound.X + 3, pieceBound.Y + 2, pieceBound.Width - 4, pieceBound.Height - 4);

					e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), CurBound);
					e.Graphics.DrawString(HatchStyleStr, this.Font, new SolidBrush(SystemColors.GrayText), CurBound, s);


					//last checking according to the item state, draw the
					//item normally or in case the item is selected
					if ((e.State & DrawItemState.Focus) == 0)
					{
						e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), CurBound);
						e.Graphics.DrawString(HatchStyleStr, this.Font, new SolidBrush(SystemColors.WindowText), CurBound, s);
					}
					else
					{
						e.Graphics.FillRectangle(new SolidBrush(SystemColors.Highlight), CurBound);
						e.Graphics.DrawString(HatchStyleStr, this.Font, new SolidBrush(SystemColors.HighlightText), CurBound, s);
					}
				}

			}




			//draw a focus rectangle if it's needed
			e.DrawFocusRectangle();

		}

		/// <summary>
		/// Row height is the measured text height plus 5 px; for example, a 13 px text height gives
		/// an 18 px row.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			string tmpResult = this.Items[e.Index].ToString();
			SizeF Size = e.Graphics.MeasureString(tmpResult, this.Font);
			Size.Height += 5;
			e.ItemHeight = (int)Size.Height;
			e.ItemWidth = (int)Size.Width;
		}
	}
}
