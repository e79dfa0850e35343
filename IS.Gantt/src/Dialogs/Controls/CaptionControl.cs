/*
 * Draws a caption strip entirely in OnPaint. Each property setter stores its value and invalidates
 * the control. Painting fills the gradient, frames it, draws the image scaled to the bar's height,
 * and then draws the bold caption to its right, cut with an ellipsis.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Caption bar: a horizontal gradient from GradientColorStart to GradientColorEnd with a border,
    /// an optional image at the left and the caption text in bold.
    /// </summary>
    public class CaptionControl : UserControl
    {
        private string m_Caption = string.Empty;
        private Color m_GradientColorStart = SystemColors.ActiveCaption;
        private Color m_GradientColorEnd = SystemColors.GradientActiveCaption;
        private Color m_BorderColor = SystemColors.ControlDark;
        private Image m_Image;

        #region Properties

        [Localizable(true)]
        public string Caption
        {
            get { return m_Caption; }
            set
            {
                // Null becomes empty, so painting never gets a null text.
                m_Caption = value ?? string.Empty;
                Invalidate();
            }
        }

        public Color GradientColorStart
        {
            get { return m_GradientColorStart; }
            set
            {
                m_GradientColorStart = value;
                Invalidate();
            }
        }

        public Color GradientColorEnd
        {
            get { return m_GradientColorEnd; }
            set
            {
                m_GradientColorEnd = value;
                Invalidate();
            }
        }

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set
            {
                m_BorderColor = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                Invalidate();
            }
        }

        #endregion

        public CaptionControl()
        {
            // Double buffering avoids flicker, and ResizeRedraw repaints the whole bar on resize,
            // because the gradient spans the full width.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ForeColor = Color.White;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            // A zero-size area is skipped, because LinearGradientBrush does not accept an empty
            // rectangle.
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, m_GradientColorStart, m_GradientColorEnd, LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(brush, rect);
            // The frame is drawn one pixel smaller, because DrawRectangle covers Width+1 by
            // Height+1 pixels.
            using (Pen pen = new Pen(m_BorderColor))
                e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

            int x = 4;
            if (m_Image != null)
            {
                // The image is at most 4 pixels shorter than the bar and keeps its aspect ratio: a
                // 32x16 image in a 12-pixel bar is drawn 16x8, vertically centred.
                int h = System.Math.Min(m_Image.Height, rect.Height - 4);
                int w = m_Image.Height > 0 ? m_Image.Width * h / m_Image.Height : 0;
                e.Graphics.DrawImage(m_Image, x, (rect.Height - h) / 2, w, h);
                // The text starts 4 pixels after the image, or at 4 when there is no image.
                x += w + 4;
            }

            // NoPrefix shows an ampersand as written instead of as a mnemonic underline.
            using (Font bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, m_Caption, bold, new Rectangle(x, 0, rect.Width - x - 4, rect.Height), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }
}
