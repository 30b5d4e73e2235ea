using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Enumere les types de compte en fonction de leurs abonnements respectifs.
    /// </summary>
    [Guid("c0c668db-1fec-4d8b-b4f5-81da92566db5"), ComVisible(true)]
    public enum AccountType
    {
        /// <summary>
        /// Inexistant.
        /// </summary>
        [DispId(1), Description("Inexistant")]
        Undefined = 0,

        /// <summary>
        /// Suggestif.
        /// </summary>
        [DispId(2), Description("Suggestif")]
        Starter = 1,

        /// <summary>
        /// Découverte.
        /// </summary>
        [DispId(3), Description("Découverte")]
        Trial = 2,

        /// <summary>
        /// Client ZALVATRO.
        /// </summary>
        [DispId(4), Description("Client ZALVATRO")]
        Full = 3,
    }
}
