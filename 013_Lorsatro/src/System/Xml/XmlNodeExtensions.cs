using System.Globalization;
using Lorsatro;

namespace System.Xml
{
    /// <summary>
    /// Provides extension methods for <see cref="XmlNode"/> type.
    /// </summary>
	public static class XmlNodeExtensions
    {
        /// <summary>
        /// Gets the document that specified <paramref name="node"/> initially belonged to.
        /// </summary>
        /// <param name="node">Source node.</param>
        /// <returns>The document.</returns>
		public static XmlDocument GetDocument(this XmlNode node)
		{
		    // An XmlDocument's OwnerDocument is null, so the node itself is returned when it is
		    // the document. A null node throws NullReferenceException.
		    return node as XmlDocument ?? node.OwnerDocument;
		}

        /// <summary>
        /// Reads the bool value.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Boolean value of specified attribute.</returns>
        public static bool ReadBool(this XmlNode node, string attributeName, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts only "true" or "false", in any case. "1", "yes" and a missing
            // attribute ("") all give defaultValue.
            if (!bool.TryParse(ReadAttributeValue(node, attributeName), out value))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads the attribute value as bool.
        /// </summary>
        /// <param name="node">Source node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>The value.</returns>
        public static bool ReadBool(this XmlNode node, string attributeName)
        {
            return ReadBool(node, attributeName, false);
        }

        /// <summary>
        /// Reads the value as double.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Double value of specified attribute.</returns>
        public static double ReadDouble(this XmlNode node, string attributeName, double defaultValue)
        {
            double value;
            // Parsing uses the invariant culture, as the XPath overloads do, so the decimal
            // separator is always the dot whatever the machine's culture.
            if (!double.TryParse(ReadAttributeValue(node, attributeName), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads the attribute value as double.
        /// </summary>
        /// <param name="node">Source node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Attribute value or 0.0 if it could not be converted to double.</returns>
        public static double ReadDouble(this XmlNode node, string attributeName)
        {
            return ReadDouble(node, attributeName, 0.0);
        }

        /// <summary>
        /// Reads the attribute value as int.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Integer value of specified attribute.</returns>
        public static int ReadInt(this XmlNode node, string attributeName, int defaultValue)
        {
            int value;
            // Uses the current culture and integer style. "1.0" or a value beyond the Int32 range
            // falls back to defaultValue.
            if (!int.TryParse(ReadAttributeValue(node, attributeName), out value))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads the attribute value as int.
        /// </summary>
        /// <param name="node">Source node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Attribute value or 0 if it could not be converted to int type.</returns>
        public static int ReadInt(this XmlNode node, string attributeName)
        {
            return ReadInt(node, attributeName, 0);
        }

        /// <summary>
        /// Reads the attribute value as string.
        /// </summary>
        /// <param name="node">Source node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>Attribute value or empty string if it could not be read.</returns>
        public static string ReadString(this XmlNode node, string attributeName)
        {
            return ReadString(node, attributeName, string.Empty);
        }

        /// <summary>
        /// Reads the string value.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>String value of specified attribute.</returns>
        public static string ReadString(this XmlNode node, string attributeName, string defaultValue)
        {
            string value = ReadAttributeValue(node, attributeName);
            // An attribute that is present but empty also yields defaultValue, not "".
            if (string.IsNullOrEmpty(value))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads the value of the attribute using specified converter.
        /// </summary>
        /// <typeparam name="TValue">Type of the value.</typeparam>
        /// <param name="node">The node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="converter">The converter.</param>
        /// <returns>Converted value.</returns>
        public static TValue ReadValue<TValue>(this XmlNode node, string attributeName, Converter<string, TValue> converter)
        {
            // The converter gets "" rather than null for a missing attribute, so it must handle an
            // empty string.
            return converter(ReadAttributeValue(node, attributeName));
        }

        /// <summary>
        /// Reads the attribute value using specified converter and substitutes it with a default value 
        /// if it was not specified.
        /// </summary>
        /// <typeparam name="TValue">Type of the attribute.</typeparam>
        /// <param name="node">The node.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="converter">The converter.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Either a valid converted value or default value.</returns>
        public static TValue ReadValue<TValue>(this XmlNode node, string attributeName, ConverterWithDefault<string, TValue> converter, TValue defaultValue)
        {
            // As above, a missing attribute reaches the converter as "". Choosing defaultValue is
            // left to the converter.
            return converter(ReadAttributeValue(node, attributeName), defaultValue);
        }

        /// <summary>
        /// Reads the attribute value and returns it as a string or an empty string
        /// if attribute value was not set.
        /// </summary>
        /// <param name="node">XML node to read from.</param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <returns>String value or an empty string if the value has not been set.</returns>
        private static string ReadAttributeValue(XmlNode node, string attributeName)
        {
            // Attributes is null for nodes other than elements, so this throws
            // NullReferenceException for them. The indexer returns null for a missing name.
            XmlAttribute attribute = node.Attributes[attributeName];
            if (attribute != null)
            {
                return attribute.Value;
            }
            else return string.Empty;
        }
    }
}
