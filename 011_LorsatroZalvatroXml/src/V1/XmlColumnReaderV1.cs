/*
 * Supplies the V1 attribute names and defaults that the base column reader uses to fill a column:
 * decimal digits, printed flag, left position, width, name and a nested font element. Digits, left
 * and width default to zero, and printing defaults to true.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using System.Xml.XPath;

    using Lorsatro.Zalvatro.Xml.Base;

    internal class XmlColumnReaderV1 : XmlColumnReaderBase
    {
        private const int DefaultDecimalDigits = 0;
        private const bool DefaultIsPrinted = true;
        private const int DefaultLeft = 0;
        private const int DefaultWidth = 0;

        public XmlColumnReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override int GetDecimalDigitsValue()
        {
            return Local.ReadInt(XmlV1Res.AttrColumnDec, DefaultDecimalDigits);
        }

        protected override XPathNavigator GetFontNavigator()
        {
            // The font comes from a child element of the column node and is read by the base
            // class's font handling.
            return Local.SelectSingleNode(XmlV1Res.EltFont);
        }

        protected override bool GetIsPrintedValue()
        {
            return Local.ReadBool(XmlV1Res.AttrColumnPrint, DefaultIsPrinted);
        }

        protected override int GetLeftValue()
        {
            return Local.ReadInt(XmlV1Res.AttrColumnX, DefaultLeft);
        }

        protected override string GetNameValue()
        {
            // The name has no default, so it is whatever the string reader returns for this
            // attribute.
            return Local.ReadString(XmlV1Res.AttrColumnName);
        }

        protected override int GetWidthValue()
        {
            return Local.ReadInt(XmlV1Res.AttrColumnW, DefaultWidth);
        }
    }
}
