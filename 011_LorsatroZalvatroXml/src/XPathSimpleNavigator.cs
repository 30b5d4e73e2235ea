using System.Globalization;
using System.Xml;
using System.Xml.XPath;

namespace Lorsatro.Zalvatro.Xml {
    /// <summary>
    /// Utilitaire simplifiant les accés à un navigator Xml
    /// </summary>
    public class XPathSimpleNavigator {
        /// <summary>
        /// Every XPath goes through _resolver, so any prefix used in an expression must be known to
        /// it.
        /// </summary>
        private readonly XPathNavigator _innerNavigator;
        private readonly IXmlNamespaceResolver _resolver;

        /// <summary>
        /// Initializes a new instance of the <see cref="XPathSimpleNavigator"/> class.
        /// </summary>
        /// <param name="navigator">The navigator.</param>
        /// <param name="resolver">The resolver.</param>
        public XPathSimpleNavigator(XPathNavigator navigator, IXmlNamespaceResolver resolver) {
            _innerNavigator = navigator;
            _resolver = resolver;
        }

        /// <summary>
        /// Gets the inner navigator.
        /// </summary>
        /// <value>The inner navigator.</value>
        public XPathNavigator InnerNavigator {
            get { return _innerNavigator; }
        }

        /// <summary>
        /// Ajoute element
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <param name="name">The name.</param>
        public void AddElement(string prefix, string name) {
            // An unknown prefix gives a null namespace URI.
            var nsUri = _resolver.LookupNamespace(prefix);
            // Appends an empty element as the last child of the current node; the navigator does
            // not move.
            InnerNavigator.AppendChildElement(prefix, name, nsUri, null);
        }

        /// <summary>
        /// Lit valeur booléenne.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public bool ReadBool(string xpath, bool defaultValue) {
            var str = ReadString(xpath);

            bool result;
            // TryParse takes "true" or "false" in any case. "0" and "1" are also accepted;
            // anything else, including a missing node, gives defaultValue.
            if (!bool.TryParse(str, out result)) {
                switch (str) {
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
        /// Lit un double.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public double ReadDouble(string xpath, double defaultValue) {
            double result;
            // Invariant culture, so "1.5" reads as 1.5 under any thread culture, while "1,5" fails
            // and gives defaultValue.
            if (!double.TryParse(ReadString(xpath), NumberStyles.Float, CultureInfo.InvariantCulture, out result)) {
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Lit entier.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public int ReadInt(string xpath, int defaultValue) {
            int result;
            // Uses the current culture, unlike ReadDouble. Empty or out-of-range text such as
            // "3000000000" gives defaultValue.
            if (!int.TryParse(ReadString(xpath), out result)) {
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Lit chaine.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <returns></returns>
        public string ReadString(string xpath) {
            string result = string.Empty;
            // Depending on the expression, the result is a node set, a string, a number or a
            // boolean.
            var eval = InnerNavigator.Evaluate(xpath, _resolver);

            var iterator = eval as XPathNodeIterator;
            if (iterator != null) {
                // Only the first matching node counts; with no match the result stays empty.
                if (iterator.MoveNext()) {
                    result = iterator.Current.Value;
                }
            } else {
                // A number or boolean result is not a string, so this gives null rather than
                // empty.
                result = eval as string;
            }

            return result;
        }

        /// <summary>
        /// Lit valeur quelconque.
        /// </summary>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="xpath">The xpath.</param>
        /// <param name="converter">The converter.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public TValue ReadValue<TValue>(string xpath, ConverterWithDefault<string, TValue> converter, TValue defaultValue) {
            // The converter gets the raw text, which may be empty or null, and decides when to use
            // defaultValue.
            return converter(ReadString(xpath), defaultValue);
        }

        /// <summary>
        /// Select liste de noeuds.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <returns></returns>
        public XPathNodeIterator SelectNodes(string xpath) {
            return InnerNavigator.Select(xpath, _resolver);
        }

        /// <summary>
        /// Select un noeud.
        /// </summary>
        /// <param name="xpath">The xpath.</param>
        /// <returns></returns>
        public XPathNavigator SelectSingleNode(string xpath) {
            return InnerNavigator.SelectSingleNode(xpath, _resolver);
        }
    }
}
