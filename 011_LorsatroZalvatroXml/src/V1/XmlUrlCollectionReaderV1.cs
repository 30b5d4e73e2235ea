/*
 * Gives the base URL collection reader a selector for the current version-one node, so URL
 * collections are read through the usual base logic.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlUrlCollectionReaderV1 : XmlUrlCollectionReaderBase
    {
        public XmlUrlCollectionReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNodeIterator GetUrlIterator()
        {
            // L'élément représentant des URL n'existe pas dans cette version.
            return Local.SelectNodes(XmlV1Res.EltEmpty);
        }
    }
}
