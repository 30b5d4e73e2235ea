/*
 * Fills a message collection from nodes that a subclass chooses. Each node is turned into a
 * Message by the reader the base supplies, and only messages with non-empty text are added.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base {
    internal abstract class XmlMessageCollectionReaderBase : XmlReaderBase<MessageCollection> {
        protected XmlMessageCollectionReaderBase(XmlProjectReaderContext context) : base(context) {
        }

        protected override void DoDeserialize(MessageCollection messages) {
            ReadInfos(messages);
        }

        private void ReadInfos(MessageCollection messages) {
            var iterator = GetInfoIterator();

            // A subclass may return null when there are no message nodes; the collection is then
            // left unchanged.
            if (null == iterator) {
                return;
            }

            var reader = GetReader<Message>();
            while (iterator.MoveNext()) {
                var message = reader.Deserialize(iterator.Current);
                if (!string.IsNullOrEmpty(message.Text)) {
                    messages.Add(message);
                }
            }
        }

        protected abstract XPathNodeIterator GetInfoIterator();
    }
}
