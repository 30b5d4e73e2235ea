/*
 * Fills a Page from its node by calling the subclass's value getters in a fixed order, then reads
 * the default font through the reader registered for FontInfo.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlPageReaderBase : XmlReaderBase<Page>
    {
        protected abstract XPathNavigator GetFontNavigator();
        protected abstract bool ReadContainsDataValue();
        protected abstract int ReadDecimalDigitsValue();
        protected abstract string ReadIdValue();
        protected abstract PageOrientation ReadOrientationValue();

        protected XmlPageReaderBase(XmlProjectReaderContext context) : base(context)
        {
        }
        protected override void DoDeserialize(Page page)
        {
            page.SourceId = ReadIdValue();
            page.DefaultOrientation = ReadOrientationValue();
            page.DefaultDecimalDigits = ReadDecimalDigitsValue();
            page.ContainsData = ReadContainsDataValue();
            // The font navigator comes from the subclass, and the V1 reader selects a child font
            // element of the page node.
            page.DefaultFont = ReadEntity<FontInfo>(GetFontNavigator());
        }
    }
}
