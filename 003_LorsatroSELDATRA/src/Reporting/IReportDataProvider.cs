using System;

namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    /// param is typed as Object, so implementations must cast it to the type they expect.
    /// </summary>
    public interface IReportDataProvider
    {
        /// <summary>
        /// Retourne les données nécessaires à la production du document.
        /// </summary>
        /// <param name="param">
        /// L'interface d'acquisition des données nécessaire à la génération du rapport.
        /// Généralement le type ICommercialOffer.
        /// </param>
        /// <returns></returns>
        ReportData GetReportData(Object param);
    }
}
