/*
 * Reads a V1 keyword collection: each node the keyword path selects is turned into a Keyword by
 * the context's Keyword reader and added in document order.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Version one has no keyword element, so this selects nothing.
    /// </summary>
    internal class XmlKeywordCollectionReaderV1 : XmlReaderBase<KeywordCollection>
    {
        public XmlKeywordCollectionReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override void DoDeserialize(KeywordCollection keywords)
        {
            XmlReaderBase<Keyword> reader = GetReader<Keyword>();
            // The path's false() predicate matches no node, so this loop never runs and V1
            // keywords stay empty.
            XPathNodeIterator iterator = Local.SelectNodes(XmlV1Res.EltEmpty);
            while (iterator.MoveNext())
            {
                keywords.Add(reader.Deserialize(iterator.Current));
            }
        }
    }
}
