/*
 * A control that paints an icon to the left of word-wrapped text on a coloured background and
 * resizes its height to fit that text. The icon is either a custom Image or a built-in resource
 * chosen from InfoType and InfoSize. The setters mark the cached icon dirty, and GetImage reloads
 * it lazily during painting. SetHeight measures the text against the width left after the icon and
 * padding. It runs again whenever the text, size, image or alignment changes and on every layout
 * pass. OnTextChanged strips trailing line breaks and spaces before the height is measured.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using IS.Gantt;
using IS.Gantt.Extensions;

namespace IS.Gantt.Dialogs.Controls
{
    public class GanttInfoControl : Control
    {
        /// <summary>
        /// Error shares Warning's value, so assigning Error behaves exactly like Warning, with the
        /// red colours and the warning icon.
        /// </summary>
        public enum InfoTypes
        {
            Info,
            Question,
            Warning,
            Error = Warning
        }

        /// <summary>
        /// Each value is the icon's pixel size, which painting and SetHeight use directly.
        /// HeightOnly24 equals Size24.
        /// </summary>
        public enum InfoSizes
        {
            Size16 = 16,
            Size24 = 24,
            Size32 = 32,
            HeightOnly24 = Size24,
        }

        /// <summary>
        /// Guards against re-entry: OnTextChanged assigns Text itself. If that raises OnTextChanged
        /// again, the nested call does nothing, not even the base call.
        /// </summary>
        private bool bSettingText;

        /// <summary>
        /// Gets or sets what kind of information the control will display
        /// </summary>
        [DefaultValue(InfoTypes.Info)]
        public InfoTypes InfoType
        {
            get
            {
                return m_InfoType;
            }
            set
            {
                if (m_InfoType != value)
                {
                    m_InfoType = value;
                    m_ImageDirtyFlag = true;
                    // Only Warning, and therefore Error, switches the colours. Info and Question
                    // share the system tooltip colours, and any earlier BackColor or ForeColor is
                    // overwritten.
                    if (m_InfoType == InfoTypes.Warning)
                    {
                        BackColor = Color.IndianRed;
                        ForeColor = Color.White;
                    }
                    else
                    {
                        BackColor = SystemColors.Info;
                        ForeColor = SystemColors.InfoText;
                    }

                    Invalidate();
                }
            }
        }

        [DefaultValue(InfoSizes.Size32)]
        public InfoSizes InfoSize
        {
            get
            {
                return m_InfoSize;
            }
            set
            {
                if (m_InfoSize != value)
                {
                    m_InfoSize = value;
                    m_ImageDirtyFlag = true;
                    // The icon size affects both the minimum height and the width left for the
                    // text, so the height is recomputed.
                    SetHeight();
                    Invalidate();
                }
            }
        }

        [DefaultValue(StringAlignment.Near)]
        public StringAlignment Alignment
        {
            get
            {
                return m_Alignment;
            }
            set
            {
                if (m_Alignment != value)
                {
                    m_Alignment = value;
                    // SetStringFormat also recomputes the height and repaints.
                    SetStringFormat();
                }
            }
        }

        public Image Image
        {
            get { return m_Image; }
            set
            {
                if (m_Image != value)
                {
                    m_Image = value;
                    // A non-null value is marked as custom so that GetImage keeps it. Assigning
                    // null lets GetImage load a built-in icon on the next paint.
                    m_IsCustomImage = value != null;
                    SetHeight();
                    Invalidate();
                }
            }
        }

        protected InfoSizes m_InfoSize = InfoSizes.Size32;
        protected InfoTypes m_InfoType = InfoTypes.Info;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public StringFormat StringFormat { get; set; }

        private StringAlignment m_Alignment = StringAlignment.Near;
        protected Image m_Image = null;
        private bool m_IsCustomImage = false;
        /// <summary>
        /// Starts true so that the first paint loads a built-in icon.
        /// </summary>
        private bool m_ImageDirtyFlag = true;

        public GanttInfoControl()
        {
            // UserPaint with AllPaintingInWmPaint means OnPaint draws everything, double-buffered.
            // ResizeRedraw repaints on every resize, so the text reflows.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            SetStringFormat();
            // Padding also positions the icon: its x is twice Padding.Left, and the text gap is
            // three times Padding.Left.
            Padding = new Padding(8, 8, 8, 8);
        }


        protected override void OnTextChanged(EventArgs e)
        {
            if (!bSettingText)
            {
                // remove trailing line breaks and spaces
                string origText = Text;
                // Only trailing characters are removed: "Saved.\r\n " becomes "Saved.", while
                // leading and inner whitespace are kept.
                while (origText.Length > 0 && (origText[origText.Length - 1] == '\r' || origText[origText.Length - 1] == '\n' || origText[origText.Length - 1] == ' '))
                {
                    origText = origText.Substring(0, origText.Length - 1);
                }

                bSettingText = true;
                Text = origText;
                bSettingText = false;

                // The height is recomputed from the trimmed text before the base class raises
                // TextChanged.
                SetHeight();

                base.OnTextChanged(e);
            }
        }

        void SetStringFormat()
        {
            // Horizontal alignment follows Alignment, and lines are always centred vertically.
            StringFormat = StringFormat.GenericDefault;
            StringFormat.Alignment = m_Alignment;
            StringFormat.LineAlignment = StringAlignment.Center;
            SetHeight();
            Invalidate();
        }

        /// <summary>
        /// Call to determine if an image property was assigned to the control
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeImage()
        {
            // The designer writes Image only when a custom image was assigned. Built-in icons
            // cached in m_Image are never serialized.
            if (m_Image != null)
            {
                return m_IsCustomImage;
            }
            return false;
        }

        protected virtual Image GetImage()
        {
            // Reloads when there is no image, or when a setter marked it dirty and it is not
            // custom. Custom images therefore survive changes to InfoType and InfoSize.
            if (m_Image == null || (m_ImageDirtyFlag && !m_IsCustomImage))
            {
                m_ImageDirtyFlag = false;
                // Only Size16 and Size24 are tested explicitly, so any other size gets the
                // 32-pixel icons. A type outside the three cases leaves m_Image unchanged.
                if (m_InfoSize == InfoSizes.Size16)
                {
                    switch (m_InfoType)
                    {
                        case InfoTypes.Info:
                            m_Image = Properties.Resources.info_16;
                            break;
                        case InfoTypes.Question:
                            m_Image = Properties.Resources.question_16;
                            break;
                        case InfoTypes.Warning:
                            m_Image = Properties.Resources.warning_16;
                            break;
                    }
                }
                else if (m_InfoSize == InfoSizes.Size24)
                {
                    switch (m_InfoType)
                    {
                        case InfoTypes.Info:
                            m_Image = Properties.Resources.info_24;
                            break;
                        case InfoTypes.Question:
                            m_Image = Properties.Resources.question_24;
                            break;
                        case InfoTypes.Warning:
                            m_Image = Properties.Resources.warning_24;
                            break;
                    }
                }
                else
                {
                    switch (m_InfoType)
                    {
                        case InfoTypes.Info:
                            m_Image = Properties.Resources.info_32;
                            break;
                        case InfoTypes.Question:
                            m_Image = Properties.Resources.question_32;
                            break;
                        case InfoTypes.Warning:
                            m_Image = Properties.Resources.warning_32;
                            break;
                    }
                }
            }
            return m_Image;
        }

        #region overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                var textPosition = this.GetPaddedRectangle();
                int imageSize = (int)m_InfoSize;
                e.Graphics.Clear(BackColor);
                // The icon is centred using the nominal InfoSize, not the actual image height.
                // With Padding 8, Size32 and a padded height of 48, it is drawn at (16, 16).
                e.Graphics.DrawImage(GetImage(), new Point(Padding.Left * 2, Padding.Top + (textPosition.Height - imageSize) / 2));
                // The text moves right by the icon size plus three times the left padding and
                // narrows by the same amount: 32 + 24 = 56 pixels.
                int w = imageSize + Padding.Left * 3;
                textPosition.Width -= w;
                textPosition.Offset(w, 0);
                using (SolidBrush text = new SolidBrush(ForeColor))
                {
                    e.Graphics.DrawString(Text, Font, text, textPosition, StringFormat);
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Recomputing on every layout re-wraps the text when the width changes.
            SetHeight();
            base.OnLayout(levent);
        }

        #endregion

        private void SetHeight()
        {
            try
            {

                int imageSize = (int)m_InfoSize;
                Rectangle textPosition = this.GetPaddedRectangle();
                // With no text, or no room beside the icon, the height is the icon plus the
                // vertical padding: 48 for Size32 with 8-pixel padding.
                if (string.IsNullOrWhiteSpace(Text) || textPosition.Width - ((int)m_InfoSize + Padding.Left * 3) < 1)
                {
                    Height = imageSize + Padding.Top + Padding.Bottom;
                }
                else
                {
                    using (Graphics gr = CreateGraphics())
                    {
                        textPosition.Width = textPosition.Width - ((int) m_InfoSize + Padding.Left * 3);
                        // An unbounded height lets MeasureString return the full wrapped height.
                        textPosition.Height = int.MaxValue;
                        int textHeight = (int) gr.MeasureString(Text, Font, textPosition.Size, StringFormat).Height;
                        // The taller of the icon and the text plus padding: a 50-pixel text gives
                        // 66 with Size32, and a single 15-pixel line gives 48.
                        Height = Math.Max(imageSize, textHeight) + Padding.Top + Padding.Bottom;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
