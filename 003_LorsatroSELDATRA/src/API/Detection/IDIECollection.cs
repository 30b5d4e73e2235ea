using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Collection d'objets IDIE
    /// </summary>
    [ComVisible(true)]
    [Guid("b47ea317-25fc-4a31-a018-29bd4f823eee")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDIECollection : ICollection<IDIE>
    {
        /// <summary>
        /// Récupère le nombre d'élément contenu dans la collection
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        new int Count { get; }

        /// <summary>
        /// Récupère l'élément à l'index indiqué
        /// </summary>
        [DispId(2)]
        IDIE this[int index] { get; }
    }
}
