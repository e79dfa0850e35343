using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace IS.Gantt.FormatStyles
{
    /// <summary>
    /// Marks a format style as a template: the tags say which items or places may use it (e.g.
    /// "{TaskItem}"), and IsDefaultTemplate tells the built-in templates from the user's own.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "IS.Gantt")]
    public class TemplateStyleAttributes
    {
        private List<string> m_Tags;

        /// <summary>
        /// Never null; a deserialized instance without tags gets an empty list.
        /// </summary>
        [DataMember]
        public List<string> Tags
        {
            get { return m_Tags ?? (m_Tags = new List<string>()); }
            set { m_Tags = value; }
        }

        [DataMember]
        public bool IsDefaultTemplate { get; set; }

        public TemplateStyleAttributes Clone()
        {
            return new TemplateStyleAttributes
            {
                Tags = new List<string>(Tags),
                IsDefaultTemplate = IsDefaultTemplate
            };
        }
    }
}
