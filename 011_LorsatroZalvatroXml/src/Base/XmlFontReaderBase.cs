/*
 * Copies six font attributes onto a FontInfo: the name, the size and the bold, italic, strikeout
 * and underline flags. Each value comes from a format-specific abstract reader.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlFontReaderBase : XmlReaderBase<FontInfo>
    {
        #region public methods

        protected override void DoDeserialize(FontInfo font)
        {
            font.Name = ReadNameValue();
            font.Size = ReadSizeValue();
            font.Bold = ReadBoldValue();
            font.Italic = ReadItalicValue();
            font.Strikeout = ReadStrikeoutValue();
            font.Underline = ReadUnderlineValue();
        }

        #endregion
        #region protected methods

        protected XmlFontReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Each abstract reader reads relative to Local, which the base Deserialize sets to the
        /// font node before DoDeserialize runs.
        /// </summary>
        protected abstract bool ReadBoldValue();
        protected abstract bool ReadItalicValue();
        protected abstract string ReadNameValue();
        protected abstract int ReadSizeValue();
        protected abstract bool ReadStrikeoutValue();
        protected abstract bool ReadUnderlineValue();

        #endregion
    }
}
