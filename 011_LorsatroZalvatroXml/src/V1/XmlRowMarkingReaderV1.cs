/*
 * Supplies V1 attributes for a row marking. The document id is read without a default, while page
 * number and top offset both default to zero.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using Lorsatro.Zalvatro.Xml.Base;

    internal class XmlRowMarkingReaderV1 : XmlRowMarkingReaderBase
    {
        private const int DefaultPageNum = 0;
        private const int DefaultTop = 0;

        public XmlRowMarkingReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The base reader receives the document id as a string, not as a resolved document.
        /// </summary>
        protected override string ReadDocumentId()
        {
            return Local.ReadString(XmlV1Res.AttrMarkingDocId);
        }

        protected override int ReadPageNumValue()
        {
            return Local.ReadInt(XmlV1Res.AttrMarkingPage, DefaultPageNum);
        }

        protected override int ReadTopValue()
        {
            return Local.ReadInt(XmlV1Res.AttrMarkingTop, DefaultTop);
        }
    }
}
