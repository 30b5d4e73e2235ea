using System.Xml;
using System.Xml.XPath;

namespace Lorsatro.Zalvatro.Xml
{
    /// <summary>
    /// Defines methods of XML objects deserialization
    /// </summary>
    internal interface IXmlReader
    {
        /// <summary>
        /// Read XML from root node
        /// </summary>
        /// <param name="localNav">Navigator which begin on XML root node</param>
        /// <returns>The deserialized root object</returns>
        object Deserialize(XPathNavigator localNav);

        /// <summary>
        /// Read XML from root node
        /// </summary>
        /// <param name="localNav">Navigator which begin on XML root node</param>
        /// <param name="obj">Object to write on</param>
        /// <returns>The deserialized root object</returns>
        object Deserialize(XPathNavigator localNav, object obj);
    }
}
