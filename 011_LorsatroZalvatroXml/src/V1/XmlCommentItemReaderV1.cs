/*
 * Reads version-one comment rows using only the shared work item reading, with nothing added.
 */
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlCommentItemReaderV1 : XmlWorkItemReaderV1<CommentItem>
    {
        public XmlCommentItemReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }
    }
}
