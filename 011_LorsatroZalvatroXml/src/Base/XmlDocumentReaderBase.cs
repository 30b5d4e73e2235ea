/*
 * Maps one document node onto a Document. The base class fixes which properties are filled and in
 * what order, and a versioned subclass supplies each value, navigator and iterator through the
 * abstract getters.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlDocumentReaderBase : XmlReaderBase<Document>
    {
        protected abstract XPathNavigator GetColumnsNavigator();
        protected abstract int GetDefaultFieldHeightValue();
        protected abstract XPathNavigator GetFontNavigator();
        protected abstract string GetIdValue();
        protected abstract string GetNameValue();
        protected abstract PageOrientation GetOrientationValue();
        protected abstract int GetPageCountValue();
        protected abstract XPathNodeIterator GetPageIterator();
        protected abstract XPathNavigator GetPagesNavigator();

        protected XmlDocumentReaderBase(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override void DoDeserialize(Document document)
        {
            document.SourceId = GetIdValue();
            document.Filename = GetNameValue();
            document.PageCount = GetPageCountValue();
            document.DefaultOrientation = GetOrientationValue();
            document.DefaultFieldHeight = GetDefaultFieldHeightValue();
            // The font is read by the reader registered for FontInfo, and the columns and specific
            // pages are read through ReadCollection from the navigators the subclass returns.
            document.DefaultFont = ReadEntity<FontInfo>(GetFontNavigator());
            ReadCollection(document.Columns, GetColumnsNavigator());
            // Columns and specific pages may come from the same navigator, as they do in the V1
            // subclass.
            ReadCollection(document.SpecificPages, GetPagesNavigator());
        }
    }
}
