/*
 * Wraps the web service client DetectionServiceV3 behind IServiceProxyV3, turning each remote
 * response envelope into domain objects or exceptions. The constructor builds one client and then
 * chooses its outbound proxy from the settings. Most public methods pass two lambdas to
 * HandleError: the first makes the remote call and the second maps r.Data through
 * InternalEntityConverter. A non-OK error code goes to RaiseException, which always throws.
 * Passwords are lowercased, hashed and encrypted before sending. DIE downloads copy a byte array
 * into the caller's stream in chunks, raising progress and completion events, and the cancel flag
 * on the instance links TransferFile with DownloadDIE.
 */
namespace Lorsatro.SELDATRA.Detection.Web
{
    using System;
    using System.IO;
    using System.Net;
    using Lorsatro.Logging;
    using Domain;
    using API.Detection;
    using Infrastructure;
    using Services;
    using Utils;

    /// <summary>
    /// Classe d'appel au service web
    /// </summary>
    public class WebServiceProxy : IServiceProxyV3
    {
        /// <summary>
        /// Combined with GlobalData.AppDataPath in GetEncryptedPassword to locate the key file
        /// given to AsymetricCryptographyProvider, so the key is read from disk on each non-empty
        /// password.
        /// </summary>
        private const string KeyFilename = "key.xml";
        /// <summary>
        /// One client is shared by every call on this instance, and its Proxy is set once in the
        /// constructor.
        /// </summary>
        private readonly DetectionServiceV3 _wsClient;
        /// <summary>
        /// Set false at the start of each TransferFile and true when a progress handler sets
        /// Cancel; DownloadDIE reads it afterwards to fill the Cancelled flag of the completion
        /// event. There is one flag per instance, so each new download resets it.
        /// </summary>
        private bool _doCancelDieDownload;

        public WebServiceProxy(string url, IProxySettings proxyCfg)
        {
            // Following redirects and accepting compressed responses are enabled before any call
            // is made.
            _wsClient = new DetectionServiceV3(url)
                            {
                                AllowAutoRedirect = true,
                                EnableDecompression = true
                            };

            // _wsClient is assigned before ConfigureProxy runs because the TestConnection delegate
            // handed to SetCredentials uses it. Any failure here, including a null proxyCfg, is
            // logged and swallowed, so construction still succeeds and the client keeps the proxy
            // it had before.
            try
            {
                _wsClient.Proxy = ConfigureProxy(_wsClient.Url, proxyCfg);
            }
            catch (Exception e)
            {
                Log.Default.Error(e);
            }
        }


        #region Implementation of IServiceProxyV3
        /// <summary>
        /// Cette méthode ne valide aucune donnée, ni les clés des produits ni le détail du compte.
        /// Cela sert à vérifier que la connexion au serveur est active et que le service fonctionne.
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            // Any exception is turned into false: a network failure, or a non-OK code that
            // RaiseException converts. Otherwise the Ping response's Data is returned.
            try
            {
                return HandleError(
                    () => _wsClient.Ping(),
                    r => r.Data);
            }
            catch (Exception)
            {
                Log.Default.Error("Erreur sur l'appel de la méthode Ping du service web");
                return false;
            }
        }

        /// <summary>
        /// Gets the encrypted password.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        private static byte[] GetEncryptedPassword(string password)
        {
            // A null or empty password is sent as a zero-length array, and the key file is not
            // read.
            if (string.IsNullOrEmpty(password))
                return new byte[0];

            // The key file must exist under the application data folder for encryption to work.
            string keyPath = Path.Combine(GlobalData.AppDataPath, KeyFilename);
            var provider = new AsymetricCryptographyProvider(keyPath);
            // The password is lowercased with the current culture before hashing, so "Secret" and
            // "SECRET" produce the same bytes.
            byte[] enc = provider.Encrypt(HashProvider.Md5Encrypt(password.ToLower()));
            return enc;
        }

        /// <summary>
        /// Gets the stream from array.
        /// </summary>
        /// <param name="byteArray">The byte array.</param>
        /// <returns></returns>
        private static MemoryStream GetStreamFromArray(byte[] byteArray)
        {
            // The caller's bytes are copied into a new stream that the caller must dispose;
            // DownloadDIE does this with a using block.
            var memStream = new MemoryStream();
            memStream.Write(byteArray, 0, byteArray.Length);
            // Rewinding is required: after Write the position sits at the end, so TransferFile's
            // first Read would return 0 and nothing would be copied.
            memStream.Position = 0;
            return memStream;
        }

        /// <summary>
        /// Configures the proxy.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="proxyCfg">The proxy CFG.</param>
        /// <returns></returns>
        private IWebProxy ConfigureProxy(string url, IProxySettings proxyCfg)
        {
            // The selection runs inside Chronometer.WatchMethod, and the value it returns becomes
            // the client's proxy.
            return Chronometer.WatchMethod(() =>
                                    {
                                        var provider = new ProxyProvider(url, Log.Default);
                                        IWebProxy wp = null;
                                        // A ConfigType other than the three listed leaves wp null,
                                        // and the constructor then assigns null as the proxy.
                                        switch (proxyCfg.ConfigType)
                                        {
                                            case ProxyMethod.PACFile:
                                                wp = provider.GetAutoConfigProxy(proxyCfg.PACFileAddress);
                                                break;
                                            case ProxyMethod.Manual:
                                                wp = provider.GetManualProxy(proxyCfg.ProxyAddress, proxyCfg.ProxyPort);
                                                break;
                                            case ProxyMethod.AutoDetect:
                                                wp = provider.GetSystemProxy();
                                                break;
                                        }

                                        // Credentials are applied only when a proxy was produced.
                                        // TestConnection is passed as a delegate, so the provider
                                        // can ping through the new proxy.
                                        if (wp != null)
                                            provider.SetCredentials(wp, proxyCfg.ProxyLogin, proxyCfg.ProxyPassword, TestConnection);

                                        return wp;
                                    });
        }

        /// <summary>
        /// Handles the error.
        /// </summary>
        /// <typeparam name="TResponse">The type of the response.</typeparam>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="funcResponse">The func response.</param>
        /// <param name="funcData">The func data.</param>
        /// <returns></returns>
        private TData HandleError<TResponse, TData>(Func<TResponse> funcResponse, Func<TResponse, TData> funcData) where TResponse : ResponseBase
        {
            // The remote call runs first. A null response would fail on the ErrorCode read below.
            var r = funcResponse();

            // On any code other than OK, RaiseException throws, so funcData never sees a failed
            // response. For example, a TokenExpired response surfaces as SessionTimeOutException
            // and no conversion is attempted.
            if (r.ErrorCode != (int)ErrorCode.OK)
            {
                RaiseException(r);
            }

            return funcData(r);
        }

        /// <summary>
        /// Reads Length and Position of the destination stream, so that stream must support
        /// seeking. Nothing happens when no handler is attached.
        /// </summary>
        private void OnDownloadDIECompleted(Stream stream, bool wasCancelled)
        {
            if (DownloadDIECompleted != null)
                DownloadDIECompleted(this, new DIECompletedProxyEventArgs
                                                                 {
                                                                     TotalBytes = stream.Length,
                                                                     DownloadedBytes = stream.Position,
                                                                     Cancelled = wasCancelled
                                                                 });
        }

        /// <summary>
        /// Renvoie une exception personnalisée selon une erreur
        /// </summary>
        /// <param name="response"></param>
        private void RaiseException(ResponseBase response)
        {
            // The code and message are logged before the throw, so every mapped failure leaves a
            // warning even if the caller swallows the exception.
            Log.Default.Warning("RaiseException => error code {0}, error message : {1}", response.ErrorCode, response.ErrorMessage);

            // Token codes map to SessionTimeOutException. Document availability, forbidden calls,
            // service unavailability and Unknown map to ServiceException. Account, licence,
            // negotiation, in-progress and topic codes map to UserException, and unlisted codes
            // fall to a plain Exception carrying the server message.
            switch (response.ErrorCode)
            {
                case (int)ErrorCode.TokenNotFound:
                    throw new SessionTimeOutException(response.ErrorMessage);

                case (int)ErrorCode.TokenExpired:
                    throw new SessionTimeOutException(response.ErrorMessage);

                case (int)ErrorCode.CustomerBadLogin:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.CustomerBadPassword:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.CustomerNotFound:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.CustomerNotVerified:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.CustomerUpgradeRequired:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.DCEDocumentDoesNotExist:
                    throw new ServiceException(response.ErrorMessage);

                case (int)ErrorCode.DCEDocumentNotYetPublished:
                    throw new ServiceException(response.ErrorMessage);

                case (int)ErrorCode.NogociationSaveRequired:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.NogociationSamePassword:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.FunctionCallNotAllowed:
                    throw new ServiceException(response.ErrorMessage);

                case (int)ErrorCode.InProgress:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.InvalidTopic:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.LicenseAlreadyDesactivated:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.LicenseExpired:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.LicenseNotEnhanced:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.LicenseNotValid:
                    throw new UserException(response.ErrorMessage);

                case (int)ErrorCode.MarketDocumentDoesNotExist:
                    throw new ServiceException(response.ErrorMessage);

                case (int)ErrorCode.MarketDocumentNotYetPublished:
                    throw new ServiceException(response.ErrorMessage);

                case (int)ErrorCode.ServiceNotAvailable:
                    throw new ServiceException(response.ErrorMessage);

                case (int)ErrorCode.Unknown:
                    throw new ServiceException(response.ErrorMessage);

                default:
                    throw new Exception(response.ErrorMessage);
            }
        }

        /// <summary>
        /// Transfers the file.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="fileStream">The file stream.</param>
        private void TransferFile(Stream stream, Stream fileStream)
        {
            // The buffer is 0x8000 bytes (32768). For example, a 100,000-byte DIE is read in
            // chunks of 32768, 32768, 32768 and 1696, giving four writes and four progress events.
            var buffer = new byte[0x8000];
            // Resetting here clears a cancellation left over from an earlier download on this
            // instance.
            _doCancelDieDownload = false;

            int read;

            // Read runs before the cancel check, so after a handler cancels, one more chunk is
            // read and then discarded without being written.
            while (((read = fileStream.Read(buffer, 0, buffer.Length)) > 0) && !_doCancelDieDownload)
            {
                stream.Write(buffer, 0, read);

                if (DownloadDIEProgress != null)
                {
                    // TotalBytes is the source length. DownloadedBytes is the destination's
                    // position, so it also counts any bytes already in that stream before the
                    // download and requires it to be seekable.
                    var e = new DIEProgressProxyEventArgs { TotalBytes = fileStream.Length, DownloadedBytes = stream.Position };
                    DownloadDIEProgress(this, e);

                    // Cancelling ends the loop at the next check; whatever was already written
                    // stays in the destination stream.
                    if (e.Cancel)
                        _doCancelDieDownload = true;
                }
            }
        }

        /// <summary>
        /// Account data is converted to its wire form on the way out, and the activation result is
        /// converted back.
        /// </summary>
        public Domain.AccountActivation ActivateStarterAccount(string licenseKey, string accountKey, IAccountData accountData)
        {
            return HandleError(
                () => _wsClient.ActivateStarterAccount(licenseKey, accountKey, ExternalEntityConverter.ToAccountData(accountData)),
                r => InternalEntityConverter.ToAccountActivation(r.Data));
        }

        public Domain.AccountActivation ActivateTrialAccount(string licenseKey, string accountKey, IAccountData accountData)
        {
            return HandleError(
                () => _wsClient.ActivateTrialAccount(licenseKey, accountKey, ExternalEntityConverter.ToAccountData(accountData)),
                r => InternalEntityConverter.ToAccountActivation(r.Data));
        }
        
        /// <summary>
        /// The password travels only in encrypted form; an empty one is sent as an empty array.
        /// </summary>
        public bool CheckFullAccountCredentials(string licenseKey, string domain, string userId, string pwd)
        {
            return HandleError(
                () => _wsClient.CheckFullAccountCredentials(licenseKey, domain, userId, GetEncryptedPassword(pwd)),
                r => r.Data);
        }
        
        /// <summary>
        /// The wire call takes its arguments in a different order (domain, login, encrypted
        /// password, account key, licence key) from this method's signature.
        /// </summary>
        public Domain.ConnectionStatus Connect(string licenceKey, string accountKey, string domain, string login, string password)
        {
            return HandleError(
                () => _wsClient.Connect(domain, login, GetEncryptedPassword(password), accountKey, licenceKey),
                r => InternalEntityConverter.ToConnectionStatus(r.Data));
        }

        /// <summary>
        /// Permet de désactiver un compte avec le token passé en paramètre
        /// Cette méthode est utilisée pour correspondre à l'interface
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        public bool DisableAccount(string token)
        {
            return HandleError(
                () => _wsClient.DisableAccount(token),
                r => r.Data);
        }

        /// <summary>
        /// Unlike the other calls, this one bypasses HandleError: the returned byte array is
        /// written to output in one Write, with no error-code check and no progress or completion
        /// events.
        /// </summary>
        public void DownloadDCEDocument(string token, int dealId, API.Detection.DCEFileType docType, Stream output)
        {
            var data = _wsClient.DownloadDCEDocument(token, dealId, true, ExternalEntityConverter.ToDCEFileType(docType), true);
            output.Write(data, 0, data.Length);
        }

        /// <summary>
        /// The whole DIE is held in memory as an array before any byte reaches the caller's stream.
        /// </summary>
        public void DownloadDIE(string currentToken, int dealId, Stream stream)
        {
            byte[] byteArray = _wsClient.DownloadDIE(currentToken, dealId, true);

            using (var memStream = GetStreamFromArray(byteArray))
            {
                TransferFile(stream, memStream);
            }

            // The completion event fires whether or not the transfer was cancelled, and its
            // Cancelled flag reports which case happened.
            OnDownloadDIECompleted(stream, _doCancelDieDownload);
        }

        public IDeal GetDeal(string token, int dealId)
        {
            return HandleError(
                () => _wsClient.GetDeal(token, dealId, true),
                r => InternalEntityConverter.ToDeal(r.Data));
        }

        public Domain.DealCounters GetDealCounters(string token)
        {
            return HandleError(
                () => _wsClient.GetDealCounters(token),
                r => InternalEntityConverter.ToDealCounters(r.Data));
        }

        public IDealSummary GetDealSummary(string token, int dealId)
        {
            return HandleError(
                () => _wsClient.GetDealSummary(token, dealId, true),
                r => InternalEntityConverter.ToDealSummary(r.Data));
        }

        public string GetLinkAlertSubscription(string token)
        {
            return HandleError(
                () => _wsClient.GetLinkFullAccountActivation(token),
                r => r.Data);
        }

        public string GetLinkDCE(string token, int dealId)
        {
            return HandleError(
                () => _wsClient.GetLinkDCE(token, dealId, true),
                r => r.Data);
        }

        public string GetLinkDIEDownload(string token, int dealId)
        {
            return HandleError(
                () => _wsClient.GetLinkDIEDownload(token, dealId, true),
                r => r.Data);
        }

        public string GetLinkDealDetail(string token, int dealId)
        {
            return HandleError(
                () => _wsClient.GetLinkDealDetail(token, dealId, true),
                r => r.Data);
        }

        public string GetLinkEditorPartnership(string token)
        {
            return HandleError(
                () => _wsClient.GetLinkEditorPartnership(token),
                r => r.Data);
        }

        public string GetLinkFullAccountActivation(string token)
        {
            return HandleError(
                () => _wsClient.GetLinkFullAccountActivation(token),
                r => r.Data);
        }

        public string GetLinkHomePage(string token)
        {
            return HandleError(
                () => _wsClient.GetLinkHomePage(token),
                r => r.Data);
        }

        public string GetLinkSupport(string token)
        {
            return HandleError(
                () => _wsClient.GetLinkSupport(token),
                r => r.Data);
        }

        /// <summary>
        /// The internal action type is converted to the service's enumeration before the call, and
        /// the returned process is converted back.
        /// </summary>
        public IDealProcess InitDealProcess(string token, Internal.ActionType actionType, int dealId)
        {
            return HandleError(
                () => _wsClient.InitDealProcess(token, InternalEntityConverter.ToActionType(actionType), true, dealId, true),
                r => InternalEntityConverter.ToDealProcess(r.Data));
        }

        public bool IsDIEAvailable(string token, int dealId)
        {
            return HandleError(
                () => _wsClient.IsDIEAvailable(token, dealId, true),
                r => r.Data);
        }

        public IDealSummaryCollection ListDealsWithAvailableDIE(string token)
        {
            return HandleError(
                () => _wsClient.ListDealsWithAvailableDIE(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        public IDealSummaryCollection ListDeletedDeals(string token)
        {
            return HandleError(
                () => _wsClient.ListDeletedDeals(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        /// <summary>
        /// The service names these deals integrated, matching MarkDealAsIntegrated below.
        /// </summary>
        public IDealSummaryCollection ListImportedDeals(string token)
        {
            return HandleError(
                () => _wsClient.ListIntegratedDeals(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        public IDealSummaryCollection ListNewDeals(string token)
        {
            return HandleError(
                () => _wsClient.ListNewDeals(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        public IDealSummaryCollection ListSelectedDeals(string token)
        {
            return HandleError(
                () => _wsClient.ListSelectedDeals(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        public IDealSummaryCollection ListTestDeals(string token)
        {
            return HandleError(
                () => _wsClient.ListTestDeals(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        public IDealSummaryCollection ListUpdatedDeals(string token)
        {
            return HandleError(
                () => _wsClient.ListUpdatedDeals(token),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }

        public bool MarkDealAsDeleted(string token, int dealId, bool deleted)
        {
            return HandleError(
                () => _wsClient.MarkDealAsDeleted(token, dealId, true, deleted, true),
                r => r.Data);
        }

        public bool MarkDealAsIntegrated(string token, int dealId, bool value)
        {
            return HandleError(
                () => _wsClient.MarkDealAsIntegrated(token, dealId, true, value, true),
                r => r.Data);
        }

        public bool MarkDealAsSelected(string token, int dealId, bool selected)
        {
            return HandleError(
                () => _wsClient.MarkDealAsSelected(token, dealId, true, selected, true),
                r => r.Data);
        }

        /// <summary>
        /// The single deal id is wrapped in a one-element array because the remote method marks
        /// deals in batches.
        /// </summary>
        public bool MarkUpdatedDealAsRead(string token, int dealId, bool read)
        {
            return HandleError(
                () => _wsClient.MarkUpdatedDealsAsRead(token, new[] { dealId }, read, true),
                r => r.Data);
        }

        /// <summary>
        /// Unlike TestConnection, the response and its error code are ignored: this returns true
        /// unless the remote call itself throws.
        /// </summary>
        public bool Ping()
        {
            _wsClient.Ping();
            return true;
        }

        /// <summary>
        /// Maps onto the service's user-alert call; formatText is passed through unchanged.
        /// </summary>
        public IZalvatroAlert RetrieveZalvatroAlert(string token, bool formatText)
        {
            return HandleError(
                () => _wsClient.RetrieveUserAlert(token, formatText, true),
                r => InternalEntityConverter.ToZalvatroAlert(r.Data));
        }

        public IZalvatroMessageCollection RetrieveZalvatroMessages(string token)
        {
            return HandleError(
                () => _wsClient.RetrieveUserMessages(token),
                r => InternalEntityConverter.ToZalvatroMessageCollection(r.Data));
        }

        public IDealSummaryCollection SearchDealsById(string token, int id)
        {
            return HandleError(
                () => _wsClient.SearchDealsById(token, id, true),
                r => InternalEntityConverter.ToDealSummaryCollection(r.Data));
        }
        
        /// <summary>
        /// Uses the service's direct variant, with the password encrypted the same way as in
        /// CheckFullAccountCredentials.
        /// </summary>
        public bool SetFullAccountCredentials(string licenceKey, string domain, string userId, string pwd)
        {
            return HandleError(
                () => _wsClient.SetFullAccountCredentialsDirect(licenceKey, domain, userId, GetEncryptedPassword(pwd)),
                r => r.Data);
        }

        /// <summary>
        /// The validation password goes through the same lowercasing, hashing and encryption as the
        /// login password.
        /// </summary>
        public bool ValidateDealProcess(string token, string processId, string password)
        {
            return HandleError(
                () => _wsClient.ValidateDealProcess(token, processId, GetEncryptedPassword(password)),
                r => r.Data);
        }

        /// <summary>
        /// Raised once at the end of each DownloadDIE call, on the calling thread.
        /// </summary>
        public event DIECompletedProxyEventHandler DownloadDIECompleted;

        /// <summary>
        /// Raised after each chunk written by TransferFile. A handler sets Cancel on the event
        /// arguments to stop the transfer.
        /// </summary>
        public event DIEProgressProxyEventHandler DownloadDIEProgress;

        public bool IsLicenceValid(string licenceKey)
        {
            return HandleError(
                () => _wsClient.IsLicenceValid(licenceKey),
                r => r.Data);
        }

        #endregion
    }
}
