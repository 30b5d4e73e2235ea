using System.Xml;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Read Messages from XML with V1 specifications
    /// </summary>
    internal class XmlMessageCollectionReaderV1 : XmlMessageCollectionReaderBase
    {
        /// <summary>
        /// Creates a new <see cref="XmlMessageCollectionReaderV1"/>
        /// </summary>
        /// <param name="context">Current reading context</param>
        public XmlMessageCollectionReaderV1(XmlProjectReaderContext context) : base(context) { }

        /// <summary>
        /// Gets an iterator over Message entities
        /// </summary>
        /// <returns>Message entities iterator</returns>
        protected override XPathNodeIterator GetInfoIterator()
        {
            // The V1 layout keeps each message in an element named by XmlV1Res.EltInfo. The path
            // is evaluated from Local, so only matches below that node are returned.
            return Local.SelectNodes(XmlV1Res.EltInfo);
        }
    }
}
