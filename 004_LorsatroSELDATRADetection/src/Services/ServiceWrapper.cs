/*
 * Wraps a remote service proxy behind account activation, credential checks, connection and deal
 * operations, turning server failures into default values plus error notifications. The
 * constructor builds the proxy, an activation process that shares it, and copies stored
 * credentials, in that order. Most deal calls pass through SafeInvokeWithReconnect, which waits
 * for activation, returns a default for a disabled account, connects when there is no token or the
 * session timed out, and retries once. Credential and ping calls use SafeInvoke instead, which has
 * no reconnect step. A static flag set by ResetConnection makes the Server property rebuild the
 * proxy lazily, once activation is no longer running.
 */
using System;
using System.IO;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.Domain;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Detection.Services
{
	public class ServiceWrapper : IServiceWrapperEvents
	{
		#region Fields

		/// <summary>
		/// Static, so one ResetConnection call flags every instance; each instance clears it only
		/// when its own Server getter rebuilds the proxy.
		/// </summary>
		private static bool _resetConnection;
		private AccountActivationProcess _accountActivationProcess;
		private string _accountKey;
		private IDCEFileManagerFactory _dceFileManagerFactory;
		private ExecContext _execContext;
		private IServiceProxyV3 _proxyV3;
		private string _zalvatroDomain;
		private string _zalvatroPwd;
		private string _zalvatroUserId;
		/// <summary>
		/// Session token filled by InternalConnect; a null or empty value makes HandleReconnect
		/// connect before running the call.
		/// </summary>
		private string _token;

		#endregion

		#region Constructors

		public ServiceWrapper(ExecContext execContext)
		{
			Chronometer.WatchMethod(() =>
			{
				// Must be assigned first, because GetServer reads the detection engine's settings
				// and the licence key through it.
				_execContext = execContext;
				_proxyV3 = GetServer();
				_accountActivationProcess = new AccountActivationProcess(_execContext.LicenceManager.LicenseKey, _proxyV3);
				_dceFileManagerFactory = new DCEFileManagerFactory(this);

				if (_execContext.InternalDetectionEngine.Account != null)
				{
					// Credentials are copied only when the domain is non-empty; otherwise the
					// fields stay null until Connect supplies them.
					var cred = _execContext.InternalDetectionEngine.Account.Credentials as IInternalZalvatroCredentials;

					if (string.IsNullOrEmpty(cred.Domain) == false)
					{
						_zalvatroDomain = cred.Domain;
						_zalvatroUserId = cred.UserId;
						_zalvatroPwd = cred.Password;

						_accountKey = _execContext.DetectionEngine.UserSettings.AccountKey;
					}
				}
			});
		}

		#endregion

		#region Properties

		public bool AccountActivationInProgress
		{
			get { return _accountActivationProcess.IsRunning; }
		}

		private IServiceProxyV3 Server
		{
			get
			{
				// the proxy object can only be re-created when the AccountActivationThread has finished, 
				// because it needs to communicate with the zalvatro server, through the proxy object
				if (_resetConnection && !AccountActivationInProgress)
				{
					_proxyV3 = GetServer();
					_resetConnection = false;
				}

				return _proxyV3;
			}
		}

		#endregion

		#region Methods (IServiceWrapper)

		public void ActivateStarterAccountAsync(string key, IAccountData accountData, AccountActivationDelegate callback)
		{
			_accountActivationProcess.ActivateStarterAccount(key, accountData, callback);
		}

		/// <summary>
		/// Not wrapped in SafeInvoke, so a server exception reaches the caller and
		/// TrialAccountAlreadyActivated is then neither set nor saved.
		/// </summary>
		public AccountActivation ActivateTrialAccount(string key, IAccountData accountData)
		{
			AccountActivation res = Server.ActivateTrialAccount(_execContext.LicenceManager.LicenseKey, key, accountData);

			var cfg = (IDetectionHiddenConfig)_execContext.DetectionEngine.UserSettings;
			cfg.TrialAccountAlreadyActivated = true;
			cfg.Save();

			return res;
		}

		public bool CheckFullAccountCredentials(string domain, string userId, string pwd)
		{
			// Authenticates with the licence key rather than the session token, so no connection
			// is needed; any failure yields false.
			return SafeInvoke(() => Server.CheckFullAccountCredentials(_execContext.LicenceManager.LicenseKey, domain, userId, pwd), false);
		}

		/// <summary>
		/// The credentials are kept in fields so that later automatic reconnects in HandleReconnect
		/// reuse them.
		/// </summary>
		public ConnectionStatus Connect(string domain, string userId, string pwd, string accountKey)
		{
			_zalvatroDomain = domain;
			_zalvatroUserId = userId;
			_zalvatroPwd = pwd;
			_accountKey = accountKey;
			return InternalConnect();
		}

		public bool DisableAccount()
		{
			return SafeInvokeWithReconnect(() => Server.DisableAccount(_token), false);
		}

		public void DownloadDCEDocument(int dealId, DCEFileType docType, Stream output)
		{
			// No return value to default to: failures are only logged and reported, and the output
			// stream may be partly written.
			SafeInvokeWithReconnect(() => Server.DownloadDCEDocument(_token, dealId, docType, output));
		}

		/// <summary>
		/// Unlike the other calls this has no reconnect or error handling, so an empty or expired
		/// token and server errors go straight to the caller.
		/// </summary>
		public void DownloadDIE(int dealId, Stream stream)
		{
			// Handlers are attached only for this call and detached in finally, so proxy progress
			// reaches the wrapper's events only during a download and repeated downloads do not
			// stack handlers.
			Server.DownloadDIEProgress += OnDownloadDIEProgress;
			Server.DownloadDIECompleted += OnDownloadDIECompleted;

			try
			{
				Server.DownloadDIE(_token, dealId, stream);
			}
			finally
			{
				Server.DownloadDIEProgress -= OnDownloadDIEProgress;
				Server.DownloadDIECompleted -= OnDownloadDIECompleted;
			}
		}

		public IDCEFileManager GetDCEFileManager(int dealId)
		{
			// The factory received this wrapper in the constructor, so managers it creates can
			// call back into it.
			return _dceFileManagerFactory.GetDCEFileManager(dealId, _execContext);
		}

		public DealCounters GetDealCounters()
		{
			// DealCounters.Empty is returned both when the account is disabled and when the call
			// fails after the retry.
			return SafeInvokeWithReconnect(() => Server.GetDealCounters(_token), DealCounters.Empty);
		}

		public string GetLinkDCEPage(int dealId)
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkDCE(_token, dealId), string.Empty);
		}

		public string GetLinkDIE(int dealId)
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkDIEDownload(_token, dealId), string.Empty);
		}

		public string GetLinkDealDetail(int dealId)
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkDealDetail(_token, dealId), string.Empty);
		}

		public string GetLinkEditorPartnership()
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkEditorPartnership(_token), string.Empty);
		}

		public string GetLinkFullAccountActivation()
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkFullAccountActivation(_token), string.Empty);
		}

		public string GetLinkHelpPage()
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkSupport(_token), string.Empty);
		}

		public string GetLinkHomePage()
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkHomePage(_token), string.Empty);
		}

		public string GetLinkSubscribe()
		{
			return SafeInvokeWithReconnect(() => Server.GetLinkAlertSubscription(_token), string.Empty);
		}

		public IDealProcess InitDealProcess(ActionType actionType, int dealId)
		{
			return SafeInvokeWithReconnect<IDealProcess>(() => Server.InitDealProcess(_token, actionType, dealId), DealProcess.Empty);
		}

		public bool IsDIEAvailable(int dealId)
		{
			return SafeInvokeWithReconnect(() => Server.IsDIEAvailable(_token, dealId), false);
		}

		public IDealSummaryCollection ListDealsWithAvailableDIE()
		{
			return SafeInvokeWithReconnect(() => Server.ListDealsWithAvailableDIE(_token), DealSummaryCollection.Empty);
		}

		public IDealSummaryCollection ListDeletedDeals()
		{
			return SafeInvokeWithReconnect(() => Server.ListDeletedDeals(_token), DealSummaryCollection.Empty);
		}

		public IDealSummaryCollection ListImportedDeals()
		{
			return SafeInvokeWithReconnect(() => Server.ListImportedDeals(_token), DealSummaryCollection.Empty);
		}

		public IDealSummaryCollection ListNewDeals()
		{
			return SafeInvokeWithReconnect(() => Server.ListNewDeals(_token), DealSummaryCollection.Empty);
		}

		public IDealSummaryCollection ListSelectedDeals()
		{
			return SafeInvokeWithReconnect(() => Server.ListSelectedDeals(_token), DealSummaryCollection.Empty);
		}

		public IZalvatroMessageCollection ListZalvatroMessages()
		{
			return SafeInvokeWithReconnect(() => Server.RetrieveZalvatroMessages(_token), ZalvatroMessageCollection.Empty);
		}

		public IDealSummaryCollection ListTestDeals()
		{
			return SafeInvokeWithReconnect(() => Server.ListTestDeals(_token), DealSummaryCollection.Empty);
		}

		public IDealSummaryCollection ListUpdatedDeals()
		{
			return SafeInvokeWithReconnect(() => Server.ListUpdatedDeals(_token), DealSummaryCollection.Empty);
		}

		public IDeal LoadDeal(int id)
		{
			// Null, not an empty object, is returned on failure or for a disabled account, so
			// callers must check for it.
			return SafeInvokeWithReconnect<IDeal>(() => Server.GetDeal(_token, id), null);
		}

		public IDealSummary LoadDealSummary(int dealId)
		{
			return SafeInvokeWithReconnect<IDealSummary>(() => Server.GetDealSummary(_token, dealId), null);
		}

		public bool MarkDealAsDeleted(int dealId, bool deleted)
		{
			return SafeInvokeWithReconnect(() => Server.MarkDealAsDeleted(_token, dealId, deleted), false);
		}

		public bool MarkDealAsIntegrated(int dealId, bool integrated)
		{
            return SafeInvokeWithReconnect(() => Server.MarkDealAsIntegrated(_token, dealId, integrated), false);
		}

		public bool MarkDealAsSelected(int dealId, bool selected)
		{
			return SafeInvokeWithReconnect(() => Server.MarkDealAsSelected(_token, dealId, selected), false);
		}

		public bool MarkUpdatedDealAsRead(int dealId, bool read)
		{
			return SafeInvokeWithReconnect(() => Server.MarkUpdatedDealAsRead(_token, dealId, read), false);
		}

		public bool Ping()
		{
			return SafeInvoke(() => Server.Ping(), false);
		}

		public void RequestFullAccount()
		{
		}

		public IZalvatroAlert RetrieveAlert(bool formatText)
		{
			return SafeInvokeWithReconnect(() => Server.RetrieveZalvatroAlert(_token, formatText), ZalvatroAlert.Empty);
		}

		public IDealSummaryCollection SearchDealsById(int id)
		{
			// Null also marks failure here, unlike the List methods, which return
			// DealSummaryCollection.Empty.
			return SafeInvokeWithReconnect(() => Server.SearchDealsById(_token, id), null);
		}

		public bool SetFullAccountCredentials(string domain, string userId, string pwd)
		{
			return SafeInvoke(() => Server.SetFullAccountCredentials(_execContext.LicenceManager.LicenseKey, domain, userId, pwd), false);
		}

		public bool ValidateDealProcess(string processId, string password)
		{
			return SafeInvokeWithReconnect(() => Server.ValidateDealProcess(_token, processId, password), false);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Only raises the flag; the proxy is rebuilt on the next Server access while no activation
		/// is running.
		/// </summary>
		internal static void ResetConnection()
		{
			_resetConnection = true;
		}

		/// <summary>
		/// Stores the server's answer in the hidden config and saves it; on any exception the
		/// previously stored value is returned unchanged, so a stored true with an unreachable
		/// server still yields true.
		/// </summary>
		private bool CheckLicenceValidityOnline(IServiceProxyV3 server)
		{
			Log.Default.Debug("Checking licence ...");

			var cfg = _execContext.DetectionEngine.UserSettings as IDetectionHiddenConfig;
			bool validity = cfg.IsLicenceValid;

			try
			{
				cfg.IsLicenceValid = server.IsLicenceValid(_execContext.LicenceManager.LicenseKey);
				cfg.Save();
				return cfg.IsLicenceValid;
			}
			catch (Exception)
			{
			}

			return validity;
		}

		/// <summary>
		/// The stub is used when configured and also when the online licence check reports invalid,
		/// so later calls still get a working proxy.
		/// </summary>
		private IServiceProxyV3 GetServer()
		{
			IServiceProxyV3 server;

			IDetectionEngine engine = _execContext.DetectionEngine;
			if (engine.GlobalSettings.UseStub)
			{
				server = new Lorsatro.SELDATRA.Detection.Stub.StubServiceProxy();
			}
			else
			{
				server = new Lorsatro.SELDATRA.Detection.Web.WebServiceProxy(engine.GlobalSettings.ServiceUrl, engine.UserSettings.ProxySettings);
				bool licenceOk = CheckLicenceValidityOnline(server);
				if (licenceOk == false)
				{
					server = new Lorsatro.SELDATRA.Detection.Stub.StubServiceProxy();
				}
			}

			return server;
		}

		/// <summary>
		/// Waits for a running activation so it cannot race with a connect on the shared proxy,
		/// then skips the call entirely for a disabled account.
		/// </summary>
		private T HandleReconnect<T>(Func<T> process, T valueWhenAccountDisabled)
		{
			_accountActivationProcess.WaitForCompletion();

			if (_execContext.DetectionEngine.Account.Status == AccountStatus.Disabled)
			{
				return valueWhenAccountDisabled;
			}

			try
			{
				// Treating a missing token as a timeout sends the first call through the same
				// connect path as an expired session.
				if (string.IsNullOrEmpty(_token))
				{
					throw new SessionTimeOutException();
				}

				return process();
			}
			catch (SessionTimeOutException)
			{
				Log.Default.Warning("Session expired, reconnecting ...");
				InternalConnect();
				// Retried only once; a second timeout or any other exception propagates to
				// SafeInvokeWithReconnect.
				return process();
			}
		}

		/// <summary>
		/// Same flow as the generic overload, except it does not wait for account activation to
		/// finish.
		/// </summary>
		private void HandleReconnect(Action process)
		{
			if (_execContext.DetectionEngine.Account.Status == AccountStatus.Disabled)
			{
				return;
			}

			try
			{
				if (string.IsNullOrEmpty(_token))
				{
					throw new SessionTimeOutException();
				}

				process();
			}
			catch (SessionTimeOutException)
			{
				Log.Default.Warning("Session expired, reconnecting ...");
				InternalConnect();
				process();
			}
		}

		private ConnectionStatus InternalConnect()
		{
			// Goes through Server, so a pending reset rebuilds the proxy before connecting.
			ConnectionStatus cs = Server.Connect(_execContext.LicenceManager.LicenseKey, _accountKey, _zalvatroDomain, _zalvatroUserId, _zalvatroPwd);
			// The token is replaced with whatever the server returns; if that is empty, the next
			// wrapped call connects again.
			_token = cs.Token;
			return cs;
		}

		/// <summary>
		/// Forwards the proxy's completion event as the wrapper's own event, copying the byte
		/// counts and the cancelled flag.
		/// </summary>
		private void OnDownloadDIECompleted(object sender, DIECompletedProxyEventArgs e)
		{
			var handler = DownloadDIECompleted;

			if (handler != null)
			{
				handler(this, new DIECompletedWrapperEventArgs
				            	{
				            		TotalBytes = e.TotalBytes,
				            		DownloadedBytes = e.DownloadedBytes,
				            		Cancelled = e.Cancelled
				            	});
			}
		}

		private void OnDownloadDIEProgress(object sender, DIEProgressProxyEventArgs e)
		{
			var handler = DownloadDIEProgressChanged;

			if (handler != null)
			{
				var arg = new DIEProgressWrapperEventArgs
				          	{
				          		TotalBytes = e.TotalBytes,
				          		DownloadedBytes = e.DownloadedBytes
				          	};
				handler(this, arg);

				// Cancellation flows back: a subscriber setting Cancel on the wrapper arguments
				// sets Cancel on the proxy arguments, which the proxy can read after the handler
				// returns.
				if (arg.Cancel)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Any exception is logged and reported as ServerUnavailable with a fixed message, whatever
		/// its real cause, and the default is returned.
		/// </summary>
		private TResult SafeInvoke<TResult>(Func<TResult> func, TResult defaultValue)
		{
			try
			{
				return func();
			}
			catch (Exception e)
			{
				Log.Default.Error(e);

				_execContext.DetectionErrorManager.Notify(ErrorCodes.ServerUnavailable, "Serveur ZALVATRO inaccessible");
				return defaultValue;
			}
		}

		/// <summary>
		/// Unlike SafeInvoke, the caught exception itself is passed to the error manager.
		/// </summary>
		private TResult SafeInvokeWithReconnect<TResult>(Func<TResult> func, TResult defaultValue)
		{
			try
			{
				return HandleReconnect(func, defaultValue);
			}
			catch (Exception e)
			{
				Log.Default.Error(e);
				_execContext.DetectionErrorManager.Notify(e);
				return defaultValue;
			}
		}

		private void SafeInvokeWithReconnect(Action action)
		{
			try
			{
				HandleReconnect(action);
			}
			catch (Exception e)
			{
				Log.Default.Error(e);
				_execContext.DetectionErrorManager.Notify(e);
			}
		}

		#endregion

		#region IServiceWrapperEvents Members

		/// <summary>
		/// Raised only while DownloadDIE is running, since that is the only time the proxy handlers
		/// are attached.
		/// </summary>
		public event DIECompletedWrapperEventHandler DownloadDIECompleted;

		public event DIEProgressWrapperEventHandler DownloadDIEProgressChanged;

		#endregion
	}
}
