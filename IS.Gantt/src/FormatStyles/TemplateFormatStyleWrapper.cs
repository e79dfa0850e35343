using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using IS.Gantt.Extensions;

namespace IS.Gantt.FormatStyles
{
    /// <summary>
    /// An item's view on its format style. By default it points, by key, at a template of the
    /// model, which is looked up on every use, so templates can be replaced (undo, settings
    /// dialogs) without touching the items. The item may override colours and hatching of the
    /// template, or hold a style of its own instead, which this wrapper then owns.
    /// </summary>
    public class TemplateFormatStyleWrapper : IFormatStyleWrapper
    {
        private IFormatStyle m_OwnStyle;
        private bool m_Modified;
        private Color m_BackColor = Color.Empty;
        private Color m_ForeColor = Color.Empty;
        private Color m_ColorEffect = Color.Empty;
        private TriStateValue m_Hatch = TriStateValue.NotSet;
        private HatchStyle m_HatchStyle = HatchStyle.Horizontal;

        /// <summary>
        /// For XmlSerializer (the SQL store keeps the wrapper as XML).
        /// </summary>
        public TemplateFormatStyleWrapper()
        {
        }

        public TemplateFormatStyleWrapper(GanttItem item, string key)
        {
            Owner = item;
            Key = key;
        }

        #region IFormatStyleWrapper

        [XmlIgnore]
        public GanttItem Owner { get; set; }

        /// <summary>
        /// Key of the template in the model's FormatStyleTemplates.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The item's own style, else the template. Setting a template style makes its key the
        /// template key; setting any other style makes it the item's own.
        /// </summary>
        [XmlIgnore]
        public IFormatStyle FormatStyle
        {
            get { return m_OwnStyle ?? Template; }
            set
            {
                if (ReferenceEquals(value, FormatStyle))
                    return;
                if (value != null && value.IsTemplate)
                {
                    Key = (value as FormatStyleBase)?.Key;
                    m_OwnStyle = null;
                }
                else
                {
                    m_OwnStyle = value;
                    // An own style is drawn as it is: the colours laid over the template go.
                    if (value != null)
                    {
                        m_BackColor = m_ForeColor = m_ColorEffect = Color.Empty;
                        m_Hatch = TriStateValue.NotSet;
                    }
                }
                m_Modified = true;
            }
        }

        public bool Modified
        {
            get { return m_Modified || (m_OwnStyle != null && m_OwnStyle.Modified); }
            set
            {
                m_Modified = value;
                if (!value && m_OwnStyle != null)
                    m_OwnStyle.SetDefault();
            }
        }

        public bool IsTemplate => m_OwnStyle == null;

        /// <summary>
        /// The colours are stored as strings (Xml*) under their own names: the XML serializer
        /// writes a Color as an empty element.
        /// </summary>
        [XmlIgnore] // Replaced with XmlBackColor
        public Color BackColor
        {
            get { return m_BackColor; }
            set { Set(ref m_BackColor, value); }
        }

        [XmlElement("BackColor"), Browsable(false)]
        public string XmlBackColor
        {
            get { return XmlHelpers.SerializeColor(m_BackColor); }
            set { BackColor = XmlHelpers.DeserializeColor(value); }
        }

        [XmlIgnore] // Replaced with XmlForeColor
        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { Set(ref m_ForeColor, value); }
        }

        [XmlElement("ForeColor"), Browsable(false)]
        public string XmlForeColor
        {
            get { return XmlHelpers.SerializeColor(m_ForeColor); }
            set { ForeColor = XmlHelpers.DeserializeColor(value); }
        }

        [XmlIgnore] // Replaced with XmlColorEffect
        public Color ColorEffect
        {
            get { return m_ColorEffect; }
            set { Set(ref m_ColorEffect, value); }
        }

        [XmlElement("ColorEffect"), Browsable(false)]
        public string XmlColorEffect
        {
            get { return XmlHelpers.SerializeColor(m_ColorEffect); }
            set { ColorEffect = XmlHelpers.DeserializeColor(value); }
        }

        public TriStateValue Hatch
        {
            get { return m_Hatch; }
            set { Set(ref m_Hatch, value); }
        }

        public HatchStyle HatchStyle
        {
            get { return m_HatchStyle; }
            set { Set(ref m_HatchStyle, value); }
        }

        public IFormatStyleWrapper Clone()
        {
            var clone = new TemplateFormatStyleWrapper(Owner, Key);
            CopyTo(clone);
            clone.m_Modified = m_Modified;
            return clone;
        }

        public void CopyTo(IFormatStyleWrapper target)
        {
            target.Key = Key;
            // Without an own style the key is all; an own style is copied, so the two wrappers
            // never share it, and set directly: the FormatStyle setter reads the template, which a
            // solver's model context does not give.
            IFormatStyle ownStyle = (m_OwnStyle as FormatStyleBase)?.Clone() as IFormatStyle ?? m_OwnStyle;
            var wrapper = target as TemplateFormatStyleWrapper;
            if (wrapper == null)
                target.FormatStyle = ownStyle ?? Template;
            else if (!ReferenceEquals(wrapper.m_OwnStyle, ownStyle))
            {
                wrapper.m_OwnStyle = ownStyle;
                wrapper.m_Modified = true;
            }
            target.BackColor = m_BackColor;
            target.ForeColor = m_ForeColor;
            target.ColorEffect = m_ColorEffect;
            target.Hatch = m_Hatch;
            target.HatchStyle = m_HatchStyle;
        }

        public void Dispose()
        {
            (m_OwnStyle as FormatStyleBase)?.Dispose();
            m_OwnStyle = null;
            Owner = null;
        }

        #endregion

        /// <summary>
        /// The template named by Key in the owner's model, or null while there is none.
        /// </summary>
        private IFormatStyle Template
        {
            get
            {
                if (string.IsNullOrEmpty(Key))
                    return null;
                return Owner?.GanttModelContext?.FormatStyleTemplates?.FindItemByKey(Key);
            }
        }

        private void Set<T>(ref T field, T value)
        {
            if (Equals(field, value))
                return;
            field = value;
            m_Modified = true;
        }
    }
}
