/*
 * Maps V1 font attributes onto the base font reader's hooks. The four style flags share one
 * default of false, size defaults to zero, and the name is read without a default.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using Lorsatro.Zalvatro.Xml.Base;

    internal class XmlFontReaderV1 : XmlFontReaderBase
    {
        /// <summary>
        /// This single false default serves bold, italic, strikeout and underline alike.
        /// </summary>
        private const bool DefaultAttibute = false;
        private const int DefaultSize = 0;

        public XmlFontReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override bool ReadBoldValue()
        {
            return Local.ReadBool(XmlV1Res.AttrFontBold, DefaultAttibute);
        }

        protected override bool ReadItalicValue()
        {
            return Local.ReadBool(XmlV1Res.AttrFontItalic, DefaultAttibute);
        }

        protected override string ReadNameValue()
        {
            return Local.ReadString(XmlV1Res.AttrFontName);
        }

        protected override int ReadSizeValue()
        {
            return Local.ReadInt(XmlV1Res.AttrFontSize, DefaultSize);
        }

        protected override bool ReadStrikeoutValue()
        {
            return Local.ReadBool(XmlV1Res.AttrFontStrikeout, DefaultAttibute);
        }

        protected override bool ReadUnderlineValue()
        {
            return Local.ReadBool(XmlV1Res.AttrFontUnderline, DefaultAttibute);
        }
    }
}
