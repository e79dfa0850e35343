/*
 * Combo cell and column that show an image beside the item text, both in the closed cell and,
 * through DataGridViewImageComboBoxControl, in the dropdown. The ImageList lives on the column,
 * and each cell reads it through OwningColumn, so a cell outside such a column has none and paints
 * as a plain combo cell. Paint matches the cell value against the ImageComboBoxItem entries in
 * Items. It lets the base draw the background and borders with empty text, then draws the matched
 * item's image and text itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    public class DataGridViewImageComboBoxCell : DataGridViewComboBoxCell
    {
        public ImageList ImageList
        {
            get
            {
                // IsAssignableFrom accepts the column type itself and any subclass of it.
                if (this.OwningColumn != null && typeof(DataGridViewImageComboBoxColumn).IsAssignableFrom(this.OwningColumn.GetType()))
                {
                    return (this.OwningColumn as DataGridViewImageComboBoxColumn).ImageList;
                }

                return null;
            }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewImageComboBoxControl); }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewImageComboBoxControl ctl = this.DataGridView.EditingControl as DataGridViewImageComboBoxControl;
            // The column's image list is handed to the editor, which needs it to draw icons in its
            // dropdown entries.
            ctl.ImageList = this.ImageList;
        }

        public override object Clone()
        {
            DataGridViewImageComboBoxCell cell = (DataGridViewImageComboBoxCell)base.Clone();
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
             DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
             DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
             DataGridViewPaintParts paintParts)
        {
            Int32 iCurrentImageIndex = -1;

            ImageList il = this.ImageList;
            if (il == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                     cellState, value, formattedValue, errorText,
                     cellStyle, advancedBorderStyle, paintParts);
            }
            else
            {
                // Items are matched by comparing the ToString of the item's Value with the
                // ToString of the cell value, so an int 3 matches a string "3". The first match
                // wins, and entries that are not ImageComboBoxItem are skipped.
                foreach (Object obj in this.Items)
                {
                    if (obj is ImageComboBoxItem)
                    {
                        if (value != null && ((ImageComboBoxItem)obj).Value.ToString() == value.ToString())
                        {
                            iCurrentImageIndex = ((ImageComboBoxItem)obj).ImageIndex;
                            formattedValue = ((ImageComboBoxItem)obj).Text;
                            break;
                        }
                    }
                }

                // No match, or a match with a negative ImageIndex, falls back to normal drawing; a
                // match with a negative index still replaces the shown text with the item's Text.
                if (iCurrentImageIndex < 0)
                {
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                }
                else
                {
                    // pass the paint onto the base its with just the cell background
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
                    // The cast holds here because a non-null ImageList means OwningColumn is a
                    // DataGridViewImageComboBoxColumn.
                    DataGridViewColumn col = (DataGridViewImageComboBoxColumn)this.OwningColumn;
                    // Under Mono the column's InheritedStyle lacks the grid's defaults; the cell's style stands in.
                    Font valueFont = col.InheritedStyle.Font ?? cellStyle.Font;

                    // The image is drawn 2 pixels in from the left edge, with its top 8 pixels
                    // above the cell's vertical middle: a cell at Y=40 with height 22 draws at
                    // Y=40+11-8=43.
                    il.Draw(graphics, cellBounds.X + 2, cellBounds.Y + cellBounds.Height / 2 - 8, iCurrentImageIndex);

                    string cellText = formattedValue.ToString();
                    // An empty column colour falls back to the cell style's colour, and when the
                    // cell is selected the selection colour replaces it by the same rule.
                    Color textColor = col.InheritedStyle.ForeColor.IsEmpty ? cellStyle.ForeColor : col.InheritedStyle.ForeColor;

                    // selected color selected at
                    if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        textColor = col.InheritedStyle.SelectionForeColor.IsEmpty ? cellStyle.SelectionForeColor : col.InheritedStyle.SelectionForeColor;
                    }

                    // padding on left, size-based vertical adjust
                    Rectangle rText = cellBounds;
                    // Inflate(-12, 0) moves the left edge in by 12 and narrows the rectangle by
                    // 24, then Offset adds 8 more and lifts it by 1. A cell at X=0 with width 100
                    // gives text from X=20 to X=96.
                    rText.Inflate(-12, 0);
                    rText.Offset(8, -1);

                    TextRenderer.DrawText(graphics, cellText, valueFont, rText, textColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                }
            }
        }
    }

    public class DataGridViewImageComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// Every cell of the column uses this list; cells read it on each paint and each editor
        /// start rather than keeping their own copy.
        /// </summary>
        protected ImageList m_ImageList;

        public ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        public DataGridViewImageComboBoxColumn()
        {
            this.CellTemplate = new DataGridViewImageComboBoxCell();
        }

        public override object Clone()
        {
            DataGridViewImageComboBoxColumn col = (DataGridViewImageComboBoxColumn)base.Clone();
            // The clone gets the same ImageList instance, not a copy.
            col.ImageList = this.m_ImageList;
            return col;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image list reference is only dropped, not disposed, and the template cell is
                // then disposed and cleared.
                m_ImageList = null;
                if (this.CellTemplate != null)
                {
                    this.CellTemplate.Dispose();
                    this.CellTemplate = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
