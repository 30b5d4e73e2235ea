/*
 * Fills a DocumentCollection by running the context's Document reader over each node from the
 * subclass's iterator. Each node adds one entry, in iterator order.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlDocumentCollectionReaderBase : XmlReaderBase<DocumentCollection>
    {
        #region public methods

        protected override void DoDeserialize(DocumentCollection documents)
        {
            ReadDocuments(documents);
        }

        #endregion
        #region protected methods

        protected XmlDocumentCollectionReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected abstract XPathNodeIterator GetDocumentIterator();

        #endregion
        #region private methods

        private void ReadDocuments(DocumentCollection documents)
        {
            // The reader is fetched once and reused; nothing is deduplicated, so repeated nodes
            // become repeated entries in the collection.
            XmlReaderBase<Document> reader = GetReader<Document>();
            XPathNodeIterator ni = GetDocumentIterator();

            while (ni.MoveNext())
            {
                documents.Add(reader.Deserialize(ni.Current));
            }
        }

        #endregion
    }
}
