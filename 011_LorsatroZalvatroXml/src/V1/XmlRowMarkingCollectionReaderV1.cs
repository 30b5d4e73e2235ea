/*
 * Gives the base marking-collection reader its node set: the row elements selected from the local
 * node, each read as a row marking.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using System.Xml.XPath;

    using Lorsatro.Zalvatro.Domain;
    using Lorsatro.Zalvatro.Xml.Base;

    internal class XmlRowMarkingCollectionReaderV1 : XmlMarkingCollectionReaderBase<RowMarking>
    {
        public XmlRowMarkingCollectionReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override XPathNodeIterator GetMarkingIterator()
        {
            return Local.SelectNodes(XmlV1Res.EltRow);
        }
    }
}
