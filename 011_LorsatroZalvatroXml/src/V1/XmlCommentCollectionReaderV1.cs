/*
 * Points the base comment collection reader at the comment values of the current version-one node,
 * and each match becomes one comment string.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlCommentCollectionReaderV1 : XmlCommentCollectionReaderBase
    {
        public XmlCommentCollectionReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNodeIterator GetCommentIterator()
        {
            return Local.SelectNodes(XmlV1Res.ValuesComment);
        }
    }
}
