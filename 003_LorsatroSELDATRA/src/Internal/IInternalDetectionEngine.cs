/*
 * Internal detection engine interface that lists deals by state, flags and loads them, checks and
 * downloads DIE files, returns link strings and starts deal processes. It inherits ISafeInvoker,
 * so callers can route engine calls through SafeInvoke. The same file declares the proxy
 * credential interface and the DIE download events that ServiceWrapperEvents exposes.
 */
using Lorsatro.SELDATRA.Infrastructure;
using System;
using System.IO;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Internal
{
    /// <summary>
    /// Moteur de detection avec possibilité de faire runner des process synchrone où asynchrone.
    /// </summary>
    internal interface IInternalDetectionEngine : ISafeInvoker
    {
        /// <summary>
        /// Source of the DownloadDIECompleted and DownloadDIEProgressChanged events for DIE
        /// downloads.
        /// </summary>
        IServiceWrapperEvents ServiceWrapperEvents { get; }
        IAccount Account { get; }

        #region Methods

        IDealCounters GetDealCounters();
        IDealSummaryCollection ListNewDeals();
        IDealSummaryCollection ListSelectedDeals();
        IDealSummaryCollection ListDealsWithAvailableDIE();
        IDealSummaryCollection ListUpdatedDeals();
        IDealSummaryCollection ListImportedDeals();
        IDealSummaryCollection ListDeletedDeals();
        IDealSummaryCollection ListTestDeals();
        /// <summary>
        /// MarkDealAsDeleted, MarkDealAsSelected and MarkDealAsIntegrated set or clear one flag on
        /// the deal by id according to the Boolean argument; MarkUpdatedDealAsRead takes only the
        /// id.
        /// </summary>
        Boolean MarkDealAsDeleted(Int32 dealId, Boolean deleted);
        Boolean MarkDealAsSelected(Int32 dealId, Boolean selected);
        Boolean MarkDealAsIntegrated(Int32 dealId, Boolean integrated);
        Boolean MarkUpdatedDealAsRead(Int32 dealId);
        IDealSummary LoadDealSummary(Int32 dealId);
        IDeal LoadDeal(Int32 dealId);
        /// <summary>
        /// IsDIEAvailable can be checked before DownloadDIE, which writes into a FileStream that
        /// the caller opens and passes in.
        /// </summary>
        Boolean IsDIEAvailable(Int32 dealId);
        void DownloadDIE(Int32 dealId, FileStream fileStream);
        IZalvatroAlert RetrieveAlert(Boolean formatText);
        IZalvatroMessageCollection ListZalvatroMessages();
        String GetLinkHomePage();
        String GetLinkHelpPage();
        String GetLinkSubscribe();
        String GetLinkFullAccountActivation();
        String GetLinkDCEPage(Int32 dealId);
        String GetLinkDIE(Int32 dealId);
        String GetLinkDealDetail(Int32 dealId);
        String GetLinkEditorPartnership();
        IDCEFileManager GetDCEFileManager(Int32 dealId);
        /// <summary>
        /// InitDealProcess starts a DealImport or DIEImport process for a deal; ValidateDealProcess
        /// takes a process id and a password.
        /// </summary>
        IDealProcess InitDealProcess(ActionType actionType, Int32 dealId);
        Boolean ValidateDealProcess(String processId, String password);
        IDealSummaryCollection SearchDealsById(Int32 id);

        void InitAccount();
        #endregion
    }
    /// <summary>
    /// Paramètres d'authentification utilisés pour le WebProxy pour se connecter au serveur Zalvatro
    /// </summary>
    internal interface IInternalZalvatroCredentials
    {
        #region Properties

        String Domain { get; }
        String UserId { get; }
        String Password { get; }

        #endregion
    }
    /// <summary>
    /// Evènements du service moteur de detection
    /// </summary>
    public interface IServiceWrapperEvents
    {
        /// <summary>
        /// Both delegates take the sender plus DIE completion or progress arguments.
        /// </summary>
        event DIECompletedWrapperEventHandler DownloadDIECompleted;
        event DIEProgressWrapperEventHandler DownloadDIEProgressChanged;
    }
}
