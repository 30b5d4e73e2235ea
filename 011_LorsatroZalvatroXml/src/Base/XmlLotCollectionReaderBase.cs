/*
 * Fills a lot collection by running the registered Lot reader over each node that the subclass's
 * iterator selects.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlLotCollectionReaderBase : XmlReaderBase<LotCollection>
    {
        protected abstract XPathNodeIterator GetLotIterator();

        protected XmlLotCollectionReaderBase(XmlProjectReaderContext context):base(context)
        {
        }

        protected override void DoDeserialize(LotCollection lots)
        {
            ReadLots(lots);
        }

        void ReadLots(LotCollection lots)
        {
            XPathNodeIterator iterator = GetLotIterator();
            // A null iterator means there is nothing to read, and the collection is left as it
            // was.
            if (iterator == null)
            {
                return;
            }
            // One reader instance is fetched before the loop and reused for every lot node.
            XmlReaderBase<Lot> reader = GetReader<Lot>();
            while (iterator.MoveNext())
            {
                lots.Add(reader.Deserialize(iterator.Current));                
            }
        }
    }
}
