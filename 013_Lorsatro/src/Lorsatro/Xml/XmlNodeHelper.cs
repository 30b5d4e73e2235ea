/*
 * Reads typed attribute values from an XML node and falls back to a default when the attribute is
 * missing or does not parse. Every reader goes through ReadAttributeValue, which turns a missing
 * attribute into an empty string, so parsing fails and the default is returned, and converters
 * passed to ReadValue receive an empty string rather than null.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Lorsatro.Xml
{
    [Obsolete("Ces méthodes sont désormais disponibles directement à partir de la classe XmlNode.")]
    public static class XmlNodeHelper
    {
        public static XmlDocument GetDocument(XmlNode node)
        {
            // An XmlDocument has no OwnerDocument, so the node itself is returned when it is the
            // document.
            return node as XmlDocument ?? node.OwnerDocument;
        }

        public static bool ReadBool(XmlNode node, string attributeName, bool defaultValue)
        {
            bool result;
            // Boolean.TryParse accepts only true or false, in any letter case: "1" or "yes" yields
            // the default.
            if (!Boolean.TryParse(ReadAttributeValue(node, attributeName), out result))
            {
                result = defaultValue;
            }
            return result;
        }

        public static bool ReadBool(XmlNode node, string attributeName)
        {
            return ReadBool(node, attributeName, false);
        }

        /// <summary>
        /// Parsing uses the invariant culture, so the decimal separator is always the dot whatever
        /// the machine's culture.
        /// </summary>
        public static double ReadDouble(XmlNode node, string attributeName, double defaultValue)
        {
            double result;
            // NumberStyles.Float allows no thousands separator: "1,000" yields the default, while
            // "1.5" gives 1.5.
            if (!Double.TryParse(ReadAttributeValue(node, attributeName), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                result = defaultValue;
            }
            return result;
        }

        public static double ReadDouble(XmlNode node, string attributeName)
        {
            return ReadDouble(node, attributeName, 0);
        }

        public static int ReadInt(XmlNode node, string attributeName, int defaultValue)
        {
            int result;
            // Int32.TryParse here uses the current culture's number format.
            if (!Int32.TryParse(ReadAttributeValue(node, attributeName), out result))
            {
                result = defaultValue;
            }
            return result;
        }

        public static int ReadInt(XmlNode node, string attributeName)
        {
            return ReadInt(node, attributeName, 0);
        }

        public static string ReadString(XmlNode node, string attributeName)
        {
            return ReadString(node, attributeName, String.Empty);
        }

        public static string ReadString(XmlNode node, string attributeName, string defaultValue)
        {
            string result = ReadAttributeValue(node, attributeName);
            // An attribute that is present but has an empty value is treated as missing and yields
            // the default.
            if (String.IsNullOrEmpty(result))
            {
                result = defaultValue;
            }
            return result;
        }

        public static TValue ReadValue<TValue>(XmlNode node, string attributeName, Converter<string, TValue> converter)
        {
            return converter(ReadAttributeValue(node, attributeName));
        }

        public static TValue ReadValue<TValue>(XmlNode node, string attributeName, ConverterWithDefault<string, TValue> converter, TValue defaultValue)
        {
            return converter(ReadAttributeValue(node, attributeName), defaultValue);
        }

        private static string ReadAttributeValue(XmlNode node, string attributeName)
        {
            // XmlNode.Attributes is null on nodes that are not elements, so the node must be an
            // element.
            XmlAttribute attribute = node.Attributes[attributeName];
            if (attribute != null)
            {
                return attribute.Value;
            }
            return string.Empty;
        }
    }
}
