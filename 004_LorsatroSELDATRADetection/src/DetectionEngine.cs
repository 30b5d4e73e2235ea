#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Alert.Api;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Api.Detection.Domain;
using Lorsatro.SELDATRA.Detection.Configuration;
using Lorsatro.SELDATRA.Detection.Services;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Service.Dal;
using ISvcDeal = Lorsatro.SELDATRA.Api.Detection.Domain.IDeal;
using ISvcDealSummaryCollection = Lorsatro.SELDATRA.Api.Detection.Domain.IDealSummaryCollection;
using ISvcSearchResult = Lorsatro.SELDATRA.Api.Detection.Domain.ISearchResult;
using ISvcZalvatroMessageCollection = Lorsatro.SELDATRA.Api.Detection.Domain.IZalvatroMessageCollection;

#endregion

namespace Lorsatro.SELDATRA.Detection
{
    /// <summary>
    ///   classe facade pour l'accès au moteur de détection
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("8c0c9888-6dc9-419f-915c-cfd7a5d6030e")]
    public class DetectionEngine : IDetectionEngine
    {
        #region Constructors

        /// <summary>
        /// The execution context is kept so that Configure can rebuild the configuration from it
        /// each time the user settings change.
        /// </summary>
        private readonly ExecContext _context;

        private DetectionConfig _config;

        private ErrorManager _errorManager;

        /// <summary>
        ///   permet d'accéder à l'interfaces utilisateur ZALVATRO
        /// </summary>
        private DetectionEngineUi _ui;

        /// <summary>
        ///   permet d'accéder au site ZALVATRO
        /// </summary>
        private IZalvatroWebSite _webSite;

        /// <summary>
        ///   Permet d'accéder aux fonctions de service
        /// </summary>
        private ServiceWrapper _wrapper;

        /// <summary>
        ///   Initialise une nouvelle instance de la classe <see cref="DetectionEngine" />.
        /// </summary>
        public DetectionEngine(ExecContext context)
        {
            _context = context;

            // Configuration runs inside the constructor and never throws; a failure is only
            // recorded, so callers must check GetLastError after construction.
            Configure();
        }

        /// <summary>
        /// Rebuilds the whole engine state: configuration, error manager, alerts and service
        /// connection. It runs at construction and again after every saved user configuration
        /// change.
        /// </summary>
        private void Configure()
        {
            try
            {
                // A new DetectionConfig is created on every call, and the handler is attached to
                // the new UserConfig, so each reconfiguration subscribes only to the current
                // settings object.
                _config = new DetectionConfig(_context);
                _config.UserConfig.OnConfigurationChanged += DetectionEngine_OnConfigurationChanged;

                // The error manager is recreated here, so any error recorded before a
                // reconfiguration is lost.
                _errorManager = new ErrorManager();

                // The alert frequency is read from UserSettings, which depends on _config, so this
                // must follow the configuration step. The enum value is used as a number of
                // minutes.
                Alerts = new DetectionAlerts(_config);
                ((IDetectionAlerts)Alerts).Configure(
                    new TimeSpan(0, (int)UserSettings.AlertFrequency, 0)
                );

                // The displayed setting is forced off at every reconfiguration, whatever the user
                // configuration holds.
                DisplayAlerts = false;

                _wrapper = new ServiceWrapper(_config);
                _webSite = null;
                _wrapper.Connect();


                // The outcome of TestConnection is not returned; on failure it only leaves an
                // error in the error manager.
                TestConnection();
            }
            catch (Exception e)
            {
                // If the configuration step itself fails, _errorManager may still be null here,
                // so it is created before the error is recorded.
                if (_errorManager == null)
                {
                    _errorManager = new ErrorManager();
                }
                _errorManager.SetError(e);
            }
        }

        /// <summary>
        /// Called when the user configuration is saved. Listeners on RefreshAlerts are notified
        /// only after the engine has been reconfigured.
        /// </summary>
        private void DetectionEngine_OnConfigurationChanged()
        {
            Configure();
            if (RefreshAlerts != null)
            {
                RefreshAlerts(this, EventArgs.Empty);
            }
        }

        #endregion


        /// <summary>
        /// Typed as object but always cast to IDetectionAlerts; any other value assigned here makes
        /// DisplayAlerts and Configure throw.
        /// </summary>
        public object Alerts { get; set; }

        #region region IDetectionEngine Members

        /// <summary>
        ///   permet d'accéder aux notifications système
        /// </summary>
        public bool DisplayAlerts
        {
            get { return ((IDetectionAlerts)Alerts).DisplayAlerts; }
            set { ((IDetectionAlerts)Alerts).DisplayAlerts = value; }
        }

        /// <summary>
        ///   permet d'accéder aux paramètres globaux de l'application
        /// </summary>
        public IDetectionAppConfig GlobalSettings
        {
            get { return _config.AppConfig; }
        }

        /// <summary>
        ///   permet d'accéder aux fonctions de l'interface utilisateur ZALVATRO
        /// </summary>
        public IDetectionUI UI
        {
            get
            {
                // Created lazily on first access and then reused for the life of the engine.
                if (_ui == null)
                {
                    _ui = new DetectionEngineUi(_config, _context);
                }

                return _ui;
            }
        }

        /// <summary>
        ///   permet d'accéder aux paramètres utilisateur ZALVATRO
        /// </summary>
        public IDetectionUserConfig UserSettings
        {
            get { return _config.UserConfig; }
        }

        /// <summary>
        ///   permet d'accéder aux principales pages du site ZALVATRO
        /// </summary>
        public IZalvatroWebSite WebSite
        {
            get
            {
                if (_webSite == null)
                {
                    // The link object shares this engine's error manager, so link failures show up
                    // in GetLastError. It is recreated after each reconfiguration so that it uses
                    // the current wrapper.
                    _webSite = new ZalvatroWebSite(_wrapper, _errorManager);
                }

                return _webSite;
            }
        }

        /// <summary>
        ///   demande au service de purger la table des alertes correspondant à l'affaire passée en paramètre
        /// </summary>
        /// <param name="dealId"> Identifiant de l'affaire </param>
        /// <returns> true s'il y a bien eu des éléments purgés, false sinon </returns>
        public bool DeleteAlertOnDeal(int dealId)
        {
            // Every public service call follows the same pattern: on success the last error is
            // cleared, and on failure it is recorded and a neutral value is returned instead of
            // throwing.
            try
            {
                bool retVal = _wrapper.DeleteAlertOnDeal(dealId);
                _errorManager.Clear();
                return retVal;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                return false;
            }
        }

        /// <summary>
        ///   Méthode permettant de récupérer les identifiants des affaires modifiés entre la fois précédente et la date actuelle.
        /// </summary>
        /// <returns> Tableau d'identifiants d'affaires. </returns>
        public int[] GetIntegratedDealModifiedId()
        {
            try
            {
                List<int> idList = _wrapper.GetIntegratedDealModifiedId();
                _errorManager.Clear();
                return idList.ToArray();
            }
            catch (Exception ex)
            {
                _errorManager.SetError(ex);
                // On failure this returns an array holding a single zero, not an empty array, so
                // callers must check GetLastError rather than rely on the array length.
                return new int[1];
            }
        }

        /// <summary>
        ///   Retourne la dernière erreur survenue dans la classe facade du Moteur de détection
        /// </summary>
        public IError GetLastError()
        {
            // Returns null when no error is recorded.
            return _errorManager.GetLastErr();
        }

        /// <summary>
        ///   permet d'obtenir la liste des affaires dont le statut est certification positive et dont le statut d'intégration est non pris en charge
        /// </summary>
        /// <returns> une collection de notifications </returns>
        public IDealSummaryCollection ListDealsToLoad()
        {
            try
            {
                ISvcDealSummaryCollection lst = _wrapper.ListDealsToLoad();
                _errorManager.Clear();
                return lst;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                // On failure an empty collection is returned, so callers never receive null.
                return new Commons.Detection.DealSummaryCollection();
            }
        }

        /// <summary>
        ///   Retourne la collection des Zalvatro messages récents, par ordre décroissant de date
        /// </summary>
        public IZalvatroMessageCollection ListZalvatroMessages()
        {
            try
            {
                ISvcZalvatroMessageCollection lst = _wrapper.ListZalvatroMessages();
                _errorManager.Clear();
                return lst;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                return new Commons.Detection.ZalvatroMessageCollection();
            }
        }

        /// <summary>
        ///   permet d'obtenir les caractéristiques de l'affaire identifiée par dealId
        /// </summary>
        /// <param name="dealId"> identifiant de l'affaire </param>
        /// <returns> un objet helper contenant les caractéristiques de l'affaire </returns>
        public ISvcDeal LoadDeal(int dealId)
        {
            try
            {
                ISvcDeal deal = _wrapper.LoadDeal(dealId);
                _errorManager.Clear();
                return deal;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                // On failure a default Deal is returned, so callers must use GetLastError to tell
                // a failure apart from a real deal.
                return new Commons.Detection.Deal();
            }
        }

        /// <summary>
        /// Searches the service for new deals. On failure it returns an empty SearchResult and
        /// records the error.
        /// </summary>
        public ISvcSearchResult SearchNewDeals()
        {
            try
            {
                ISvcSearchResult searchResult = _wrapper.SearchNewDeals();
                _errorManager.Clear();
                return searchResult;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                return new Commons.Detection.SearchResult();
            }
        }

        /// <summary>
        ///   Lance une recherche qui aura pour action de faire une recherche d'affaires mises à jour lues dans le service
        /// </summary>
        /// <returns> un objet contenant le nombre d'affaires trouvées et l'adresse permettant de les consulter </returns>
        public ISvcSearchResult SearchUpdatedDeals()
        {
            try
            {
                ISvcSearchResult searchResult = _wrapper.SearchUpdatedDeals();
                _errorManager.Clear();
                return searchResult;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                return new Commons.Detection.SearchResult();
            }
        }

        /// <summary>
        ///   permet de demander au service de modifier le statut d'intégration de l'affaire <paramref name="dealId" />
        /// </summary>
        /// <param name="dealId"> identifiant de l'affaire dont le statut est applicable </param>
        /// <param name="value"> true s'il s'agit du statut pris en charge, false s'il s'agit du statut non pris en charge </param>
        /// <returns> true si le statut a été modifié en base, false sinon </returns>
        public bool SetIntegrationStatus(int dealId, bool value)
        {
            try
            {
                bool retCode = _wrapper.MarkDealSetIntegrationStatus(dealId, value);
                _errorManager.Clear();
                return retCode;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                return false;
            }
        }

        /// <summary>
        ///   méthode permetttant de tester la communication avec le service
        /// </summary>
        /// <returns> true si tout fonctionne bien, false sinon </returns>
        public bool TestConnection()
        {
            try
            {
                // Success means only that the call did not throw.
                _wrapper.TestConnection();
                _errorManager.Clear();
                return true;
            }
            catch (Exception e)
            {
                _errorManager.SetError(e);
                return false;
            }
        }

        #endregion

        public event EventHandler RefreshAlerts;
    }
}
