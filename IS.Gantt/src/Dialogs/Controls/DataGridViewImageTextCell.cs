/*
 * Text cell and column that draw an optional image to the left of the cell's text. The column
 * holds the ImageList and a DefaultImageIndex, and each cell can set its own ImageIndex, which
 * takes precedence. Cells read the column's values through OwningColumn at paint time. Changing a
 * cell's ImageIndex asks the grid to redraw through OnCommonChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    public class DataGridViewImageTextCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// A value of -1 means the cell has no image of its own and falls back to the column's
        /// DefaultImageIndex.
        /// </summary>
        private int m_ImageIndex = -1;

        public ImageList ImageList
        {
            get
            {
                if (this.OwningColumn != null && typeof(DataGridViewImageTextColumn).IsAssignableFrom(this.OwningColumn.GetType()))
                {
                    return (this.OwningColumn as DataGridViewImageTextColumn).ImageList;
                }

                return null;
            }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; } 
            set
            {
                // Only a real change triggers a redraw, so assigning the same index again does
                // nothing.
                if (m_ImageIndex != value)
                {
                    m_ImageIndex = value;
                    this.OnCommonChange();
                }
            }
        }

        public int DefaultImageIndex
        {
            get
            {
                if (this.OwningColumn != null && typeof(DataGridViewImageTextColumn).IsAssignableFrom(this.OwningColumn.GetType()))
                {
                    return (this.OwningColumn as DataGridViewImageTextColumn).DefaultImageIndex;
                }

                // Outside a DataGridViewImageTextColumn there is no default image.
                return -1;
            }
        }

        public void OnCommonChange()
        {
            // Nothing happens when the cell is not in a grid or the grid is disposed or disposing.
            // A RowIndex of -1, as for a shared cell, invalidates the whole column; otherwise only
            // this cell's value is refreshed.
            if (this.DataGridView != null && !this.DataGridView.IsDisposed && !this.DataGridView.Disposing)
            {
                if (this.RowIndex == -1)
                {
                    this.DataGridView.InvalidateColumn(this.ColumnIndex);
                }
                else
                {
                    this.DataGridView.UpdateCellValue(this.ColumnIndex, this.RowIndex);
                }
            }
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
             DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
             DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
             DataGridViewPaintParts paintParts)
        {
            ImageList il = this.ImageList;
            Int32 iDefault = this.DefaultImageIndex;

            // Plain drawing is used when there is no image list, or when neither the cell nor the
            // column gives a non-negative index.
            if(il == null || (m_ImageIndex < 0 && iDefault < 0))
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                     cellState, value, formattedValue, errorText,
                     cellStyle, advancedBorderStyle, paintParts);
            }
            else
            {
                // pass the paint onto the base its with just the cell background
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
                DataGridViewColumn col = (DataGridViewImageTextColumn)this.OwningColumn;

                if (il != null)
                {
                    if (m_ImageIndex >= 0 || iDefault >= 0)
                    {
                        // The cell's own index wins over the column default, and whichever is used
                        // must lie within the image list. For example, ImageIndex -1 with
                        // DefaultImageIndex 2 draws image 2.
                        if (m_ImageIndex >= 0)
                        {
                            // The image's top is 8 pixels above the cell's vertical middle and 2
                            // pixels in from the left.
                            graphics.DrawImage(il.Images[m_ImageIndex], cellBounds.X + 2, cellBounds.Y + cellBounds.Height / 2 - 8);
                        }
                        else
                        {
                            graphics.DrawImage(il.Images[iDefault], cellBounds.X + 2, cellBounds.Y + cellBounds.Height / 2 - 8);
                        }
                    }
                }

                string cellText = formattedValue.ToString();
                // The font and colours come straight from the column's InheritedStyle, not from
                // the cellStyle passed in.
                Font valueFont = col.InheritedStyle.Font;
                SizeF valueSize = graphics.MeasureString(cellText, valueFont);
                Color textColor = col.InheritedStyle.ForeColor;

                // selected color selected at
                if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    textColor = col.InheritedStyle.SelectionForeColor;
                }

                // padding on left, size-based vertical adjust
                Rectangle rText = cellBounds;
                // The text rectangle starts 20 pixels in from the left, is 24 pixels narrower and
                // is raised by 1, so for width 100 it spans X=20 to X=96.
                rText.Inflate(-12, 0);
                rText.Offset(8, -1);

                TextRenderer.DrawText(graphics, cellText, valueFont, rText, textColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
            }
        }

        public override object Clone()
        {
            DataGridViewImageTextCell cell = (DataGridViewImageTextCell)base.Clone();
            // Going through the setter also calls OnCommonChange, which does nothing while the
            // clone is not yet part of a grid.
            cell.ImageIndex = this.m_ImageIndex;
            return cell;
        }
    }

    public class DataGridViewImageTextColumn : DataGridViewColumn
    {
        protected ImageList m_ImageList;
        /// <summary>
        /// This field is not initialised, so it starts at 0. With an ImageList set, every cell
        /// without its own index draws the list's first image unless this is set to a negative
        /// number.
        /// </summary>
        protected Int32 m_DefaultImageIndex;

        public ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        public int DefaultImageIndex
        {
            get { return m_DefaultImageIndex; }
            set { m_DefaultImageIndex = value; }
        }

        public DataGridViewImageTextColumn()
        {
            this.CellTemplate = new DataGridViewImageTextCell();
        }

        public override object Clone()
        {
            DataGridViewImageTextColumn col = (DataGridViewImageTextColumn)base.Clone();
            // The clone shares the same ImageList instance and copies the default index.
            col.ImageList = this.m_ImageList;
            col.DefaultImageIndex = this.m_DefaultImageIndex;
            return col;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image list reference is dropped without disposing the list, and the template
                // cell is disposed and cleared.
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
