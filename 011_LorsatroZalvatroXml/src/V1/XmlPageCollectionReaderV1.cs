/*
 * Version 1 page collection reader: gives the base the page elements, found by the version 1
 * element name, under the Local navigator.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1 {
    internal class XmlPageCollectionReaderV1 : XmlPageCollectionReaderBase {
        public XmlPageCollectionReaderV1(XmlProjectReaderContext context) : base(context) {
        }

        protected override XPathNodeIterator GetPageIterator() {
            return Local.SelectNodes(XmlV1Res.EltPage);
        }
    }
}
