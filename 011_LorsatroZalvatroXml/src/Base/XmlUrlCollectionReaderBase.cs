using System.Xml;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    /// <summary>
    /// Base class for Urls XML reading
    /// </summary>
    internal abstract class XmlUrlCollectionReaderBase : XmlReaderBase<UrlCollection>
    {
        /// <summary>
        /// Gets the Urls iterator
        /// </summary>
        /// <returns>Urls iterator or null if no Url found in XML</returns>
        protected abstract XPathNodeIterator GetUrlIterator();

        /// <summary>
        /// Creates a new <see cref="XmlUrlCollectionReaderBase"/>
        /// </summary>
        /// <param name="context">Reading current context</param>
        protected XmlUrlCollectionReaderBase(XmlProjectReaderContext context) : base(context) { }

        /// <summary>
        /// Deserialize Urls from xml
        /// </summary>
        /// <param name="urls">Urls to read on</param>
        protected override void DoDeserialize(UrlCollection urls)
        {
            ReadUrls(urls);
        }

        /// <summary>
        /// Read xml Url and put them into Urls
        /// </summary>
        /// <param name="urls">Urls to deserialize</param>
        private void ReadUrls(UrlCollection urls)
        {
            XPathNodeIterator urlIter = GetUrlIterator();
            // A null iterator means the XML holds no Urls. The collection is then returned exactly
            // as passed in.
            if (urlIter == null) return;
            var reader = GetReader<Url>();
            // The iterator starts before the first node, so MoveNext must run before Current is
            // read. Urls are appended in document order after any already present.
            while (urlIter.MoveNext())
                urls.Add(reader.Deserialize(urlIter.Current));
        }
    }
}
