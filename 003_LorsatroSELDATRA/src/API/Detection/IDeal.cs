using System;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente une affaire de la plateforme Zalvatro
    /// </summary>
    [ComVisible(true)]
    [Guid("af76d763-d1cc-4cbc-ba4f-b888ba09f031")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDeal
    {
        /// <summary>
        /// Identifiant de l'affaire
        /// </summary>
        [DispId(1)]
        [DescriptionAttribute("Identifiant de l'affaire.")]
        int Id { get; }

        /// <summary>
        /// Référence de l'affaire
        /// </summary>
        [DispId(2)]
        [DescriptionAttribute("Référence de l'affaire.")]
        string Reference { get; }

        /// <summary>
        /// Objet de l'affaire
        /// </summary>
        [DispId(3)]
        [DescriptionAttribute("Objet de l'affaire.")]
        string Subject { get; }

        /// <summary>
        /// Collection des activités de l'affaire
        /// </summary>
        [DispId(4)]
        [DescriptionAttribute("Collection des activités de l'affaire.")]
        IActivityCollection Activities { get; }

        /// <summary>
        /// Appel d'offre
        /// </summary>
        [DispId(5)]
        [DescriptionAttribute("Appel d'offre")]
        ITender Tender { get; }

        /// <summary>
        /// Lot
        /// </summary>
        [DispId(6)]
        [DescriptionAttribute("Lot")]
        Lorsatro.SELDATRA.API.Processing.ILot Lot { get; }

        /// <summary>
        /// Maître d'Ouvrage
        /// </summary>
        [DispId(7)]
        [DescriptionAttribute("Maître d'Ouvrage.")]
        Lorsatro.SELDATRA.API.Processing.ICompany Contractor { get; }

        /// <summary>
        /// Maître d'Oeuvre
        /// </summary>
        [DispId(8)]
        [DescriptionAttribute("Maître d'Oeuvre.")]
        Lorsatro.SELDATRA.API.Processing.ICompany Supervisor { get; }

        /// <summary>
        /// Date limite de remise des plis
        /// </summary>
        [DispId(9)]
        [DescriptionAttribute("Date limite de remise des plis.")]
        DateTime DeadLine { get; }

        /// <summary>
        /// Collection des territoires
        /// </summary>
        [DispId(10)]
        [DescriptionAttribute("Collection des territoires.")]
        ITerritoryCollection Territories { get; }

        /// <summary>
        /// Fichier du dossier de consultation des entreprises
        /// </summary>
        [DispId(11)]
        [DescriptionAttribute("Permet de récupérer la liste des fichiers DCE concernés")]
        IDCEFileCollection DCEFiles { get; }

        /// <summary>
        /// Date de publication
        /// </summary>
        [DispId(12)]
        [DescriptionAttribute("Date de publication de l'affaire.")]
        DateTime PublishedOn { get; }

        /// <summary>
        /// Type de marché
        /// </summary>
        [DispId(14)]
        [DescriptionAttribute("Type de marché")]
        IMarketType MarketType { get; }

        /// <summary>
        /// Type de procédure
        /// </summary>
        [DispId(15)]
        [DescriptionAttribute("Type de procédure")]
        IProcedureType ProcedureType { get; }

        /// <summary>
        /// Restreint ?
        /// </summary>
        [DispId(16)]
        [DescriptionAttribute("Restreint ?")]
        RestrictionType IsRestricted { get; }

        /// <summary>
        /// Date de dernière mise à jour
        /// </summary>
        [DispId(17)]
        [DescriptionAttribute("Date de dernière mise à jour")]
        DateTime LastModifiedOn { get; }

        /// <summary>
        /// Privé ?
        /// </summary>
        [DispId(18)]
        [DescriptionAttribute("Privé ?")]
        bool IsPrivate { get; }

        /// <summary>
        /// Avis
        /// </summary>
        [DispId(19)]
        [DescriptionAttribute("Avis")]
        Lorsatro.SELDATRA.API.Processing.INotice Notice { get; }

        /// <summary>
        /// DIE du deal
        /// </summary>
        [DispId(20)]
        [DescriptionAttribute("DIE")]
        IDIE DIE { get; }

        /// <summary>
        /// Lien vers la plateforme de dématérialisation
        /// </summary>
        [DispId(21)]
        [DescriptionAttribute("Lien vers la plateforme de dématérialisation")]
        string OriginUrl { get; }

        /// <summary>
        /// Titre du Deal
        /// </summary>
        [DispId(22)]
        [DescriptionAttribute("Titre du Deal")]
        string Caption { get; }

        /// <summary>
        /// Statut du Deal
        /// </summary>
        [DispId(23)]
        [DescriptionAttribute("Statut du Deal")]
        DealStatus Status { get; }

        /// <summary>
        /// Renvoi une valeur indiquant si un document DCE est disponible pour le type spécifié.
        /// </summary>
        /// <param name="docType">Type du document DCE</param>
        /// <returns>True si le document est disponible, false sinon</returns>
        [DispId(128)]
        [DescriptionAttribute("Indique si le type de document spécifié est disponible")]
        bool IsDocumentAvailable(DCEFileType docType);
    }
}
