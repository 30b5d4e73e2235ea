/*
 * Writes each entry as an item element with key and value attributes, and reads entries back by
 * those attributes whatever the element name. The enclosing element is written by XmlSerializer,
 * while ReadXml consumes that element's start and end tags itself.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FenvoVik.Infrastructure
{
    /// <summary>
    /// A string dictionary that XmlSerializer can write and read, as &lt;item key=".." value=".." /&gt; elements.
    /// </summary>
    public class SerializableStringDictionary : Dictionary<string, string>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            // An empty wrapper such as <CustomProperties /> has no end tag, so returning here
            // keeps ReadEndElement from failing.
            if (empty) return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                this[reader.GetAttribute("key")] = reader.GetAttribute("value");
                reader.Skip();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var item in this)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("key", item.Key);
                writer.WriteAttributeString("value", item.Value);
                writer.WriteEndElement();
            }
        }
    }
}
