using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Owner-drawn list that shows each DashStyle as a sample line beside its name.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class DashStyleComboBox : ComboBox
    {
        public DashStyleComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Only listed items can be chosen, so the text always parses back into a DashStyle.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Fills the list with the dash styles except Custom, which needs a dash pattern.
        /// </summary>
        public void InitializeDropDown()
        {
            ComboBoxHelpers.FillFromEnum(this, typeof(DashStyle));
            Items.Remove(ComboBoxHelpers.Enum2String(DashStyle.Custom.ToString()));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();

            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string text = Items[e.Index].ToString();
                DashStyle ds = (DashStyle)Enum.Parse(typeof(DashStyle), ComboBoxHelpers.String2Enum(text), true);
                bool selected = (e.State & DrawItemState.Selected) != 0;
                Color color = !Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.WindowText;

                // |line sample| name |
                Rectangle sample = new Rectangle(e.Bounds.X + 3, e.Bounds.Y, 40, e.Bounds.Height);
                using (Pen pen = new Pen(color, 2f))
                {
                    pen.DashStyle = ds;
                    int y = sample.Y + sample.Height / 2;
                    e.Graphics.DrawLine(pen, sample.Left, y, sample.Right, y);
                }

                Rectangle textBounds = new Rectangle(sample.Right + 6, e.Bounds.Y, e.Bounds.Width - sample.Width - 9, e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, text, Font, textBounds, color,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            e.DrawFocusRectangle();
        }
    }
}
