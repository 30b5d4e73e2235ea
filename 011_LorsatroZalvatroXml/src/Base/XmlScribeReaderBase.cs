/*
 * Reads a Scribe's defaults, font and documents through navigators and values that each version's
 * subclass supplies. DoDeserialize sets decimal digits and orientation first, then the font, then
 * hands the document collection to its own reader.
 */
namespace Lorsatro.Zalvatro.Xml.Base
{
    using System.Xml.XPath;

    using Lorsatro.Zalvatro.Domain;

    internal abstract class XmlScribeReaderBase : XmlReaderBase<Scribe>
    {
        protected XmlScribeReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected abstract XPathNavigator GetDocumentsNavigator();
        protected abstract XPathNavigator GetFontNavigator();
        protected abstract int ReadDecimalDigitsValue();
        protected abstract PageOrientation ReadOrientationValue();

        protected override void DoDeserialize(Scribe scribe)
        {
            scribe.DefaultDecimalDigits = ReadDecimalDigitsValue();
            scribe.DefaultOrientation = ReadOrientationValue();
            scribe.Font = ReadEntity<FontInfo>(GetFontNavigator());

            ReadDocuments(scribe.Documents);
        }

        private void ReadDocuments(DocumentCollection documents)
        {
            GetReader<DocumentCollection>().Deserialize(GetDocumentsNavigator(), documents);

            // The filled collection is stored on the shared context, so other readers using the
            // same context can reach the project's documents.
            Context.ProjectDocuments = documents;
        }
    }
}
