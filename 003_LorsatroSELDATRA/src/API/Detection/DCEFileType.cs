using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Format des fichiers dans l'archive téléchargée.
    /// </summary>
    [Guid("2a4b7f3f-2996-4903-86a1-cc39dcc79753"), ComVisible(true)]
    [Flags]
    public enum DCEFileType
    {
        /// <summary>
        /// Données d'entrée.
        /// </summary>
        [DispId(1)]
        Avis = 0x01,

        /// <summary>
        /// Données de sortie.
        /// </summary>
        [DispId(2)]
        DET = 0x02,

        /// <summary>
        /// Données de sortie.
        /// </summary>
        [DispId(3)]
        BPU = 0x04,

        /// <summary>
        /// Données de sortie.
        /// </summary>
        [DispId(4)]
        RC = 0x08,

        /// <summary>
        /// Données de sortie.
        /// </summary>
        [DispId(5)]
        CC = 0x10,

        /// <summary>
        /// Données d'entrée.
        /// </summary>
        [DispId(6)]
        AvisRectificatif = 0x20
    }
}
