using System.Globalization;

namespace System.Xml.XPath
{
    /// <summary>
    /// Rozšiřuje navigator o metody pro zjednodušení čtení dat z xml.
    /// </summary>
    public static class XPathNavigatorExtensions
    {
        /// <summary>
        /// Vyhodnotí daný výraz a vrátí navazující řetězec.
        /// </summary>
        /// <param name="navigator">Navigator.</param>
        /// <param name="xpath">Výraz.</param>
        /// <returns>Vyhodnocený výraz nebo prázdný řetězec.</returns>
        public static string ReadString(this XPathNavigator navigator, string xpath)
        {
            string result = string.Empty;
            // Evaluate returns a node iterator for node-set expressions and a string, number or
            // boolean for the rest.
            var node = navigator.Evaluate(xpath);
            if (node is XPathNodeIterator)
            {
                var itr = (XPathNodeIterator)node;
                // Only the first matching node is read; no match leaves the empty string.
                if (itr.MoveNext())
                {
                    result = itr.Current.Value;
                }
            }
            else
            {
                // Number and boolean results are not strings, so they come back as null, which the
                // readers with a default map to that default.
                result = node as string;
            }

            return result;
        }

        /// <summary>
        /// Vyhodnotí daný výraz a vrátí logickou hodnotu příslušející danému výrazu.
        /// </summary>
        /// <param name="navigator">Navigator.</param>
        /// <param name="xpath">Výraz.</param>
        /// <param name="defaultValue">Výchozí hodnota.</param>
        /// <returns>Logická hodnota příslušející danému výrazu.</returns>
        public static bool ReadBool(this XPathNavigator navigator, string xpath, bool defaultValue)
        {
            string value = navigator.ReadString(xpath);
            bool result;
            // bool.TryParse takes only "True" or "False" in any letter case; "0" and "1" are also
            // accepted, and anything else, such as "yes", gives defaultValue.
            if (!bool.TryParse(value, out result))
            {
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
        /// Vyhodnotí daný výraz a vrátí číslo příslušející danému výrazu.
        /// </summary>
        /// <param name="navigator">Navigator.</param>
        /// <param name="xpath">Výraz.</param>
        /// <param name="defaultValue">Výchozí hodnota.</param>
        /// <returns>Číslo příslušející danému výrazu.</returns>
        public static double ReadDouble(this XPathNavigator navigator, string xpath, double defaultValue)
        {
            var style = NumberStyles.Float;
            double result;
            // Invariant culture makes "1.5" parse the same under every user locale;
            // NumberStyles.Float allows sign, exponent and surrounding white space but no
            // thousands separators.
            if (!double.TryParse(navigator.ReadString(xpath), style, CultureInfo.InvariantCulture, out result))
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Vyhodnotí daný výraz a vrátí číslo příslušející danému výrazu.
        /// </summary>
        /// <param name="navigator">Navigator.</param>
        /// <param name="xpath">Výraz.</param>
        /// <returns>Číslo příslušející danému výrazu.</returns>
        public static double ReadDouble(this XPathNavigator navigator, string xpath)
        {
            var style = NumberStyles.Float;
            // Throws when the text is missing or not a number; the overload with a default avoids
            // that.
            return double.Parse(navigator.ReadString(xpath), style, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Vyhodnotí daný výraz a vrátí celé číslo příslušející danému výrazu.
        /// </summary>
        /// <param name="navigator">Navigator.</param>
        /// <param name="xpath">Výraz.</param>
        /// <param name="defaultValue">Výchozí hodnota.</param>
        /// <returns>Celé číslo příslušející danému výrazu.</returns>
        public static int ReadInt(this XPathNavigator navigator, string xpath, int defaultValue)
        {
            int result;
            // Parsed with the current culture and integer style only, so "1.0" or "1e3" falls back
            // to defaultValue.
            if (!int.TryParse(navigator.ReadString(xpath), out result))
            {
                result = defaultValue;
            }

            return result;
        }
    }
}
