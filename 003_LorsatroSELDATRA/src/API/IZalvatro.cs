using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Interface d'accès aux différents services de l'SELDATRA.
    /// </summary>
    [Guid("a6935d58-5651-439d-8de7-5dc5441136ce"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IZalvatro
    {

        /// <summary>
        /// Décrit le processus de traitement des données d'archive.
        /// </summary>
        [DispId(1)]
        IProcessingEngine Processing { get; }

        /// <summary>
        /// Décrit le processus de détection des données.
        /// </summary>
        [DispId(2)]
        IDetectionEngine Detection { get; }

        /// <summary>
        /// Décrit la version d'SELDATRA.
        /// </summary>
        [DispId(3)]
        IVersion Version { get; }

        /// <summary>
        /// Décrit le mode d'exécution d'SELDATRA.
        /// </summary>
        [DispId(4)]
        ExecutionMode Mode { get; }

        /// <summary>
        /// Déverouille les fonctionnalités de commandes du logiciel.
        /// </summary>
        /// <param name="editorName">Nom fournit par Lorsatro.</param>
        /// <param name="softwareName">Nom fournit par Lorsatro.</param>
        /// <param name="licenseKey">Clé de déverouillage fournit par Lorsatro.</param>
        /// <returns>True, le logiciel est déverouillé, False sinon.</returns>
        [DispId(128)]
        bool Unlock(string editorName, string softwareName, string licenseKey);

        /// <summary>
        /// Affiche les informations à propos d'SELDATRA.
        /// </summary>
        [DispId(129)]
        void ShowAbout();
    }
}
