using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Api.Detection.Domain;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("F3DF06CF-CF94-4c71-AA92-7C8BF8748E1F")]
    public class DetectionEngineUi : IDetectionUI
    {
        private readonly IDetectionConfig _config;
        private readonly ExecContext _execContext;

        public DetectionEngineUi(IDetectionConfig config, ExecContext execContext)
        {
            _config = config;
            _execContext = execContext;
        }

        /// <summary>
        ///   permet d'afficher le dialogue pour la saisie des affaires à intégrer
        /// </summary>
        /// <returns> une collection d'affaires </returns>
        public IDealCollection ShowDealImporter(bool isMultipleImport)
        {

            // The dialog implementation comes from the resolver, so this class does not depend on
            // a concrete UI.
            IDealToProcessDialog dealToProcessDialog = Resolver.Resolve<IDealToProcessDialog>();
            dealToProcessDialog.Initialize(_config, isMultipleImport);
            dealToProcessDialog.Display();
            return dealToProcessDialog.DealsToIntegrate;
        }

        /// <summary>
        ///   permet d'afficher la liste de toutes les affaires nouvelles et mises a jour
        /// </summary>
        public void ShowNewAndUpdatedDeals()
        {
            IEventPopUpDialog dlg = Resolver.Resolve<IEventPopUpDialog>();

            // Zero and Unknown initialize the dialog without a specific deal or update type.
            dlg.Initialize(0, EnumUpdateType.Unknown);
            // A separate engine is built here, which reads the configuration and connects to the
            // service again.
            DetectionEngine detection = new DetectionEngine(_execContext);

            // The variable names are swapped: updated holds the new-deal result and newDeals holds
            // the updated-deal result. Each is shown with its matching flag below.
            ISearchResult updated = detection.SearchNewDeals();
            ISearchResult newDeals = detection.SearchUpdatedDeals();

            dlg.ShowAlert(updated.Count, updated.Url, true, false);
            dlg.ShowAlert(newDeals.Count, newDeals.Url, false, false);
        }

        /// <summary>
        ///   permet d'afficher à l'utilisateur le dialogue de configuration du proxy
        /// </summary>
        public void ShowProxySettings()
        {
            var dlgProxyConfig = Resolver.Resolve<IProxyConfigurationDialog>();
            dlgProxyConfig.Initialize(_config.UserConfig.ProxySettings);
            dlgProxyConfig.Display();
        }

        /// <summary>
        ///   permet d'afficher à l'utilisateur le dialogue de paramétrage
        /// </summary>
        public void ShowUserSettings()
        {
            IDetectionUserPreferencesDialog dlg = Resolver.Resolve<IDetectionUserPreferencesDialog>();
            dlg.Initialize(_config.UserConfig);
            dlg.Display();
        }
    }
}
