// Stands in for MetroFramework.Controls.MetroTabControl (MetroFramework): a TabControl that draws its own
// tab headers in its theme, the selected one underlined in the accent colour, with the tab's image and text.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    /// <summary>
    /// Style and Theme only feed the drawing: setting either repaints the control, and OnDrawItem
    /// turns Orange into a fixed accent colour, any other style into the system highlight colour,
    /// and Dark into near-black headers with grey text (white when selected), while
    /// MetroFramework's MetroColorStyle offers many more accents.
    /// </summary>
    public class MetroTabControl : TabControl
    {
        #region Fields
        private MetroColorStyle m_style;
        private MetroThemeStyle m_theme;
        #endregion

        #region Properties
        [DefaultValue(MetroColorStyle.Default)]
        public MetroColorStyle Style
        {
            get { return m_style; }
            set { m_style = value; Invalidate(); }
        }

        [DefaultValue(MetroThemeStyle.Default)]
        public MetroThemeStyle Theme
        {
            get { return m_theme; }
            set { m_theme = value; Invalidate(); }
        }

        /// <summary>Whether the control can take the focus.</summary>
        public bool UseSelectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        private Color AccentColor
        {
            get { return m_style == MetroColorStyle.Orange ? Color.FromArgb(243, 119, 53) : SystemColors.Highlight; }
        }
        #endregion

        #region Drawing
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool dark = m_theme == MetroThemeStyle.Dark;
            bool selected = e.Index == SelectedIndex;
            Rectangle bounds = e.Bounds;
            using (Brush back = new SolidBrush(dark ? Color.FromArgb(17, 17, 17) : SystemColors.Control))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            if (selected)
            {
                using (Brush accent = new SolidBrush(AccentColor))
                {
                    e.Graphics.FillRectangle(accent, bounds.Left, bounds.Bottom - 3, bounds.Width, 3);
                }
            }
            if (e.Index < 0 || e.Index >= TabPages.Count)
            {
                return;
            }
            TabPage page = TabPages[e.Index];
            int textLeft = bounds.Left + 4;
            Image image = GetTabImage(page);
            if (image != null)
            {
                e.Graphics.DrawImage(image, textLeft, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                textLeft += image.Width + 4;
            }
            Color fore = dark ? (selected ? Color.White : Color.FromArgb(170, 170, 170)) : (selected ? AccentColor : SystemColors.ControlText);
            Rectangle textBounds = new Rectangle(textLeft, bounds.Top, bounds.Right - textLeft, bounds.Height);
            TextRenderer.DrawText(e.Graphics, page.Text, Font, textBounds, fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }

        private Image GetTabImage(TabPage page)
        {
            if (ImageList == null || page.ImageIndex < 0 || page.ImageIndex >= ImageList.Images.Count)
            {
                return null;
            }
            return ImageList.Images[page.ImageIndex];
        }
        #endregion
    }
}
