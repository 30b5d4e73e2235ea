/*
 * Supplies version-one page attributes to the base page reader, passing fallback values to each
 * read and converting orientation codes through the shared V1 converter.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlPageReaderV1 : XmlPageReaderBase
    {
        /// <summary>
        /// This is the default for the no-data attribute, not for ContainsData itself, so after
        /// inversion a default read gives ContainsData true.
        /// </summary>
        public const bool DefaultContainsDataValue = false;
        /// <summary>
        /// Two decimal digits are used when the read falls back to its default.
        /// </summary>
        const int DefaultDecimalDigits = 2;

        public XmlPageReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNavigator GetFontNavigator()
        {
            return Local.SelectSingleNode(XmlV1Res.EltFont);
        }

        protected override bool ReadContainsDataValue()
        {
            // The attribute states that the page has no data, so its value is inverted.
            return !Local.ReadBool(XmlV1Res.AttrPageNoData, DefaultContainsDataValue);
        }

        protected override int ReadDecimalDigitsValue()
        {
            return Local.ReadInt(XmlV1Res.AttrPageDec, DefaultDecimalDigits);
        }

        protected override string ReadIdValue()
        {
            return Local.ReadString(XmlV1Res.AttrPageID);
        }

        protected override PageOrientation ReadOrientationValue()
        {
            // Uses the same converter as documents, which maps "1" to Portrait and "2" to
            // Landscape.
            return Local.ReadValue(XmlV1Res.AttrPageOrientation, XmlV1Converters.OrientationConverter, default(PageOrientation));
        }
    }
}
