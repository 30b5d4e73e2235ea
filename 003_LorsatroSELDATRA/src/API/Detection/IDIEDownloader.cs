using System;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente un téléchargeur de DIE
    /// </summary>
    [Guid("459c04a2-cc9b-4f20-81b0-1d549f33d0d9")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDIEDownloader
    {
        /// <summary>
        /// Obtient l'identifiant du Deal dont il faut télécharger le DIE
        /// </summary>
        [DispId(1)]
        int DealId { get; }

        /// <summary>
        /// Permet de récupérer l'instance du provider pour la téléchargement du DIE
        /// </summary>
        [DispId(2)]
        DIEDownloadEventProvider Events { get; }

        /// <summary>
        /// Lance le téléchargement du DIE
        /// </summary>
        /// <returns>True si le téléchargement a démarré, false sinon</returns>
        [DispId(128)]
        bool Start();

        /// <summary>
        /// Annule le téléchargement du DIE
        /// </summary>
        [DispId(129)]
        void Cancel();
    }
}
