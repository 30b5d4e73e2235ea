using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Api.Detection
{
	/// <summary>
	/// Gère les opérations de la détection des DCE.
	/// </summary>
    [Guid("1e9d57e3-67c8-4a57-8f93-bc05a761cba9")]
	[ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionEngine
    {
		/// <summary>
		/// Obtient les informations sur les paramètres généraux de l'application.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
		IDetectionAppConfig GlobalSettings { get; }

		/// <summary>
		/// Obtient les informations sur les paramètres spécifiques de l'utilisateur.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
		IDetectionUserConfig UserSettings { get; }

		/// <summary>
		/// Obtient les alertes des DCE.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 2)]
        object Alerts { get; }

		/// <summary>
		/// Accède à l'interface utilisateur de la DCE (dialog boxes)
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 3)]
        IDetectionUI UI { get; }

		/// <summary>
		/// Manage Zalvatro Web site settings
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 4)]
        IZalvatroWebSite WebSite { get; }

		/// <summary>
		/// Indique si les alertes sur les DCE doivent être affichées ou non.
		/// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 5)]
        bool DisplayAlerts { get; set; }

		/// <summary>
		/// Teste la connectivité Zalvatro.
		/// </summary>
        [DispId(InteropId.DISPID_METHOD)]
        bool TestConnection();

		/// <summary>
		/// Effectue une recherche en ligne et renvoie la liste des nouvelles dce
		/// </summary>
		/// <returns>An ISearchResult instance.</returns>
        [DispId(InteropId.DISPID_METHOD + 1)]
        ISearchResult SearchNewDeals();

		/// <summary>
		/// Effectue une recherche en ligne et renvoie la liste des mises à jour
		/// </summary>
		/// <returns>An ISearchResult instance.</returns>
        [DispId(InteropId.DISPID_METHOD + 2)]
        ISearchResult SearchUpdatedDeals();

		/// <summary>
		/// Renvoi la liste des DCE stockées lors de la dernière recherche
		/// </summary>
		/// <returns>Une collection d'instances d'IDealSummary.</returns>
        [DispId(InteropId.DISPID_METHOD + 3)]
		IDealSummaryCollection ListDealsToLoad();

		/// <summary>
		/// Renvoi la liste des messages Zalvatro stockés lors de la dernière recherche
		/// </summary>
		/// <returns>Une collection d'instances d'IZalvatroMessage.</returns>
        [DispId(InteropId.DISPID_METHOD + 4)]
		IZalvatroMessageCollection ListZalvatroMessages();

		/// <summary>
		/// Importe une DCE suivie par la détection automatique des alertes.
		/// </summary>
		/// <param name="dealId">Sur quelle DCE réaliser l'opération</param>
		/// <returns>L'instance d'IDeal représentant la DCE importée.</returns>
        [DispId(InteropId.DISPID_METHOD + 5)]
		IDeal LoadDeal(int dealId);

		/// <summary>
		/// Définie l'état d'une DCE comme intégrée
		/// </summary>
		/// <param name="dealId">Sur quelle DCE réaliser l'opération.</param>
		/// <param name="value">L'état d'intégration attendu.</param>
		/// <returns>True en cas de succès.</returns>
        [DispId(InteropId.DISPID_METHOD + 6)]
        bool SetIntegrationStatus(int dealId, bool value);

		/// <summary>
		/// Supprime une alerte sur une DCE.
		/// </summary>
		/// <param name="dealId">Sur quelle DCE réaliser l'opération.</param>
		/// <returns>True en cas de succès.</returns>
        [DispId(InteropId.DISPID_METHOD + 7)]
        bool DeleteAlertOnDeal(int dealId);

		/// <summary>
		/// Renvoie les identifiants Zalvatro des DCE intégrées et modifiées.
		/// </summary>
		/// <returns>Un tableau d'identifiants</returns>
        [DispId(InteropId.DISPID_METHOD + 8)]
        int[] GetIntegratedDealModifiedId();

		/// <summary>
		/// Renvoi la dernière erreur survenue sur le moteur DCE.
		/// </summary>
		/// <returns>L'instance de IError avec les informations sur l'erreur.</returns>
        [DispId(InteropId.DISPID_METHOD + 9)]
		IError GetLastError();

    }
}
