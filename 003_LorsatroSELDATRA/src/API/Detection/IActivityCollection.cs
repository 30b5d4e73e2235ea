using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente une collection d'objets <see cref="IActivity"/>.
    /// </summary>
    [Guid("e69c079d-c5ce-485c-b57c-63751b8c5fb6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IActivityCollection : IEnumerable<IActivity>
    {
        /// <summary>
        /// Obtient le nombre d'éléments contenus dans la collection FullFlag jusqu'à FlagDepartement inclus.
        /// </summary>
        /// <remarks>Utilisez le pour boucler sur les éléments de la collection.</remarks>
        [DispId(1)]
        [ObsoleteAttribute("Utiliser la propriété Count")]
        [DescriptionAttribute("Utiliser la propriété Count")]
        int FullCount { get; }

        /// <summary>
        /// Obtient l'élément <see cref ="IActivity"/> situé à l'index spécifié.
        /// </summary>
        [DispId(2)]
        [DescriptionAttribute("Obtient l'élément IActivity situé à l'index spécifié.")]
        IActivity this[int index] { get; }

        /// <summary>
        /// Obtient le nombre d'éléments contenus dans la collection.
        /// </summary>
        [DispId(3)]
        [DescriptionAttribute("Obtient le nombre d'éléments contenus dans la collection.")]
        int Count { get; }

        /// <summary>
        /// Renvoit les noms des objets <see cref="IActivity"/> séparés par le séparateur spécifié ([, ] si null or empty).
        /// </summary>
        [DispId(128)]
        [DescriptionAttribute("Renvoit les noms des objets IActivity séparés par le séparateur spécifié ([, ] si null or empty).")]
        string ToString(string separator);
    }
}
