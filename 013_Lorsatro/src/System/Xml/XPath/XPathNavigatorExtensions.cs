using System.Globalization;

namespace System.Xml.XPath
{
    /// <summary>
    /// Provides XPath-related helper methods.
    /// </summary>
    public static class XPathNavigatorExtensions
    {
        /// <summary>
        /// Reads the bool value.
        /// </summary>
        /// <param name="navigator">Source navigator instance.</param>
        /// <param name="xpath">The XPath expression.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Boolean value of specified attribute.</returns>
        public static bool ReadBool(this XPathNavigator navigator, string xpath, bool defaultValue)
        {
            // A missing node or a non-string result gives "" or null, and both fall through to
            // defaultValue.
            string value = ReadString(navigator, xpath);
            bool result;
            if (!bool.TryParse(value, out result))
            {
                // Also accepts "0" and "1", which bool.TryParse rejects.
                switch (value)
                {
                    case "0":
                        result = false;
                        break;

                    case "1":
                        result = true;
                        break;

                    default:
                        result = defaultValue;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the value as double.
        /// </summary>
        /// <param name="navigator">Source navigator instance.</param>
        /// <param name="xpath">The XPath expression.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Double value of specified attribute.</returns>
        public static double ReadDouble(this XPathNavigator navigator, string xpath, double defaultValue)
        {
            double value;
            // Invariant culture makes "1.5" parse the same on every machine. NumberStyles.Float
            // allows a sign, exponent and surrounding whitespace, but no thousands separators.
            if (!Double.TryParse(ReadString(navigator, xpath), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads the attribute value as double.
        /// </summary>
        /// <param name="navigator">Source navigator instance.</param>
        /// <param name="xpath">The XPath expression.</param>
        /// <returns>Attribute value converted to double.</returns>
        public static double ReadDouble(this XPathNavigator navigator, string xpath)
        {
            // No default here. A missing node ("") throws FormatException, and a null result
            // throws ArgumentNullException.
            return Double.Parse(ReadString(navigator, xpath), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the attribute value as int.
        /// </summary>
        /// <param name="navigator">Source navigator instance.</param>
        /// <param name="xpath">The XPath expression.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Integer value of specified XML node.</returns>
        public static int ReadInt(this XPathNavigator navigator, string xpath, int defaultValue)
        {
            int value;
            // Unlike the double overloads, this parses with the current culture.
            if (!int.TryParse(ReadString(navigator, xpath), out value))
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// Reads the attribute value as string.
        /// </summary>
        /// <param name="navigator">Source navigator instance.</param>
        /// <param name="xpath">The XPath expression.</param>
        /// <returns>Attribute value or empty string if it could not be read.</returns>
        public static string ReadString(this XPathNavigator navigator, string xpath)
        {
            string result = string.Empty;
            // Evaluate returns a node iterator, string, double or bool.
            object obj = navigator.Evaluate(xpath);

            XPathNodeIterator iter = obj as XPathNodeIterator;
            if (iter != null)
            {
                // Only the first node of the set is read. An empty set leaves "".
                if (iter.MoveNext())
                {
                    result = iter.Current.Value;
                }
            }
            else
            {
                // A numeric or boolean result, such as from count(), is not a string, so this
                // yields null.
                result = obj as string;
            }

            return result;
        }
    }
}
