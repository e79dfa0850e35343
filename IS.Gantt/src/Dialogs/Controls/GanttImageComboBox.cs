/*
 * An owner-drawn combo box, fixed to drop-down-list style, that paints each item as an optional
 * image from an ImageList followed by the item's text. OnDrawItem reads each entry as an
 * ImageComboBoxItem for its ImageIndex and Text, draws the image at the item bounds shifted by
 * ImageOffset, and then draws the text to the right of the image width. ScaleControl and OnLayout
 * tie ItemHeight to the font height so the fixed-height items fit the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IS.Gantt;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Implements an extended <see cref="ComboBox"/> that supports lists with images.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class GanttImageComboBox : ComboBox
    {
        /// <summary>
        /// Not owned by the control: Dispose only drops this reference and does not dispose the
        /// list.
        /// </summary>
        protected ImageList m_ImageList;

        /// <summary>
        /// Gets or sets list of <see cref="Image"/>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        /// <summary>
        /// Returns the base collection, hidden from the property grid and from designer
        /// serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ObjectCollection Items => base.Items;

        /// <summary>
        /// Gets or sets how many pixels the image need to move in relation to the item border
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point ImageOffset { get; set; }

        public GanttImageComboBox()
        {
            // DropDownList together with OwnerDrawFixed makes OnDrawItem paint every item at the
            // single ItemHeight.
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Set before base scaling, with a 17-pixel floor: a font height of 13 gives 17, and a
            // font height of 20 gives 21.
            ItemHeight = Math.Max(17, Font.Height+1);
            base.ScaleControl(factor, specified);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Before the handle exists the whole layout pass is skipped, including the base call.
            // There is no 17-pixel floor here, so a font height of 13 gives an ItemHeight of 14
            // after layout.
            if (Created && IsHandleCreated)
            {
                ItemHeight = Font.Height+1;
                base.OnLayout(levent);
            }
            
        }

        #region Overrides of ComboBox

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // A negative index means there is no item to draw, so only the background and the
            // focus rectangle are painted.
            if (e.Index<0) return;

            Size imageSize = new Size(0, 0);
            if (m_ImageList != null)
            {
                imageSize = m_ImageList.ImageSize;
            }
            Rectangle bounds = e.Bounds;

            // Any exception here, such as an entry that is not an ImageComboBoxItem, is discarded,
            // which leaves only the background and the focus rectangle.
            try
            {
                var item = (ImageComboBoxItem) Items[e.Index];
                if (item.ImageIndex >= 0 && m_ImageList != null)
                {
                    if (Enabled)
                    {
                        m_ImageList.Draw(e.Graphics, bounds.Left + ImageOffset.X, bounds.Top + ImageOffset.Y, item.ImageIndex);
                    }
                    else
                    {
                        // When disabled, an image created from the list entry is drawn at the same
                        // offset and is disposed once drawn.
                        using (var image = ImageDrawHelpers.CreateDisabledImage(m_ImageList.Images[item.ImageIndex]))
                        {
                            e.Graphics.DrawImage(image, bounds.Left + ImageOffset.X, bounds.Top + ImageOffset.Y);
                        }
                    }
                    Rectangle r = bounds;
                    // The text starts after the image width plus 2 pixels and is raised 1 pixel.
                    // For example, with 16-pixel images and bounds of 200 pixels at Left 0, the
                    // text rectangle begins at x 18 and is 182 pixels wide.
                    r.Width -= imageSize.Width + 2;
                    r.Offset(imageSize.Width + 2, -1);
                    TextRenderer.DrawText(e.Graphics, item.Text, e.Font, r, e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                }
                else
                {
                    // With no image, the text uses the full item bounds, raised by the same 1
                    // pixel as in the image branch.
                    bounds.Offset(0, -1);
                    TextRenderer.DrawText(e.Graphics, item.Text, e.Font, bounds, e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                }
            }
            catch
            {
            }
            // Called after the custom painting, so the base class raises DrawItem last.
            base.OnDrawItem(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            m_ImageList = null;
            base.Dispose(disposing);
        }

    }
}
