/*
 * Gives the base lot collection reader its version-one node selector, the same EltEmpty selector
 * that the V1 URL collection reader uses.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlLotCollectionReaderV1 : XmlLotCollectionReaderBase
    {
        public XmlLotCollectionReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNodeIterator GetLotIterator()
        {
            return Local.SelectNodes(XmlV1Res.EltEmpty);
        }
    }
}
