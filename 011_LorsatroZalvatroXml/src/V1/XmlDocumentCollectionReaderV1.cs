/*
 * Version 1 document reader: documents are read from the nodes selected by XmlV1Res.EltImage
 * relative to the collection node in Local.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlDocumentCollectionReaderV1 : XmlDocumentCollectionReaderBase
    {
        #region public methods

        public XmlDocumentCollectionReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override XPathNodeIterator GetDocumentIterator()
        {
            return Local.SelectNodes(XmlV1Res.EltImage);
        }

        #endregion
    }
}
