using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Énumère la liste des checks existants dans l'alerte logicielle.
    /// </summary>
    [Guid("278a5abc-31b4-42f1-b586-ac7689b69f9b"), ComVisible(true)]
    public enum AlertType
    {
        /// <summary>
        /// Nouvelles affaires.
        /// </summary>
        [DispId(1)]
        NewDeals = 0,

        /// <summary>
        /// Affaires mises à jour.
        /// </summary>
        [DispId(2)]
        UpdatedDeals = 1,

        /// <summary>
        /// Affaires à traiter.
        /// </summary>
        [DispId(3)]
        DealsToLoad = 2,

        /// <summary>
        /// ¨Messages ZALVATRO.
        /// </summary>
        [DispId(4)]
        ZalvatroMessage = 3,

        /// <summary>
        /// Mise à jour d'Lorsatro SELDATRA.
        /// </summary>
        [DispId(5)]
        UpdateAvailable = 4,

        /// <summary>
        /// Erreurs rencontrées.
        /// </summary>
        [DispId(6)]
        Error = 5
    }
}
