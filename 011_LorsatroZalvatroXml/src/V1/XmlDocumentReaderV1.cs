/*
 * Supplies the version-one attributes and child nodes for the base document reader. Scalar values
 * are read from attributes of the image node, with the defaults below passed to the reads, and the
 * columns and specific pages are both read from that same node.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlDocumentReaderV1 : XmlDocumentReaderBase
    {
        /// <summary>
        /// Defaults passed to the reads are a field height of 0 and a page count of 1.
        /// </summary>
        const int DefaultFieldHeight = 0;
        const int DefaultPageCount = 1;

        public XmlDocumentReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNavigator GetColumnsNavigator()
        {
            // Les colonnes sont dans le noeud image lui-même.
            return Local.InnerNavigator;
        }

        protected override int GetDefaultFieldHeightValue()
        {
            return Local.ReadInt(XmlV1Res.AttrImageH, DefaultFieldHeight);
        }

        protected override XPathNavigator GetFontNavigator()
        {
            // The font is a child element of the image node.
            return Local.SelectSingleNode(XmlV1Res.EltFont);
        }

        protected override string GetIdValue()
        {
            return Local.ReadString(XmlV1Res.AttrImageID);
        }

        protected override string GetNameValue()
        {
            return Local.ReadString(XmlV1Res.AttrImageName);
        }

        protected override PageOrientation GetOrientationValue()
        {
            // The converter maps "1" to Portrait and "2" to Landscape, and any other text gives
            // default(PageOrientation).
            return Local.ReadValue(XmlV1Res.AttrImageOrientation, XmlV1Converters.OrientationConverter, default(PageOrientation));
        }

        protected override int GetPageCountValue()
        {
            return Local.ReadInt(XmlV1Res.AttrImageCount, DefaultPageCount);
        }

        protected override XPathNodeIterator GetPageIterator()
        {
            return Local.SelectNodes(XmlV1Res.EltPage);
        }

        protected override XPathNavigator GetPagesNavigator()
        {
            // Les simples pages sont dans le noeud image lui-même.
            return Local.InnerNavigator;
        }
    }
}
