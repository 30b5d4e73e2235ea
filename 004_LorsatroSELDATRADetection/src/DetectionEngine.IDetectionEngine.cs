/*
 * Implements the engine's public and internal API by forwarding calls to the shared
 * ServiceWrapper, to lazily created helper services, or to ErrorManager. Most wrapper calls go
 * through SafeInvoke, whose second argument is an Empty object, an empty string, false or null.
 * TestConnection, DownloadDIE and GetDCEFileManager call Wrapper directly. Helpers such as Alerts,
 * Deals, Events, Notifications, UI and WebSite are built on first read and then reused.
 * InitAccount starts the delayed account setup whose completion raises the engine-ready and
 * account-state events.
 */
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Detection.UI;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;
using System;
using System.Data.SqlTypes;
using System.IO;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.Toolkit.Core;
using Lorsatro.SELDATRA.Detection.Configuration;

namespace Lorsatro.SELDATRA.Detection
{
    public partial class DetectionEngine
    {
        #region Events

        /// <summary>
        /// Raised with EventArgs.Empty each time the user configuration is saved. The subscription
        /// is made in InitEngine.
        /// </summary>
        public event EventHandler RefreshAlerts;

        #endregion
        #region Public properties

		/// <summary>
		/// Gets account information.
		/// </summary>
        public IAccount Account => SafeInvoke(() => _account, _unitializedAccount);

        /// <summary>
        /// Gets SELDATRA detection alerts configuration.
        /// </summary>
        public IDetectionAlerts Alerts
        {
            // The alert service is resolved on first read and configured with
            // UserSettings.AlertFrequency taken as whole minutes; a value of 15 gives new
            // TimeSpan(0, 15, 0), i.e. 15 minutes. It starts with DisplayAlerts off.
            get
            {
                if (_alerts == null)
                {
                    _alerts = Resolver.Resolve<IDetectionAlerts>(Context);
                    _alerts.Configure(new TimeSpan(0, (int)UserSettings.AlertFrequency, 0));
                    _alerts.DisplayAlerts = false;
                }

                return _alerts;
            }
        }

        /// <summary>
        /// Gets the service that allows to modify status of deals
        /// (deletion, selection, integration)
        /// </summary>
        public IDealService Deals
        {
            // Created on first read with this engine and reused afterwards. Events, Notifications,
            // UI and WebSite below follow the same pattern.
            get
            {
                if (_dealService == null)
                {
                    _dealService = new DealService(this);
                }

                return _dealService;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether
        /// SELDATRA detection alerts will be displayed or not.
        /// </summary>
        public bool DisplayAlerts
        {
            // Both accessors go through Alerts, so the first access creates and configures the
            // service before the value is read or assigned.
            get { return Alerts.DisplayAlerts; }
            set { Alerts.DisplayAlerts = value; }
        }

        /// <summary>
        /// Gets the SELDATRA detection events provider.
        /// </summary>
        public DetectionEventProvider Events
        {
            get
            {
                if (_eventProvider == null)
                {
                    _eventProvider = new DetectionEventProvider(Context);
                }

                return _eventProvider;
            }
        }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        public IDetectionAppConfig GlobalSettings
        {
            // GlobalSettings and UserSettings both come from the DetectionConfig built in
            // InitEngine during construction.
            get { return _config.AppConfig; }
        }

        /// <summary>
        /// Gets the SELDATRA detection notifications service.
        /// </summary>
        public INotificationService Notifications
        {
            get
            {
                if (_notificationService == null)
                {
                    _notificationService = new NotificationService(this);
                }
                return _notificationService;
            }
        }

        /// <summary>
        /// Gets the SELDATRA detection module user interface.
        /// </summary>
        public IDetectionUI UI
        {
            get
            {
                if (_ui == null)
                {
                    _ui = new DetectionUI(Context, this);
                }
                return _ui;
            }
        }

        /// <summary>
        /// Gets user settings.
        /// </summary>
        public IDetectionUserConfig UserSettings
        {
            get { return _config.UserConfig; }
        }

        public IZalvatroWebSite WebSite
        {
            get
            {
                if (_webSite == null)
                {
                    // The site object receives the engine's ErrorManager. SearchNewDeals and
                    // SearchUpdatedDeals read its HomePageUrl.
                    _webSite = new Services.ZalvatroWebSite(ErrorManager);
                }

                return _webSite;
            }
        }

        #endregion
        #region Public methods

        public bool DeleteAlertOnDeal(int dealId)
        {
            // Makes the same wrapper call as IInternalDetectionEngine.MarkUpdatedDealAsRead, with
            // true as the second argument, so both entry points behave alike.
            return SafeInvoke(() => Wrapper.MarkUpdatedDealAsRead(dealId, true), false);
        }

        public int[] GetIntegratedDealModifiedId()
        {
            return new int[0];
        }

        /// <summary>
        /// Gets the last error encountered.
        /// </summary>
        /// <returns>The last error encountered, or null if no error occurs.</returns>
        public IError GetLastError()
        {
            // Reads from ErrorManager, which also receives exceptions caught in the constructor
            // and in DelayAction.
            return ErrorManager.GetLastError();
        }

        public IDealSummaryCollection ListDealsToLoad()
        {
            // The deals to load are the currently selected ones, obtained through the deal service
            // rather than the wrapper.
            return Deals.ListSelectedDeals();
        }

        /// <summary>
        /// Lists all messages notified by Zalvatro.
        /// </summary>
        IZalvatroMessageCollection IDetectionEngine.ListZalvatroMessages()
        {
            // The public interface reads messages through the notification service. The internal
            // ListZalvatroMessages below queries the wrapper directly.
            return Notifications.RetrieveMessages();
        }

        /// <summary>
        /// Load the details of the specified deal.
        /// </summary>
        /// <param name="dealId"></param>
        /// <returns>A valid deal object if exists, otherwise an empty deal.</returns>
        public IDeal LoadDeal(int dealId)
        {
            // Deal.Empty is the second SafeInvoke argument, matching the documented empty-deal
            // result.
            return SafeInvoke(() => Wrapper.LoadDeal(dealId), Deal.Empty);
        }

        /// <summary>
        ///  Retrieves the new deals from Zalvatro.
        /// </summary>
        public ISearchResult SearchNewDeals()
        {
            // Builds a new result on every call, with the URL from WebSite.HomePageUrl and the
            // count from the deal service. The two values are read one after the other.
            return new Domain.SearchResult
            {
                Url = WebSite.HomePageUrl,
                Count = Deals.CountNewDeals()
            };
        }

        public ISearchResult SearchUpdatedDeals()
        {
            return new Domain.SearchResult
            {
                Url = WebSite.HomePageUrl,
                Count = Deals.CountUpdatedDeals()
            };
        }

        public bool SetIntegrationStatus(int dealId, bool value)
        {
            // Goes through the deal service instead of calling the wrapper's MarkDealAsIntegrated
            // directly.
            return Deals.MarkDealAsIntegrated(dealId, value);
        }

        /// <summary>
        /// Perform Ping on service API.
        /// </summary>
        public bool TestConnection()
        {
            // Not wrapped in SafeInvoke, so any exception thrown by Ping propagates to the caller.
            return Wrapper.Ping();
        }

        #endregion
        #region Explicit properties implementations

        IAccount IInternalDetectionEngine.Account
        {
            // Returns the field directly, bypassing SafeInvoke. Internal callers may therefore get
            // the placeholder account, or an Account that is still restoring its state.
            get { return _account; }
        }

        IServiceWrapperEvents IInternalDetectionEngine.ServiceWrapperEvents
        {
            // The wrapper itself serves as the event source and is created on demand like any
            // other Wrapper access.
            get { return Wrapper; }
        }

        #endregion
        #region Explicit methods implementations

        void IInternalDetectionEngine.DownloadDIE(int dealId, FileStream fileStream)
        {
            // Calls Wrapper directly with the caller's stream. This method neither opens nor
            // closes it.
            Wrapper.DownloadDIE(dealId, fileStream);
        }

        IDCEFileManager IInternalDetectionEngine.GetDCEFileManager(int dealId)
        {
            return Wrapper.GetDCEFileManager(dealId);
        }

        IDealCounters IInternalDetectionEngine.GetDealCounters()
        {
            return SafeInvoke(() => Wrapper.GetDealCounters(), DealCounters.Empty);
        }

        string IInternalDetectionEngine.GetLinkDCEPage(int dealId)
        {
            // This and the other GetLink methods all pass string.Empty as the second SafeInvoke
            // argument.
            return SafeInvoke(() => Wrapper.GetLinkDCEPage(dealId), string.Empty);
        }

        string IInternalDetectionEngine.GetLinkDIE(int dealId)
        {
            return SafeInvoke(() => Wrapper.GetLinkDIE(dealId), string.Empty);
        }

        string IInternalDetectionEngine.GetLinkDealDetail(int dealId)
        {
            return SafeInvoke(() => Wrapper.GetLinkDealDetail(dealId), string.Empty);
        }

        string IInternalDetectionEngine.GetLinkEditorPartnership()
        {
            return SafeInvoke(() => Wrapper.GetLinkEditorPartnership(), string.Empty);
        }
        string IInternalDetectionEngine.GetLinkFullAccountActivation()
        {
            return SafeInvoke(() => Wrapper.GetLinkFullAccountActivation(), string.Empty);
        }
        string IInternalDetectionEngine.GetLinkHelpPage()
        {
            return SafeInvoke(() => Wrapper.GetLinkHelpPage(), string.Empty);
        }
        string IInternalDetectionEngine.GetLinkHomePage()
        {
            return SafeInvoke(() => Wrapper.GetLinkHomePage(), string.Empty);
        }

        string IInternalDetectionEngine.GetLinkSubscribe()
        {
            return SafeInvoke(() => Wrapper.GetLinkSubscribe(), string.Empty);
        }

        /// <summary>
        /// BeginInitAccount runs on a timer thread after 500 ms, and then EndInitAccount marks the
        /// engine ready. If BeginInitAccount throws, DelayAction logs the error and still runs
        /// EndInitAccount.
        /// </summary>
        void IInternalDetectionEngine.InitAccount()
        {
            // Workaround: Force a new connection to be initialized
            // to avoid protocol exceptions.
            ServiceWrapper.ResetConnection();

            // Initialize activate account asynchronously, and notify UI when completed
            DelayAction(BeginInitAccount, EndInitAccount, 500);
        }

        IDealProcess IInternalDetectionEngine.InitDealProcess(ActionType actionType, int dealId)
        {
            return SafeInvoke(() => Wrapper.InitDealProcess(actionType, dealId), DealProcess.Empty);
        }

        bool IInternalDetectionEngine.IsDIEAvailable(int dealId)
        {
            return SafeInvoke(() => Wrapper.IsDIEAvailable(dealId), false);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListDealsWithAvailableDIE()
        {
            return SafeInvoke(() => Wrapper.ListDealsWithAvailableDIE(), DealSummaryCollection.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListDeletedDeals()
        {
            return SafeInvoke(() => Wrapper.ListDeletedDeals(), DealSummaryCollection.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListImportedDeals()
        {
            return SafeInvoke(() => Wrapper.ListImportedDeals(), DealSummaryCollection.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListNewDeals()
        {
            return SafeInvoke(() => Wrapper.ListNewDeals(), DealSummaryCollection.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListSelectedDeals()
        {
            return SafeInvoke(() => Wrapper.ListSelectedDeals(), DealSummaryCollection.Empty);
        }

        IZalvatroMessageCollection IInternalDetectionEngine.ListZalvatroMessages()
        {
            return SafeInvoke(() => Wrapper.ListZalvatroMessages(), ZalvatroMessageCollection.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListTestDeals()
        {
            return SafeInvoke(() => Wrapper.ListTestDeals(), DealSummaryCollection.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.ListUpdatedDeals()
        {
            return SafeInvoke(() => Wrapper.ListUpdatedDeals(), DealSummaryCollection.Empty);
        }

        /// <summary>
        /// LoadDealSummary and SearchDealsById pass null as the second SafeInvoke argument. The
        /// collection methods pass DealSummaryCollection.Empty instead.
        /// </summary>
        IDealSummary IInternalDetectionEngine.LoadDealSummary(int dealId)
        {
            return SafeInvoke(() => Wrapper.LoadDealSummary(dealId), null);
        }

        bool IInternalDetectionEngine.MarkDealAsDeleted(int dealId, bool deleted)
        {
            return SafeInvoke(() => Wrapper.MarkDealAsDeleted(dealId, deleted), false);
        }

        bool IInternalDetectionEngine.MarkDealAsIntegrated(int dealId, bool integrated)
        {
            return SafeInvoke(() => Wrapper.MarkDealAsIntegrated(dealId, integrated), false);
        }

        bool IInternalDetectionEngine.MarkDealAsSelected(int dealId, bool selected)
        {
            return SafeInvoke(() => Wrapper.MarkDealAsSelected(dealId, selected), false);
        }

        bool IInternalDetectionEngine.MarkUpdatedDealAsRead(int dealId)
        {
            return SafeInvoke(() => Wrapper.MarkUpdatedDealAsRead(dealId, true), false);
        }

        IZalvatroAlert IInternalDetectionEngine.RetrieveAlert(bool formatText)
        {
            // formatText is forwarded unchanged, and ZalvatroAlert.Empty is the second SafeInvoke
            // argument.
            return SafeInvoke(() => Wrapper.RetrieveAlert(formatText), ZalvatroAlert.Empty);
        }

        IDealSummaryCollection IInternalDetectionEngine.SearchDealsById(int id)
        {
            return SafeInvoke(() => Wrapper.SearchDealsById(id), null);
        }

        bool IInternalDetectionEngine.ValidateDealProcess(string processId, string userPwd)
        {
            // The process id and password are passed to the wrapper as given. This method does no
            // checking of its own.
            return SafeInvoke(() => Wrapper.ValidateDealProcess(processId, userPwd), false);
        }

        #endregion
    }
}
