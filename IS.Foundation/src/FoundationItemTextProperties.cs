using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IS.Foundation
{
    /// <summary>
    /// A <see cref="FoundationItemText"/> with free user properties (name -> value). The
    /// properties travel as a dictionary in binary and JSON form and as a small XML text
    /// (&lt;Properties&gt;&lt;Property Key="..."&gt;value&lt;/Property&gt;...) in the database.
    /// </summary>
    [Serializable]
    public abstract class FoundationItemTextProperties : FoundationItemText
    {
        #region Fields

        private Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        #endregion

        #region Constructors

        protected FoundationItemTextProperties()
        {
        }

        protected FoundationItemTextProperties(IModelContext context)
            : base(context)
        {
        }

        protected FoundationItemTextProperties(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationInfoEnumerator entries = info.GetEnumerator();
            while (entries.MoveNext())
            {
                if (entries.Current.Name == "Properties" && entries.Current.Value is Dictionary<string, object>)
                {
                    m_Properties = (Dictionary<string, object>)entries.Current.Value;
                }
            }
        }

        #endregion

        #region Properties

        [XmlIgnore]
        [JsonProperty]
        public Dictionary<string, object> Properties
        {
            get { return m_Properties; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The value stored under key, or null when there is none.
        /// </summary>
        public object GetProperty(string key)
        {
            object value;
            return key != null && m_Properties.TryGetValue(key, out value) ? value : null;
        }

        public bool ContainsProperty(string key)
        {
            return key != null && m_Properties.ContainsKey(key);
        }

        public void SetProperty(string key, object value)
        {
            object oldValue;
            if (!m_Properties.TryGetValue(key, out oldValue) || !object.Equals(oldValue, value))
            {
                m_Properties[key] = value;
                Modified = true;
                NotifyPropertyChanged(key);
            }
        }

        /// <summary>
        /// The properties as XML text, or null when there are none. Values are written in the
        /// invariant culture.
        /// </summary>
        public string GetPropertiesXML()
        {
            if (m_Properties.Count == 0)
            {
                return null;
            }
            return new XElement("Properties",
                m_Properties.Select(p => new XElement("Property", new XAttribute("Key", p.Key),
                    Convert.ToString(p.Value, CultureInfo.InvariantCulture) ?? string.Empty))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Replaces the properties with those in the XML text made by GetPropertiesXML; an empty
        /// text leaves no properties.
        /// </summary>
        public void SetPropertiesXML(string xml)
        {
            m_Properties.Clear();
            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }
            foreach (XElement property in XElement.Parse(xml).Elements("Property"))
            {
                m_Properties[(string)property.Attribute("Key")] = property.Value;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Properties", m_Properties);
        }

        public override object CopyTo(FoundationItem retval, IModelContext targetContext = null)
        {
            base.CopyTo(retval, targetContext);
            FoundationItemTextProperties item = retval as FoundationItemTextProperties;
            if (item != null)
            {
                item.m_Properties = new Dictionary<string, object>(m_Properties);
            }
            return retval;
        }

        #endregion
    }
}
