/*
 * Supplies the version-one locations and codes that the base bill of quantity reader needs.
 * Properties come from a node under the document root, work items from the rows matched under the
 * current node, and each row's type from a short code in one of its values.
 */
using System.Xml;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.Base;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlBillOfQuantityReaderV1 : XmlBillOfQuantityReaderBase
    {
        /// <summary>
        /// Row type codes read from the work item type value, compared after upper-casing.
        /// </summary>
        const string ChapterKey = "C";
        const string CommentKey = "L";
        const string HTKey = "HT";
        const string PriceForMemoryKey = "PM";
        const string PriceKey = "P";
        const string RecapitulatifKey = "REC";
        const string ReportSTKey = "MT";
        const string SousTotalKey = "ST";
        const string TTCKey = "TTC";
        const string TVAKey = "TVA";

        public XmlBillOfQuantityReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNavigator GetCommentsNavigator()
        {
            // Les commentaires d'éléments sont dans le nœud QBE lui-même.
            return Local.InnerNavigator;
        }

        protected override XPathNavigator GetPropertiesNavigator()
        {
            // Read from the document root rather than from the current node.
            return Root.SelectSingleNode(XmlV1Res.EltBoqProperties);
        }

        protected override XPathNodeIterator GetWorkItemIterator()
        {
            return Local.SelectNodes(XmlV1Res.EltRowNonTitle);
        }

        protected override string ReadTitleValue()
        {
            return Local.ReadString(XmlV1Res.ValBoqTitle);
        }

        protected override WorkItemType ReadWorkItemType(XPathSimpleNavigator navigator)
        {
            // Upper-casing makes the match ignore case, so "p" and "P" both give PriceItem.
            string fifthColumn = navigator.ReadString(XmlV1Res.ValWorkItemType).ToUpper();
            switch (fifthColumn)
            {
                case ChapterKey:
                    return WorkItemType.ChapterItem;
                case PriceKey:
                    return WorkItemType.PriceItem;
                case CommentKey:
                    return WorkItemType.CommentItem;
                // The six codes HT, REC, MT, ST, TTC and TVA all map to the single AmountItem
                // type.
                case HTKey:
                case RecapitulatifKey:
                case ReportSTKey:
                case SousTotalKey:
                case TTCKey:
                case TVAKey:
                    return WorkItemType.AmountItem;
            }
            // Any other code, including an empty one, gives Undefined rather than throwing.
            return WorkItemType.Undefined;
        }
    }
}
