/*
 * Holds the column collection for a resource table grid and turns it into an XML string and back
 * through the shared XmlObjectHelpers.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

using IS.Foundation;

namespace IS.Gantt
{
    [Serializable]
    [XmlType("IS.Gantt.DataGridColumns")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GanttDataGridColumnSettingsResourceTableAdapter
    {
        public GanttDataColumnCollection ResourceTableColumns { get; set; }

        #region XML Serialization

        public string GetXML()
        {
            return (XmlObjectHelpers.ToXmlString(this));
        }


        /// <summary>
        /// Static, and returns a new instance instead of loading into the current one, so callers
        /// must replace their own reference.
        /// </summary>
        public static GanttDataGridColumnSettingsResourceTableAdapter SetXML(string xml)
        {
            return XmlObjectHelpers.FromXmlString<GanttDataGridColumnSettingsResourceTableAdapter>(xml);
        }
        #endregion
    }
}
