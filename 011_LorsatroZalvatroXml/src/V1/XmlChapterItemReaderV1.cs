/*
 * Reads a version-one chapter row with the shared work item logic, then marks it as a plain
 * chapter.
 */
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlChapterItemReaderV1 : XmlWorkItemReaderV1<ChapterItem>
    {
        public XmlChapterItemReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override void DoDeserialize(ChapterItem chapterItem)
        {
            // The shared V1 work item fields are filled first.
            base.DoDeserialize(chapterItem);
            chapterItem.SubType = ChapterType.Chapter;
        }
    }
}
