/*
 * Declares the client contract to the remote deal service, together with the delegates used for
 * its results and download events. Account calls take licence and account keys or credentials, and
 * Connect returns a ConnectionStatus. Most other members take a string token to list, count, fetch
 * and flag deals, build links and download files. DIE downloads report through the
 * DownloadDIEProgress and DownloadDIECompleted events, whose handler types are declared above the
 * interface.
 */
using System.IO;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Services
{
    /// <summary>
    /// Callback shape for receiving an AccountActivation result.
    /// </summary>
    public delegate void AccountActivationDelegate(AccountActivation result);

    public delegate void DIEProgressProxyEventHandler(
        object sender, DIEProgressProxyEventArgs e);

    public delegate void DIECompletedProxyEventHandler(
        object sender, DIECompletedProxyEventArgs e);

    public interface IServiceProxyV3
    {
        bool Ping();
        AccountActivation ActivateStarterAccount(string licenseKey, string accountKey,
            IAccountData accountData);
        AccountActivation ActivateTrialAccount(string licenseKey, string accountKey,
            IAccountData accountData);
        bool SetFullAccountCredentials(string licenceKey, string domain, string userId, string pwd);
        bool CheckFullAccountCredentials(string licenceKey, string domain, string userId, string pwd);
        bool DisableAccount(string token);
        ConnectionStatus Connect(string licenceKey, string accountKey, string domain, string login,
            string password);
        IZalvatroAlert RetrieveZalvatroAlert(string token, bool formatText);
        IZalvatroMessageCollection RetrieveZalvatroMessages(string token);
        IDealSummaryCollection ListNewDeals(string token);
        IDealSummaryCollection ListSelectedDeals(string token);
        IDealSummaryCollection ListUpdatedDeals(string token);
        IDealSummaryCollection ListDealsWithAvailableDIE(string token);
        IDealSummaryCollection ListImportedDeals(string token);
        IDealSummaryCollection ListDeletedDeals(string token);
        IDealSummaryCollection ListTestDeals(string token);
        bool IsDIEAvailable(string currentToken, int dealId);
        DealCounters GetDealCounters(string token);
        IDealSummary GetDealSummary(string token, int dealId);
        IDealSummaryCollection SearchDealsById(string token, int id);
        IDeal GetDeal(string token, int dealId);
        /// <summary>
        /// Each Mark call pairs a deal id with a boolean argument, which is the state to record, so
        /// one method can both set and clear its flag.
        /// </summary>
        bool MarkDealAsIntegrated(string token, int dealId, bool value);
        bool MarkDealAsDeleted(string token, int dealId, bool deleted);
        bool MarkDealAsSelected(string token, int dealId, bool selected);
        bool MarkUpdatedDealAsRead(string token, int dealId, bool read);
        string GetLinkHomePage(string token);
        string GetLinkSupport(string token);
        string GetLinkAlertSubscription(string token);
        string GetLinkDealDetail(string token, int dealId);
        string GetLinkDIEDownload(string token, int dealId);
        string GetLinkDCE(string token, int dealId);
        string GetLinkFullAccountActivation(string token);
        string GetLinkEditorPartnership(string token);
        /// <summary>
        /// Both download methods return nothing and write into a stream the caller supplies, so the
        /// caller creates that stream and keeps the reference to it.
        /// </summary>
        void DownloadDCEDocument(string token, int dealId, DCEFileType docType, Stream output);
        void DownloadDIE(string token, int dealId, Stream stream);
        /// <summary>
        /// ActionType here is qualified with the Internal namespace, a different type from the
        /// ActionType enum in the Web namespace. ValidateDealProcess takes a process id as a string
        /// rather than the returned IDealProcess.
        /// </summary>
        IDealProcess InitDealProcess(string token, Internal.ActionType actionType, int dealId);
        bool ValidateDealProcess(string token, string processId, string password);
        event DIEProgressProxyEventHandler DownloadDIEProgress;
        event DIECompletedProxyEventHandler DownloadDIECompleted;
        bool IsLicenceValid(string licenceKey);
    }
}
