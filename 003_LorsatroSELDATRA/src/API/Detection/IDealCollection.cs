using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente une collection d'objets IDeal.
    /// </summary>
    [ComVisible(true)]
    [Guid("2d034f70-09ec-4170-a442-1517f567fe66")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDealCollection : ICollection<IDeal>
    {
        /// <summary>
        /// Récupère le nombre d'élément de la collection
        /// </summary>
        [DispId(1)]
        [DescriptionAttribute("Récupère le nombre d'élément de la collection")]
        int FullCount { get; }

        /// <summary>
        /// Récupère le IDeal à l'index spécifié.
        /// </summary>
        [DispId(2)]
        [DescriptionAttribute("Récupère le IDeal à l'index spécifié.")]
        IDeal this[int index] { get; }
    }
}
