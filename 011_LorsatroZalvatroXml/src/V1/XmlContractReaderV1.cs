using System;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// V1 keeps the contract in the workbook's document properties: the title is its reference,
    /// the subject its purpose and the company its contractor. V1 has no deadline, market or
    /// procedure type.
    /// </summary>
    internal class XmlContractReaderV1 : XmlContractReaderBase
    {
        public XmlContractReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }

        protected override XPathNavigator GetCompanyNavigator()
        {
            return Local.SelectSingleNode(XmlV1Res.EltContractor);
        }

        protected override XPathNavigator GetKeywordCollectionNavigator()
        {
            return Local.InnerNavigator;
        }

        protected override XPathNavigator GetLotCollectionNavigator()
        {
            return Local.InnerNavigator;
        }

        protected override XPathNavigator GetUrlCollectionNavigator()
        {
            return Local.InnerNavigator;
        }

        protected override DateTime ReadDeadLine()
        {
            return DateTime.MinValue;
        }

        protected override MarketType ReadMarketType()
        {
            return null;
        }

        protected override ProcedureType ReadProcedureType()
        {
            return null;
        }

        protected override string ReadPurpose()
        {
            return Local.ReadString(XmlV1Res.ValContractPurpose);
        }

        protected override string ReadReference()
        {
            return Local.ReadString(XmlV1Res.ValContractReference);
        }
    }
}
