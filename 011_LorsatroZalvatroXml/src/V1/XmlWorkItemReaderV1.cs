/*
 * Version 1 work item reader: every value comes from the current work item node. Designation and
 * price number are looked up by key through the XmlV1Res.ValWorkItemData pattern. The id is built
 * from the type and name values.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal abstract class XmlWorkItemReaderV1<T> : XmlWorkItemReaderBase<T>
        where T : WorkItemBase
    {
        #region fields

        public const int DefaultLevel = 0;
        private const string DesignationKey = "Desi";
        private const string PriceNumberKey = "NumP";

        #endregion
        #region public methods

        /// <summary>
        /// Markings are read from the work item node itself, not from a separate child node.
        /// </summary>
        protected override XPathNavigator GetMarkingsNavigator()
        {
            return Local.InnerNavigator;
        }

        protected override string ReadDesignationValue()
        {
            // The key is inserted into the XmlV1Res.ValWorkItemData pattern with string.Format;
            // ReadPriceNumberValue does the same with its own key.
            return Local.ReadString(string.Format(XmlV1Res.ValWorkItemData, DesignationKey));
        }

        protected override string ReadIdValue()
        {
            // XmlHelperV1.BuildId combines the type value first and the name value second.
            return XmlHelperV1.BuildId(
                Local.ReadString(XmlV1Res.ValWorkItemType),
                Local.ReadString(XmlV1Res.ValWorkItemName));
        }

        protected override int ReadLevelValue()
        {
            // DefaultLevel, 0, is passed to ReadInt as the fallback level.
            return Local.ReadInt(XmlV1Res.ValWorkItemLevel, DefaultLevel);
        }

        protected override string ReadPriceNumberValue()
        {
            return Local.ReadString(string.Format(XmlV1Res.ValWorkItemData, PriceNumberKey));
        }

        #endregion
        #region protected methods

        protected XmlWorkItemReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        #endregion
    }
}
