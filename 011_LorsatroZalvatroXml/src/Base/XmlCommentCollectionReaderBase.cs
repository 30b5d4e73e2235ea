/*
 * Fills a comment collection with the string value of each node that a derived reader selects. The
 * base class supplies the deserialize hook, and the subclass supplies only the XPath iterator.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlCommentCollectionReaderBase : XmlReaderBase<CommentCollection>
    {
        protected abstract XPathNodeIterator GetCommentIterator();

        protected XmlCommentCollectionReaderBase(XmlProjectReaderContext context):base(context)
        {
        }

        protected override void DoDeserialize(CommentCollection comments)
        {
            ReadComments(comments);
        }

        void ReadComments(CommentCollection comments)
        {
            // The override must return a non-null iterator, because MoveNext is called on it with
            // no check.
            XPathNodeIterator iterator = GetCommentIterator();
            while (iterator.MoveNext())
            {
                comments.Add(iterator.Current.Value);
            }
        }
    }
}
