/*
 * Shows a drop-down list of image keys, where each entry is a KeyValuePair of a key and its image,
 * painted with a 16x16 icon and the key text. Assigning FastImageList rebuilds the entries from
 * the list, optionally preceded by an empty entry that has a null key. ImageKey reads and writes
 * the selection by key. AddEmptyItem is read only during that rebuild, so it has to be set before
 * the list is assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IS.Foundation;
using System.ComponentModel;

namespace IS.Gantt.Dialogs.Controls {
    [ToolboxBitmap(typeof(ComboBox))]
    public class FastGanttImageComboBox : ComboBox {
        protected FastGanttImageList m_FastImageList;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual FastGanttImageList FastImageList {
            get { return m_FastImageList; }
            set {
                // Assigning the same list again does nothing, which keeps the current entries and
                // selection.
                if (!ReferenceEquals(m_FastImageList, value)) {
                    m_FastImageList = value;

                    // Clearing the entries also drops the current selection, so ImageKey must be
                    // set again after a new list is assigned.
                    Items.Clear();
                    if (m_AddEmptyItem)
                        Items.Add(new KeyValuePair<string, Image>(null, BuiltIn.Icons[BuiltInIcons.Empty].ToBitmap()));

                    if (m_FastImageList != null)
                        m_FastImageList.Keys.ForEach(key => Items.Add(new KeyValuePair<string, Image>(key, m_FastImageList[key])));
                }
            }
        }
        private bool m_AddEmptyItem = true;
        public bool AddEmptyItem {
            get { return m_AddEmptyItem; }
            set {
                // Has no effect on entries that have already been built; it applies at the next
                // FastImageList assignment.
                m_AddEmptyItem = value;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ImageKey {
            get {
                if (SelectedItem == null) return null;
                return ((KeyValuePair<string, Image>)SelectedItem).Key;
            }
            set {
                // An unknown key makes FirstOrDefault return a default pair with a null image,
                // which is not in Items, so IndexOf returns -1 and the selection is cleared. For
                // example, setting ImageKey to "missing" leaves nothing selected. A null key
                // selects the empty entry when one exists.
                int index = Items.IndexOf(Items.Cast<KeyValuePair<string, Image>>().FirstOrDefault(kv => kv.Key == value));
                SelectedIndex = index;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ObjectCollection Items {
            get { return base.Items; }
        }
        public FastGanttImageComboBox() {
            // DropDownList stops free typing, and OwnerDrawFixed sends all item painting to
            // OnDrawItem.
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
            // The item height is at least 17 so that a 16-pixel icon plus one pixel fits, and it
            // grows with the font.
            ItemHeight = Math.Max(17, Font.Height + 1);
            base.ScaleControl(factor, specified);
        }
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // A negative index has no entry, so only the background and focus rectangle are drawn.
            if (e.Index < 0) return;
            Size imageSize = new Size(16, 16);
            Rectangle bounds = e.Bounds;
            try {
                // An item that is not a key/image pair, or a failed draw, leaves only the
                // background and focus rectangle for that row.
                var item = (KeyValuePair<string, Image>)Items[e.Index];
                if (item.Value != null) {
                    e.Graphics.DrawImage(item.Value, new Rectangle(bounds.Left, bounds.Top, 16, 16));

                    Rectangle textBounds = bounds;
                    // The text starts 18 pixels in (a 16-pixel icon plus a 2-pixel gap) and is
                    // raised one pixel.
                    textBounds.Width = textBounds.Width - (imageSize.Width + 2);
                    textBounds.Offset(imageSize.Width + 2, -1);
                    TextRenderer.DrawText(e.Graphics, item.Key, e.Font,
                        textBounds, e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                } else {
                    bounds.Offset(0, -1);
                    TextRenderer.DrawText(e.Graphics, item.Key, e.Font,
                        bounds, e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
                }
            } catch {
            }
            base.OnDrawItem(e);
        }
        protected override void Dispose(bool disposing) {
            // Only the reference is dropped; the image list is not disposed here.
            m_FastImageList = null;
            base.Dispose(disposing);
        }
    }
}
