/*
 * Defines the version-one reader set. RegisterReaders maps each domain type to the class that
 * reads it, and the base factory calls it once, on first lookup, to fill its table.
 * SetupNamespaces registers the prefixes that version-one XPath expressions use, and the base
 * factory calls it once, when it first builds a navigator.
 */
using System.Xml;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlFactoryV1 : XmlObjectFactoryBase
    {
        /// <summary>
        /// Each entity type is registered once here; a newer version's factory may replace one.
        /// </summary>
        protected override void RegisterReaders()
        {
            // Collection types and their item types are registered separately, because a
            // collection reader asks the factory for the item reader, as the lot collection reader
            // does for Lot.
            Register<Project, XmlProjectReaderV1>();
            Register<Contract, XmlContractReaderV1>();
            Register<Company, XmlCompanyReaderV1>();
            Register<Scribe, XmlScribeReaderV1>();
            Register<DocumentCollection, XmlDocumentCollectionReaderV1>();
            Register<Document, XmlDocumentReaderV1>();
            Register<KeywordCollection, XmlKeywordCollectionReaderV1>();
            Register<Keyword, XmlKeywordReaderV1>();
            Register<MessageCollection, XmlMessageCollectionReaderV1>();
            Register<Message, XmlMessageReaderV1>();
            Register<UrlCollection, XmlUrlCollectionReaderV1>();
            Register<Url, XmlUrlReaderV1>();
            Register<LotCollection, XmlLotCollectionReaderV1>();
            Register<Lot, XmlLotReaderV1>();
            Register<ColumnCollection, XmlColumnCollectionReaderV1>();
            Register<Column, XmlColumnReaderV1>();
            Register<PageCollection, XmlPageCollectionReaderV1>();
            Register<Page, XmlPageReaderV1>();
            Register<BillOfQuantity, XmlBillOfQuantityReaderV1>();
            Register<BillOfQuantityProperties, XmlBillOfQuantityPropertiesReaderV1>();
            Register<CommentCollection, XmlCommentCollectionReaderV1>();
            Register<ChapterItem, XmlChapterItemReaderV1>();
            Register<PriceItem, XmlPriceItemReaderV1>();
            Register<CommentItem, XmlCommentItemReaderV1>();
            Register<AmountItem, XmlAmountItemReaderV1>();
            Register<FontInfo, XmlFontReaderV1>();
            // The closed generic type MarkingCollection<RowMarking> is its own key, so a request
            // for any other closed type would not find this reader.
            Register<MarkingCollection<RowMarking>, XmlRowMarkingCollectionReaderV1>();
            Register<RowMarking, XmlRowMarkingReaderV1>();
        }
        
        protected override void SetupNamespaces(XmlNamespaceManager nsmgr)
        {
            // An XPath expression that uses a prefix missing from this list fails with an
            // undefined-prefix error.
            nsmgr.AddNamespace("o", "urn:schemas-microsoft-com:office:office");
            nsmgr.AddNamespace("x", "urn:schemas-microsoft-com:office:excel");
            nsmgr.AddNamespace("dt", "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("html", "http://www.w3.org/TR/REC-html40");
            nsmgr.AddNamespace("sc", "http://www.zalvatro.com/scribe");
        }
    }
}
