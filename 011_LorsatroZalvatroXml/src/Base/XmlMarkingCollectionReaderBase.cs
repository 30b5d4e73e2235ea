/*
 * Fills a marking collection by walking the nodes that a subclass selects and passing each node to
 * the reader for the marking type. Subclasses supply only the node iterator, and results are added
 * in the order the iterator returns them.
 */
namespace Lorsatro.Zalvatro.Xml.Base
{
    using System.Xml.XPath;

    using Lorsatro.Zalvatro.Domain;

    internal abstract class XmlMarkingCollectionReaderBase<T> : XmlReaderBase<MarkingCollection<T>>
        where T : MarkingBase
    {
        protected XmlMarkingCollectionReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected abstract XPathNodeIterator GetMarkingIterator();

        protected override void DoDeserialize(MarkingCollection<T> markings)
        {
            ReadMarkings(markings);
        }

        private void ReadMarkings(MarkingCollection<T> markings)
        {
            var reader = GetReader<T>();
            XPathNodeIterator nodes = GetMarkingIterator();

            // An empty iterator adds nothing, and the collection keeps whatever it already held.
            while (nodes.MoveNext())
            {
                markings.Add(reader.Deserialize(nodes.Current));
            }
        }
    }
}
