/*
 * A Label that, when an Image is set, draws the image at its left edge, centred vertically, and
 * then draws the text on one line to its right using GDI+. Without an image it paints exactly as
 * the base Label. GetPreferredSize widens the base size to leave room for the image. OnLayout
 * fixes the height to the font height whenever AutoSize is off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IS.Gantt;

namespace IS.Gantt.Dialogs.Controls
{
    public class GanttImageLabel : Label
    {
        /// <summary>
        /// One format shared by every instance. NoWrap keeps the text on a single line, and
        /// FitBlackBox lets glyphs overhang the layout rectangle.
        /// </summary>
        private static readonly StringFormat sf = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap );

        public GanttImageLabel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            // Double buffering is switched off through both the control style and the property.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            DoubleBuffered = false;

            TextAlign = ContentAlignment.MiddleLeft;
            Margin = new Padding(3);

        }


        #region overrides of Label

        public override Size GetPreferredSize( Size proposedSize)
        {
            int w = 0;
            if (Image != null)
            {
                // The image width plus a 5-pixel gap: a 16-pixel image adds 21 to the base
                // preferred width.
                w = Image.Width + 5;
            }
            Size s = base.GetPreferredSize(proposedSize);
            return new Size(s.Width + w, s.Height);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (!AutoSize)
            {
                if (Font != null)
                {
                    // This applies only when AutoSize is off. With AutoSize on, the base sizing is
                    // kept.
                    Height = Font.Height;
                }
                else
                {
                    Height = PreferredHeight;
                }
            }
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Image == null)
            {
                base.OnPaint(e);
            }
            else
            {
                using (Brush b = new SolidBrush(ForeColor))
                {
                    // The text column starts at least 10 pixels in, even for narrower images. The
                    // image itself is drawn at x + 1 and centred by (Height - Image.Height) / 2.
                    int imageWidth = Math.Max(Image.Width, 10);
                    e.Graphics.DrawImage(Image, ClientRectangle.Left + 1,
                        ClientRectangle.Top + (Height - Image.Height) / 2);

                    // The text rectangle is inset by Padding and is 1 pixel larger in width and
                    // height. Text beyond it is cut off because of NoWrap.
                    e.Graphics.DrawString(Text, Font, b, new Rectangle(ClientRectangle.Left + imageWidth + Padding.Left, ClientRectangle.Top + Padding.Top, ClientRectangle.Width - imageWidth - Padding.Left - Padding.Right + 1, ClientRectangle.Height - Padding.Top - Padding.Bottom + 1), sf);
                }
            }
        }

        #endregion

    }
}
