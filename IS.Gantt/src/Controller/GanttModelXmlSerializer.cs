/*
 * Writes an object of a given type to a stream and reads one back, using a serializer that
 * XmlObjectHelpers.CreateDefaultXmlSerializer builds for that type. The context passed to the
 * constructor is only stored and exposed; neither method uses it.
 */
using System;
using System.IO;
using IS.Foundation;
using System.Xml.Serialization;

namespace IS.Gantt.Controller
{
    public class GanttModelXmlSerializer
    {
        private IModelContext m_Context;

        public IModelContext Context
        {
            get { return m_Context; }
        }

        public GanttModelXmlSerializer(IModelContext context)
        {
            m_Context = context;
        }

        public void Serialize(Stream stream, Type ClassType, object obj)
        {
            // A new serializer is built on every call, for the type passed in rather than obj's
            // runtime type.
            XmlSerializer lclSerializer = XmlObjectHelpers.CreateDefaultXmlSerializer(ClassType);
            lclSerializer.Serialize(stream, obj);
        }

        public object Deserialize(Stream stream, Type ClassType)
        {
            XmlSerializer lclSerializer = XmlObjectHelpers.CreateDefaultXmlSerializer(ClassType);
            return lclSerializer.Deserialize(stream);
        }


    }
}
