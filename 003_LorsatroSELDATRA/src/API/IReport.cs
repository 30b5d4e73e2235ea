using System;
using System.IO;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Reporting;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Compte rendu d'activité.
    /// </summary>
    [Guid("339a4fae-b4ba-47bb-9086-c41f8c1753fe"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IReport
    {
        /// <summary>
        /// Titre du compte rendu.
        /// </summary>
        [DispId(1)]
        string Title { get; }

        /// <summary>
        /// Liste des informations consignées durant l'exécution.
        /// </summary>
        [DispId(2)]
        IReportMessageCollection Infos { get; }

        /// <summary>
        /// Liste des avertissements consignés durant l'exécution.
        /// </summary>
        [DispId(3)]
        IReportMessageCollection Warnings { get; }

        /// <summary>
        /// Liste des erreurs consignées durant l'exécution.
        /// </summary>
        [DispId(4)]
        IReportMessageCollection Errors { get; }

        /// <summary>
        /// Retourne le contenu du rapport au format HTML.
        /// </summary>
        [DispId(128)]
        string ToHtmlString();

        /// <summary>
        /// Ecrit le contenu du rapport dans le flux spécifié.
        /// </summary>
        /// <param name="output">Le flux de sortie.</param>
        [DispId(129)]
        void ToHtmlStream(Stream output);
    }

    /// <summary>
    /// Internal, so it stays out of the COM surface, unlike IReport.
    /// </summary>
    internal interface IReportBuilder
    {
        /// <summary>
        /// Single way to add an entry; every entry carries a severity along with its text and
        /// grouping key.
        /// </summary>
        void Add(string format, ReportSeverity reportSeverity, string summaryText, string groupBy);
    }
}
