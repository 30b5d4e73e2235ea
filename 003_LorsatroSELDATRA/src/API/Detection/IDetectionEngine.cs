using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Lorsatro.SELDATRA.API.Detection.UI;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente le moteur de détection des consultations de livraison de Zalvatro
    /// </summary>
    [Guid("1e9d57e3-67c8-4a57-8f93-bc05a761cba9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionEngine
    {
        /// <summary>
        /// Obtient une interface pouvant être utilisée afin de modifier la configuration de l'application cliente
        /// </summary>
        [DispId(1)]
        IDetectionAppConfig GlobalSettings { get; }

        /// <summary>
        /// Obtient une interface pouvant être utilisée afin de modifier les préférences de l'utilisateur
        /// </summary>
        [DispId(2)]
        IDetectionUserConfig UserSettings { get; }

        /// <summary>
        /// Obtient une interface pouvant être utilisée afin de gérer les alertes
        /// </summary>
        [DispId(3)]
        IDetectionAlerts Alerts { get; }

        /// <summary>
        /// Obtient une interface pouvant être utilisée afin d'interagir avec l'interface utilisateur
        /// </summary>
        [DispId(4)]
        IDetectionUI UI { get; }

        /// <summary>
        /// Obtient une interface pouvant être utilisée afin d'interagir avec le site ZALVATRO
        /// </summary>
        [DispId(5)]
        IZalvatroWebSite WebSite { get; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les messages d'alerte doivent s'afficher de manière intrusive dès qu'un événement est produit par Zalvatro (défaut true)
        /// </summary>
        /// <remarks>Peut être impératif dans le cadre d'un service</remarks>
        [DispId(6)]
        bool DisplayAlerts { get; set; }

        /// <summary>
        /// Permet de formater les messages renvoyés par le site Zalvatro
        /// </summary>
        [DispId(7)]
        INotificationService Notifications { get; }

        /// <summary>
        /// Permet d'accéder au service des deals
        /// </summary>
        [DispId(8)]
        IDealService Deals { get; }

        /// <summary>
        /// Permet de récupérer l'instance du provider pour la récupération des événements
        /// </summary>
        [DispId(9)]
        DetectionEventProvider Events { get; }

        /// <summary>
        /// Permet de récupérer la configuration du compte entreprise ou personnel
        /// </summary>
        [DispId(10)]
        IAccount Account { get; }

        /// <summary>
        /// Vérifie la disponibilité du service fournissant les données
        /// </summary>
        [DispId(128)]
        bool TestConnection();

        /// <summary>
        /// Recherche de nouveaux deals de consultation de type livraison
        /// </summary>
        /// <remarks>Utiliser la méthode IDetectionEngine.Deals.CountNewDeals() à la place de SearchNewDeals</remarks>
        [DispId(129)]
        [DescriptionAttribute("Utiliser la méthode Deals.CountNewDeals()")]
        [Obsolete("Utiliser la méthode Deals.CountNewDeals()")]
        ISearchResult SearchNewDeals();

        /// <summary>
        /// Recherche de deals de consultation de type livraison qui ont été mis à jour
        /// </summary>
        /// <remarks>Utiliser la méthode IDetectionEngine.Deals.CountUpdatedDeals() à la place de SearchUpdatedDeals</remarks>
        [DispId(130)]
        [DescriptionAttribute("Utiliser la méthode Deals.CountUpdatedDeals()")]
        [Obsolete("Utiliser la méthode Deals.CountUpdatedDeals()")]
        ISearchResult SearchUpdatedDeals();

        /// <summary>
        /// Obtenir la liste des dealsums déjà téléchargés mais qui nécessitent que les DCE soient téléchargés ou mis à jour
        /// </summary>
        [DispId(131)]
        [DescriptionAttribute("Utiliser la méthode Deals.ListSelectedDeals()")]
        [Obsolete("Utiliser la méthode Deals.ListSelectedDeals()")]
        IDealSummaryCollection ListDealsToLoad();

        /// <summary>
        /// Obtenir les messages de notifications issus de Zalvatro
        /// </summary>
        [DispId(132)]
        [DescriptionAttribute("Utiliser la méthode Notifications.RetrieveMessages()")]
        [Obsolete("Utiliser la méthode Notifications.RetrieveMessages()")]
        IZalvatroMessageCollection ListZalvatroMessages();

        /// <summary>
        /// Obtenir les détails d'un deal en récupérant les informations synchrones Zalvatro.
        /// </summary>
        [DispId(133)]
        IDeal LoadDeal(int dealId);

        /// <summary>
        /// Marquer un deal en tant qu'intégré ou non dans la bonne base de données
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <param name="value">Valeur de l'attribut integrated à associé à ce deal</param>
        [DispId(134)]
        [DescriptionAttribute("Utiliser la méthode Deals.MarkDealAsIntegrated()")]
        [Obsolete("Utiliser la méthode Deals.MarkDealAsIntegrated()")]
        bool SetIntegrationStatus(int dealId, bool value);

        /// <summary>
        /// Marque un deal comme étant sélectionné pour être téléchargé.
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <returns>True si deal marqué, false sinon.</returns>
        [DispId(135)]
        bool DeleteAlertOnDeal(int dealId);

        /// <summary>
        /// Obtenir la liste des id de deals ayant étés intégrés localement puis modifiés au niveau Zalvatro
        /// </summary>
        /// <returns>la liste des id de deals</returns>
        [DispId(136)]
        [Obsolete("Cette méthode renvoie toujours un tableau vide")]
        int[] GetIntegratedDealModifiedId();

        /// <summary>
        /// Récupérer la dernière erreur levée par une méthode de l'API
        /// </summary>
        [DispId(137)]
        IError GetLastError();
    }
}
