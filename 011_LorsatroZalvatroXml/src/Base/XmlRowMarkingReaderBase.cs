/*
 * Fills a RowMarking with its page number and top position, and links it to a Document by matching
 * the id read from XML against the context's project documents.
 */
using System.Linq;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
	internal abstract class XmlRowMarkingReaderBase : XmlReaderBase<RowMarking>
	{
		protected XmlRowMarkingReaderBase(XmlProjectReaderContext context) : base(context)
		{
		}

		protected abstract string ReadDocumentId();

		protected abstract int ReadPageNumValue();

		protected abstract int ReadTopValue();

		protected override void DoDeserialize(RowMarking marking)
		{
			marking.PageNum = ReadPageNumValue();
			marking.Top = ReadTopValue();
			marking.Document = GetDocumentById(ReadDocumentId());
		}

		protected Document GetDocumentById(string documentId)
		{
			// Gives null when no document has this SourceId, so only documents already in the
			// context can be linked.
			return Context.ProjectDocuments.FirstOrDefault(d => d.SourceId == documentId);
		}
	}
}
