using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Énumère les différents status de disponibilité des DIE.
    /// </summary>
    [Guid("a7865020-c0ed-479a-a968-861862745174"), ComVisible(true)]
    public enum DIEStatus
    {
        /// <summary>
        /// "DIE non produit".
        /// </summary>
        [DispId(1)]
        NotProduced = 0,

        /// <summary>
        /// "DIE en cours de production".
        /// </summary>
        [DispId(2)]
        InProduction = 1,

        /// <summary>
        /// "DIE disponible".
        /// </summary>
        [DispId(3)]
        Available = 2,

        /// <summary>
        /// "DIE indisponible".
        /// </summary>
        [DispId(4)]
        Unavailable = 3,
    }
}
