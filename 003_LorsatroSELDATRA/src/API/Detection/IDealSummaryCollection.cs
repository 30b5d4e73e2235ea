using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente une collection d'objets <see cref="IDealSummary"/>.
    /// </summary>
    [ComVisible(true)]
    [Guid("754e11e6-a29d-44b8-9a8a-a8c669f30289")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDealSummaryCollection : IEnumerable<IDealSummary>
    {
        /// <summary>
        /// Obtient le nombre d'éléments contenus dans la collection.FullFlag jusqu'à FlagDepartement inclus
        /// </summary>
        /// <remarks>Utiliser pour boucler sur les éléments de la collection.</remarks>
        [DispId(1)]
        int FullCount { get; }

        /// <summary>
        /// Obtient l'élément <see cref ="IDealSummary"/> situé à l'index spécifié.
        /// </summary>
        [DispId(2)]
        [DescriptionAttribute("Obtient l'élément IDealSummary situé à l'index spécifié.")]
        IDealSummary this[int index] { get; }

        /// <summary>
        /// Obtient le nombre d'éléments contenus dans la collection
        /// </summary>
        [DispId(3)]
        [DescriptionAttribute("Obtient le nombre d'éléments contenus dans la collection")]
        int Count { get; }
    }
}
