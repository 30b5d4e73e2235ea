/*
 * Fills a PageCollection by running the Page reader over every node that the subclass's iterator
 * yields, adding each result in document order.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
	internal abstract class XmlPageCollectionReaderBase : XmlReaderBase<PageCollection>
	{
		protected XmlPageCollectionReaderBase(XmlProjectReaderContext context) : base(context)
		{
		}

		protected override void DoDeserialize(PageCollection pages)
		{
			ReadPages(pages);
		}

		private void ReadPages(PageCollection pages)
		{
			XmlReaderBase<Page> pageReader = GetReader<Page>();
			XPathNodeIterator iter = GetPageIterator();

			// An iterator with no nodes leaves the collection unchanged.
			while (iter.MoveNext())
			{
				pages.Add(pageReader.Deserialize(iter.Current));
			}
		}

		protected abstract XPathNodeIterator GetPageIterator();
	}
}
