/*
 * Supplies the V1 values for a Scribe: decimal digits default to 2, and orientation is mapped
 * through a shared converter with portrait as its default. The font comes from a child element,
 * and the documents are read starting at the local node itself.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using System.Xml.XPath;

    using Lorsatro.Zalvatro.Xml.Base;

    using PageOrientation = Lorsatro.Zalvatro.Domain.PageOrientation;

    internal class XmlScribeReaderV1 : XmlScribeReaderBase
    {
        private const int DefaultDecimalDigits = 2;
        private const PageOrientation DefaultOrientation = PageOrientation.Portrait;

        public XmlScribeReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override XPathNavigator GetDocumentsNavigator()
        {
            // The documents reader receives the scribe's own node rather than a child element.
            return Local.InnerNavigator;
        }

        protected override XPathNavigator GetFontNavigator()
        {
            return Local.SelectSingleNode(XmlV1Res.EltFont);
        }

        protected override int ReadDecimalDigitsValue()
        {
            return Local.ReadInt(XmlV1Res.AttrScribeDec, DefaultDecimalDigits);
        }

        protected override PageOrientation ReadOrientationValue()
        {
            // The converter turns the attribute text into a PageOrientation, and the default is
            // passed along with it.
            return Local.ReadValue(
                XmlV1Res.AttrScribeOrientation, XmlV1Converters.OrientationConverter, DefaultOrientation);
        }
    }
}
