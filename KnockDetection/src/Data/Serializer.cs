/*
 * Converts any object to an XML string and back using XmlSerializer built for the object's runtime
 * type.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Knock_Detection.Data
{
    public class Serializer
    {
        /// <summary>
        /// A null argument throws on GetType.
        /// </summary>
        public static string ToXML(Object data)
        {
            StringWriter writer = new StringWriter();

            XmlSerializer serializer = new XmlSerializer(data.GetType());
            serializer.Serialize(writer, data);
            return writer.ToString();
        }

        /// <summary>
        /// source only supplies the type; its contents are ignored and a new object is returned.
        /// </summary>
        public static object LoadFromXMLString(string xmlText, object source)
        {
            var stringReader = new System.IO.StringReader(xmlText);
            var serializer = new XmlSerializer(source.GetType());
            return serializer.Deserialize(stringReader);
        }
    }
}
