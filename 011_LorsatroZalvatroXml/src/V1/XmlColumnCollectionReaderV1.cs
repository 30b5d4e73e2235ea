/*
 * Version 1 column reader: columns are the nodes selected by XmlV1Res.EltColumn relative to the
 * collection node held in Local.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlColumnCollectionReaderV1 : XmlColumnCollectionReaderBase
    {
        #region public methods

        public XmlColumnCollectionReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override XPathNodeIterator GetColumnIterator()
        {
            return Local.SelectNodes(XmlV1Res.EltColumn);
        }

        #endregion
    }
}
