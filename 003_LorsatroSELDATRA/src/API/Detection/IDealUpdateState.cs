using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Décrit l'état des mise à jour des données d'un deal
    /// </summary>
    [ComVisible(true)]
    [Guid("a2a121b0-2527-46c1-870d-3b2298d58753")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDealUpdateState
    {
        /// <summary>
        /// Renvoit une valeur indiquant si le deal contient des données modifiées
        /// </summary>
        [DispId(1)]
        [DescriptionAttribute("Indique si le deal contient des données modifiées.")]
        bool HasUpdatedData { get; }

        /// <summary>
        /// Renvoit une valeur enum concernant les données modifiées
        /// </summary>
        [DispId(2)]
        DealUpdatedData UpdatedData { get; }

        /// <summary>
        /// Renvoie une valeur indiquant si la donnée spécifiée a été modifiée
        /// </summary>
        /// <returns>True si la donnée a été modifiée, false sinon</returns>
        [DispId(128)]
        bool IsDataUpdated(DealUpdatedData data);
    }
}
