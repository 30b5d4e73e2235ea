using System;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;


namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente le service des deals de Zalvatro
    /// </summary>
    [Guid("1a83ece4-146f-4927-bead-5273c9971caa")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDealService
    {
        /// <summary>
        /// Obtient le nombre de consultations nouvelles, c'est à dire celles qui n'ont jamais été récupérées.
        /// </summary>
        /// <returns>Le nombre de deals nouveaux</returns>
        [DispId(128)]
        int CountNewDeals();

        /// <summary>
        /// Obtient le nombre de consultations sélectionnées.
        /// </summary>
        /// <returns>Le nombre de deals sélectionnées</returns>
        [DispId(129)]
        int CountSelectedDeals();

        /// <summary>
        /// Obtient le nombre de consultations mises à jour.
        /// </summary>
        /// <returns>Le nombre de deals mis à jour</returns>
        [DispId(130)]
        int CountUpdatedDeals();

        /// <summary>
        /// Retourne le nombre de deals qui ont des documents d'information (DIE).
        /// </summary>
        /// <returns>Le nombre de deals qui ont des DIE</returns>
        [DispId(131)]
        int CountDealsWithAvailableDIE();

        /// <summary>
        /// Liste les deals nouveaux, c'est à dire ceux qui n'ont jamais été mis à jour
        /// </summary>
        /// <returns>La liste des deals obtenus</returns>
        [DispId(132)]
        IDealSummaryCollection ListNewDeals();

        /// <summary>
        /// Retourne l'ensemble des deals selectionnes
        /// </summary>
        /// <returns>La liste des deals obtenus</returns>
        [DispId(133)]
        IDealSummaryCollection ListSelectedDeals();

        /// <summary>
        /// Retourne les dealsums modifiés
        /// </summary>
        /// <returns>La liste des deals obtenus, null sinon</returns>
        [DispId(134)]
        IDealSummaryCollection ListUpdatedDeals();

        /// <summary>
        /// Retourne les deals ayant un DIE disponible
        /// </summary>
        /// <returns>La liste des deals obtenus, null sinon</returns>
        [DispId(135)]
        IDealSummaryCollection ListDealsWithAvailableDIE();

        /// <summary>
        /// Récupère un deal par son identifiant
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <returns>Deal récupéré</returns>
        [DispId(136)]
        IDeal GetDeal(int dealId);

        /// <summary>
        /// Marque un deal comme étant sélectionné
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <param name="selected">True pour sélectionner, false pour désélectionner</param>
        [DispId(137)]
        bool MarkDealAsSelected(int dealId, bool selected);

        /// <summary>
        /// Indique si un DIE est disponible pour ce deal
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        [DispId(138)]
        bool IsDIEAvailable(int dealId);

        /// <summary>
        /// Créer un téléchargeur de DIE pour le deal spécifié
        /// </summary>
        /// <param name="dealId">Identifiant du deal dont on souhaite télécharger le DIE</param>
        /// <returns>Téléchargeur du DIE</returns>
        [DispId(139)]
        IDIEDownloader DownloadDIE(int dealId);

        /// <summary>
        /// Marque un deal comme intégré dans le parapheur
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <param name="integrated">True pour sélectionner, false pour désélectionner</param>
        [DispId(140)]
        bool MarkDealAsIntegrated(int dealId, bool integrated);

        /// <summary>
        /// Récupère la collection des fichiers DCE pour le deal spécifié
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <returns>Collection des fichiers DCE</returns>
        [ComVisible(false)]
        Lorsatro.SELDATRA.Internal.IDCEFilesContainer GetDCEFilesContainer(int dealId);

        /// <summary>
        /// Obtient le dealsum spécifié
        /// </summary>
        /// <param name="dealId">Id du deal dont on veut obtenir le dealsum</param>
        /// <returns>Le resume du deal, null si non trouve</returns>
        [DispId(141)]
        IDealSummary GetDealSummary(int dealId);

        /// <summary>
        /// Marque un deal comme supprimé
        /// </summary>
        /// <param name="dealId">Identifiant du deal</param>
        /// <param name="deleted">True pour supprimer, false pour annuler la suppression</param>
        [DispId(142)]
        bool MarkDealAsDeleted(int dealId, bool deleted);

        /// <summary>
        /// Liste les deals supprimés
        /// </summary>
        [DispId(143)]
        IDealSummaryCollection ListDeletedDeals();
    }
}
