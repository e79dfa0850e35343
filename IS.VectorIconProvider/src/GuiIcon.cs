/*
 * Defines a serializable icon record with a key, a version and image data, and a list type holding
 * such records, both set up for XML serialization and for expandable display in a property grid.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace IS.VectorIconProvider
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlType("GuiIcon")]
    public class GuiIcon
    {
        [XmlAttribute()]
        public string Key { get; set; }

        [XmlAttribute()]
        public string Version { get; set; }

        /// <summary>
        /// Without XmlAttribute, this is written as a child element.
        /// </summary>
        public string ImageData { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public GuiIcon()
        { }

        public GuiIcon(string key, string version, string data)
        {
            this.Key = key;
            this.Version = version;
            this.ImageData = data;
        }
    }

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlType("IconList")]
    public class GuiIconList :
        System.Collections.Generic.List<GuiIcon>
    {
        /// <summary>
        /// Kept public and parameterless so XmlSerializer can build the list when reading.
        /// </summary>
        public GuiIconList()
            : base()
        { }
    }
}
