using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Énumère les valeurs possibles de l'instruction de temporisation de l'alerte.
    /// </summary>
    /// <remarks>
    /// Ne pas changer les valeurs de l'énumération car elles sont sauvegardées dans la config.
    /// </remarks>
    [Guid("9eb68a87-310f-46e6-bb4f-af4c6a0fc40f"), ComVisible(true)]
    public enum AlertFrequency
    {
        /// <summary>
        /// Toutes les 30 minutes.
        /// </summary>
        [DispId(1), Description("Toutes les 30 minutes")]
        Min30 = 30,

        /// <summary>
        /// Toutes les heures.
        /// </summary>
        [DispId(2), Description("Toutes les heures")]
        Min60 = 60,

        /// <summary>
        /// Toutes les 2 heures.
        /// </summary>
        [DispId(3), Description("Toutes les 2 heures")]
        Min120 = 120,

        /// <summary>
        /// Toutes les 4 heures.
        /// </summary>
        [DispId(4), Description("Toutes les 4 heures")]
        Min240 = 240,

        /// <summary>
        /// 1 fois par jour.
        /// </summary>
        [DispId(5), Description("Une fois par jour")]
        Min1440 = 1440
    }
}
