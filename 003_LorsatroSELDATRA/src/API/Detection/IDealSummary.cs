using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente le ensemble des informations receuillies au niveau d'une consultation 
    /// </summary>
    [Guid("398a1177-e48e-4e8a-a9a9-940d17e450b6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDealSummary
    {
        /// <summary>
        /// Identifiant de l'affaire
        /// </summary>
        [DispId(1)]
        [DescriptionAttribute("Identifiant de l'affaire.")]
        int Id { get; }

        /// <summary>
        /// Objet de l'affaire
        /// </summary>
        [DispId(2)]
        [DescriptionAttribute("Objet de l'affaire.")]
        string Subject { get; }

        /// <summary>
        /// Référence de l'affaire
        /// </summary>
        [DispId(3)]
        [DescriptionAttribute("Référence de l'affaire.")]
        string Reference { get; }

        /// <summary>
        /// Titre de l'affaire
        /// </summary>
        [DispId(4)]
        [DescriptionAttribute("Titre de l'affaire.")]
        string Title { get; }

        /// <summary>
        /// Nom du pouvoir adjudicateur
        /// </summary>
        [DispId(5)]
        [DescriptionAttribute("Nom du maître d'oeuvre.")]
        string ContractorName { get; }

        /// <summary>
        /// Date limite de remise des plis
        /// </summary>
        [DispId(6)]
        [DescriptionAttribute("Date limite de remise des plis.")]
        DateTime DeadLine { get; }

        /// <summary>
        /// Lieux d'exécution de l'affaire
        /// </summary>
        [DispId(7)]
        [DescriptionAttribute("Lieux d'exécution de l'affaire.")]
        string Departements { get; }

        /// <summary>
        /// Indique si le lien du DCE sur la plateforme de dématérialisation est disponible
        /// </summary>
        [DispId(8)]
        [DescriptionAttribute("Indique si le lien du DCE sur la plateforme de dématérialisation est disponible.")]
        bool IsDCELinkAvailable { get; }

        /// <summary>
        /// Indique si au moins un document DCE est disponible
        /// </summary>
        [DispId(9)]
        [DescriptionAttribute("Indique si au moins un document DCE est disponible.")]
        bool HasDCEDocuments { get; }

        /// <summary>
        /// Mode de passation de l'affaire
        /// </summary>
        [DispId(10)]
        [DescriptionAttribute("Mode de passation de l'affaire.")]
        string ProcedureType { get; }

        /// <summary>
        /// Titre du Deal
        /// </summary>
        [DispId(11)]
        [DescriptionAttribute("Titre du Deal.")]
        string Caption { get; }

        /// <summary>
        /// Statut du DIE
        /// </summary>
        [DispId(12)]
        [DescriptionAttribute("Statut du DIE.")]
        DIEStatus DIEStatus { get; }

        /// <summary>
        /// Statut du Deal
        /// </summary>
        [DispId(13)]
        [DescriptionAttribute("Statut du Deal.")]
        DealStatus DealStatus { get; }

        /// <summary>
        /// Descriptions des données modifiées du deal
        /// </summary>
        [DispId(14)]
        [DescriptionAttribute("Décrit les données modifiées du deal.")]
        IDealUpdateState UpdateState { get; }

        /// <summary>
        /// Renvoie une valeur indiquant si le document DCE spécifié est disponible
        /// </summary>
        /// <param name="docType">Type de document dont on veut savoir s'il est disponible</param>
        /// <returns>True si le document est disponible, False sinon</returns>
        [DispId(128)]
        [DescriptionAttribute("Indique si le document DCE spécifié est disponible.")]
        bool IsDCEDocumentAvailable(DCEFileType docType);
    }
}
