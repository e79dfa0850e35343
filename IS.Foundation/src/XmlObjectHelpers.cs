using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace IS.Foundation
{
    /// <summary>
    /// Turns objects into XML text and back with the XmlSerializer. All XML goes through
    /// <see cref="CreateDefaultXmlSerializer"/>, so text written by one method reads with any other.
    /// </summary>
    public static class XmlObjectHelpers
    {
        #region Methods

        public static XmlSerializer CreateDefaultXmlSerializer(Type classType)
        {
            return new XmlSerializer(classType);
        }

        /// <summary>The object as indented XML text; a null object gives an empty string.</summary>
        public static string SerializeToXml<T>(T obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            // Written as T (derived objects as xsi:type through XmlInclude), so that the text reads
            // back with DeserializeFromXml<T>; only an object-typed call uses the runtime type.
            XmlSerializer serializer = CreateDefaultXmlSerializer(typeof(T) == typeof(object) ? obj.GetType() : typeof(T));
            var builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true }))
            {
                serializer.Serialize(writer, obj);
            }
            return builder.ToString();
        }

        /// <summary>The object read from XML text; null or blank text gives default(T).</summary>
        public static T DeserializeFromXml<T>(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return default(T);
            }
            using (var reader = new StringReader(xml))
            {
                return (T)CreateDefaultXmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static string ToXmlString<T>(T obj)
        {
            return SerializeToXml(obj);
        }

        public static T FromXmlString<T>(string xml)
        {
            return DeserializeFromXml<T>(xml);
        }

        #endregion
    }
}
