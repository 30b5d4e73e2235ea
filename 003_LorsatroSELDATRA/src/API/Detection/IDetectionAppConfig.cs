using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente la configuration globale de l'application cliente
    /// </summary>
    [ComVisible(true)]
    [Guid("cabeee57-810b-4256-8c99-a7674bee996d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionAppConfig
    {
        /// <summary>
        /// Obtient une valeur indiquant si l'application utilise le Stub dédié au test au lieu d'accéder au service web (défaut false)
        /// </summary>
        [DispId(1)]
        bool UseStub { get; }

        /// <summary>
        /// Obtient l'URL du service web à utiliser
        /// </summary>
        [DispId(2)]
        string ServiceUrl { get; }

        /// <summary>
        /// Obtient une valeur indiquant si l'API doit afficher l'interface utilisateur de l'activation pour les notifications (défaut true)
        /// </summary>
        /// <remarks>Peut être impératif dans le cadre d'un service</remarks>
        [DispId(3)]
        bool AllowAccountActivationUI { get; }

        /// <summary>
        /// Indique si, en mode déconnecté, l'application doit afficher des données de test (défaut false)
        /// </summary>
        /// <remarks>Les données sont propriétés du fichier DetectionDemoData.xml</remarks>
        [DispId(4)]
        bool DisplayTestData { get; }
    }
}
