/*
 * Keeps a combo box's items as Color values, plus an optional text entry at the end, and draws
 * every item itself. Picking a colour entry updates SelectedColor through SetColor, which raises
 * ColorChanged only on a real change. Picking the text entry opens a ColorDialog and routes the
 * result back through the SelectedColor setter. The setter moves the list selection while
 * m_Selecting is true, so OnSelectedIndexChanged does not react to the code's own change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Gantt.Properties;

namespace IS.Gantt.Dialogs.Controls
{
    /// <summary>
    /// Owner-drawn list of the named web colours, each shown as a swatch beside its name. A colour
    /// that is not in the list is added at the top when it is selected. With Extended set, a last
    /// entry opens the colour dialog for any other colour.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class ColorComboBox : ComboBox
    {
        public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);

        /// <summary>
        /// Raised when SelectedColor changes, by the user or in code.
        /// </summary>
        public event ColorChangedHandler ColorChanged;

        /// <summary>
        /// Empty means nothing is chosen; this field can hold an alpha that the list entry lacks.
        /// </summary>
        private Color m_SelectedColor = Color.Empty;
        private bool m_Extended;
        private bool m_UseVisualStyleBackColor;
        /// <summary>
        /// True while the SelectedColor setter moves SelectedIndex, so the index change is not
        /// taken as a user choice.
        /// </summary>
        private bool m_Selecting;
        /// <summary>
        /// Items.Remove compares by value, so the same resource string removes the entry added by
        /// Extended.
        /// </summary>
        private static readonly string MoreColorsItem = Resources.ColorComboMoreColors;

        #region Properties

        /// <summary>
        /// Adds the entry that opens the colour dialog.
        /// </summary>
        [DefaultValue(false)]
        public bool Extended
        {
            get { return m_Extended; }
            set
            {
                if (m_Extended == value)
                    return;
                m_Extended = value;
                if (m_Extended)
                    Items.Add(MoreColorsItem);
                else
                    Items.Remove(MoreColorsItem);
            }
        }

        /// <summary>
        /// Paints the closed box in the window colour instead of the selection colour.
        /// </summary>
        [DefaultValue(false)]
        public bool UseVisualStyleBackColor
        {
            get { return m_UseVisualStyleBackColor; }
            set
            {
                m_UseVisualStyleBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The chosen colour, alpha included. Color.Empty clears the selection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color SelectedColor
        {
            get { return m_SelectedColor; }
            set
            {
                m_Selecting = true;
                try
                {
                    if (value.IsEmpty)
                    {
                        SelectedIndex = -1;
                    }
                    else
                    {
                        // Colours are matched without their alpha, so a translucent colour selects
                        // its opaque swatch.
                        int index = IndexOfColor(value);
                        if (index < 0)
                        {
                            // The inserted entry is opaque; the alpha of value is kept only in
                            // m_SelectedColor.
                            Items.Insert(0, Color.FromArgb(255, value));
                            index = 0;
                        }
                        SelectedIndex = index;
                    }
                }
                finally
                {
                    m_Selecting = false;
                }
                // Runs after m_Selecting is cleared, so ColorChanged fires once, with the given
                // colour's alpha included.
                SetColor(value);
            }
        }

        #endregion

        #region Constructor

        public ColorComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            SetStyle(ControlStyles.DoubleBuffer, true);

            BeginUpdate();
            // Every known colour is considered. System colours, colours with alpha below 255, and
            // any colour whose ARGB equals one already listed are skipped, so of two names for one
            // colour only the first met is shown.
            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
            {
                Color c = Color.FromKnownColor(kc);
                if (!c.IsSystemColor && c.A == 255 && !Items.Cast<object>().Any(o => o is Color && ((Color)o).ToArgb() == c.ToArgb()))
                    Items.Add(c);
            }
            EndUpdate();
        }

        #endregion

        #region Logic

        private int IndexOfColor(Color color)
        {
            // Alpha is masked off: Color.FromArgb(128, 255, 0, 0) gives 0x80FF0000, which masks to
            // 0xFF0000 and matches Red.
            int rgb = color.ToArgb() & 0xFFFFFF;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is Color && (((Color)Items[i]).ToArgb() & 0xFFFFFF) == rgb)
                    return i;
            }
            return -1;
        }

        private void SetColor(Color color)
        {
            // Equal colours return early, so setting the same colour again raises no event.
            if (m_SelectedColor == color)
                return;
            m_SelectedColor = color;
            ColorChanged?.Invoke(this, new ColorChangeArgs());
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Clearing the selection (index -1) leaves SelectedColor as it was.
            if (m_Selecting || SelectedIndex < 0)
                return;

            if (SelectedItem is Color)
            {
                SetColor((Color)SelectedItem);
                return;
            }

            // The last entry asks for any colour; cancelling goes back to the previous one.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                if (!m_SelectedColor.IsEmpty)
                    dlg.Color = m_SelectedColor;
                // Cancel re-selects the previous colour, because the list would otherwise stay on
                // the text entry; with no previous colour this clears the selection.
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    SelectedColor = dlg.Color;
                else
                    SelectedColor = m_SelectedColor;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool editArea = (e.State & DrawItemState.ComboBoxEdit) != 0;
            // With UseVisualStyleBackColor the edit area skips DrawBackground, so the closed box
            // never shows the highlight colour.
            if (editArea && m_UseVisualStyleBackColor)
            {
                using (Brush b = new SolidBrush(Enabled ? SystemColors.Window : SystemColors.Control))
                    e.Graphics.FillRectangle(b, e.Bounds);
            }
            else
            {
                e.DrawBackground();
            }

            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                Color textColor = !Enabled ? SystemColors.GrayText
                    : (editArea && m_UseVisualStyleBackColor) ? SystemColors.WindowText : e.ForeColor;
                Rectangle textBounds = e.Bounds;

                if (item is Color)
                {
                    Color c = (Color)item;
                    Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 22, e.Bounds.Height - 5);
                    // A disabled control draws the swatch at alpha 96, so it looks faded.
                    using (Brush b = new SolidBrush(Enabled ? c : Color.FromArgb(96, c)))
                        e.Graphics.FillRectangle(b, swatch);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
                    textBounds = new Rectangle(swatch.Right + 4, e.Bounds.Y, e.Bounds.Width - swatch.Width - 8, e.Bounds.Height);
                    // Unnamed colours, such as ones picked in the dialog, show their RGB values,
                    // for example "12, 34, 56".
                    TextRenderer.DrawText(e.Graphics, c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}", c.R, c.G, c.B),
                        Font, textBounds, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, item.ToString(), Font, textBounds, textColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            // The focus rectangle is drawn for every item, including an empty edit area.
            e.DrawFocusRectangle();
        }

        #endregion
    }
}
