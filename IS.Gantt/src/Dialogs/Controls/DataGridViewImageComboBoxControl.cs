/*
 * Owner-drawn editing control for the image combo cell that draws each dropdown entry as the icon
 * from its ImageList followed by the item text. The cell sets ImageList when editing starts, and
 * the entries are read as ImageComboBoxItem objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    class DataGridViewImageComboBoxControl : DataGridViewComboBoxEditingControl
    {
        private ImageList m_ImageList;

        public ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        public DataGridViewImageComboBoxControl()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Background and focus are drawn first, so even index -1, which has no item, leaves a
            // cleared area.
            e.DrawBackground();
            e.DrawFocusRectangle();

            if (e.Index < 0)
            {
                return;
            }

            Size szIcon = new Size(0, 0);
            if (m_ImageList != null)
            {
                szIcon = m_ImageList.ImageSize;
            }

            Rectangle iconBounds = new Rectangle(e.Bounds.Location, szIcon);
            Rectangle cellBounds = new Rectangle(e.Bounds.Location, e.Bounds.Size);

            // Any exception while drawing, such as from an entry that is not an ImageComboBoxItem,
            // is swallowed, so that entry shows only its background.
            try
            {
                ImageComboBoxItem item = (ImageComboBoxItem)this.Items[e.Index];

                if (item.ImageIndex != -1)
                {
                    m_ImageList.Draw(e.Graphics, iconBounds.Left, iconBounds.Top, item.ImageIndex);

                    Rectangle rText = cellBounds;
                    // The text moves right past the icon plus a 2-pixel gap: with a 16x16
                    // ImageSize it starts 18 pixels in and is 18 pixels narrower.
                    rText.Width -= (szIcon.Width + 2);
                    rText.Offset(szIcon.Width + 2, -1);
                    TextRenderer.DrawText(e.Graphics, item.Text, e.Font, rText, e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                }
                else
                {
                    cellBounds.Offset(0, -1);
                    TextRenderer.DrawText(e.Graphics, item.Text, e.Font, cellBounds, e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                }
            }
            catch
            {
            }

            base.OnDrawItem(e);
        }

        ~DataGridViewImageComboBoxControl()
        {
            // The finalizer passes false, which only drops the image list reference before the
            // base cleanup.
            this.Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            m_ImageList = null;
            base.Dispose(disposing);
        }
    }
}
