using System;
using System.ComponentModel;
using System.Collections.Generic;
using Lorsatro.SELDATRA.API.Detection;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente une collection de fichiers DCE
    /// </summary>
    [ComVisible(true)]
    [Guid("3b3f3331-0727-4484-a446-cf79d901c836")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDCEFileCollection : IEnumerable<IDCEFile>
    {
        /// <summary>
        /// Récupère le nombre d'élément de la collection
        /// </summary>
        [DescriptionAttribute("Utiliser la propriété Count")]
        [Obsolete("Utiliser la propriété Count")]
        [DispId(1)]
        int FullCount { get; }

        /// <summary>
        /// Récupère le IDCEFile à l'index spécifié.
        /// </summary>
        [DescriptionAttribute("Récupère le IDCEFile à l'index spécifié.")]
        [DispId(2)]
        IDCEFile this[int index] { get; }

        /// <summary>
        /// Récupère le nombre d'élément de la collection
        /// </summary>
        [DescriptionAttribute("Récupère le nombre d'élément de la collection")]
        [DispId(3)]
        int Count { get; }
    }
}
