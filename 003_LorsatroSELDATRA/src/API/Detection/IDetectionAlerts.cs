using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Contient les directives de configuration des alertes
    /// </summary>
    [Guid("7ba54285-a051-4acf-b748-61172525cdad")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionAlerts
    {
        /// <summary>
        /// Obtient ou définit une valeur indiquant si les messages d'alerte doivent s'afficher de manière intrusive dès qu'un événement est produit par Zalvatro (défaut true)
        /// </summary>
        /// <remarks>Peut être impératif dans le cadre d'un service</remarks>
        [DispId(1)]
        bool DisplayAlerts { get; set; }

        /// <summary>
        /// Définit la fréquence à laquelle l'application doit re-démarrer la vérification du servie Zalvatro
        /// </summary>
        /// <param name="alertFrequency">Fréquence</param>
        [DispId(128)]
        void Configure(TimeSpan alertFrequency);

        /// <summary>
        /// Définit la fréquence à laquelle l'application doit re-démarrer la vérification du servie Zalvatro
        /// </summary>
        /// <param name="alertFrequency">Fréquence(En milisecondes)</param>
        [DispId(129)]
        void Configure(int alertFrequency);
    }
}
