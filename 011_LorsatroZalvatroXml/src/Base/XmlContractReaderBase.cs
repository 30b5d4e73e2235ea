/*
 * Reads a contract. Scalar fields come from the subclass's abstract Read methods, and the
 * contractor is built by the context's Company reader. Keywords, lots and URLs are read into the
 * collections the contract already holds.
 */
using System;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlContractReaderBase : XmlReaderBase<Contract>
    {
        #region public methods

        protected override void DoDeserialize(Contract contract)
        {
            // ReadEntity returns null when the company navigator is null, so an absent company
            // section sets Contractor to null.
            contract.Contractor = ReadEntity<Company>(GetCompanyNavigator());
            contract.DeadLine = ReadDeadLine();
            contract.MarketType = ReadMarketType();
            contract.ProcedureType = ReadProcedureType();
            contract.Purpose = ReadPurpose();
            contract.Reference = ReadReference();

            // ReadCollection fills the contract's existing collection in place; a null navigator
            // leaves that collection unchanged instead of replacing it.
            ReadCollection<KeywordCollection>(
                contract.Keywords, GetKeywordCollectionNavigator());
            ReadCollection<LotCollection>(
                contract.Lots, GetLotCollectionNavigator());
            ReadCollection<UrlCollection>(
                contract.Urls, GetUrlCollectionNavigator());
        }

        #endregion
        #region protected methods

        protected XmlContractReaderBase(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected abstract XPathNavigator GetCompanyNavigator();
        protected abstract XPathNavigator GetKeywordCollectionNavigator();
        protected abstract XPathNavigator GetLotCollectionNavigator();
        protected abstract XPathNavigator GetUrlCollectionNavigator();
        protected abstract DateTime ReadDeadLine();
        protected abstract MarketType ReadMarketType();
        protected abstract ProcedureType ReadProcedureType();
        protected abstract string ReadPurpose();
        protected abstract string ReadReference();

        #endregion
    }
}
