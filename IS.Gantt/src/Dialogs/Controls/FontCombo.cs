using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Editable list of the installed font families, each name drawn in its own font. The family
    /// is read and set through Text.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class FontCombo : ComboBox
    {
        public FontCombo()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
            MaxDropDownItems = 16;

            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                BeginUpdate();
                foreach (FontFamily family in fonts.Families)
                    Items.Add(family.Name);
                EndUpdate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string name = Items[e.Index].ToString();
                Font font = null;
                try
                {
                    // Families without a regular style fall back to the control's font.
                    font = new Font(name, Font.Size, FontStyle.Regular);
                }
                catch (ArgumentException)
                {
                }
                TextRenderer.DrawText(e.Graphics, name, font ?? Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                font?.Dispose();
            }
            e.DrawFocusRectangle();
        }
    }
}
