using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API
{
    /// <summary>
    /// Collection d'éléments de type 'String'.
    /// </summary>
    [Guid("50f9dd60-62b6-40e4-96eb-fefab7a9bc9f"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStringCollection : IEnumerable<string>
    {
        /// <summary>
        /// Retourne le nombre de messages de la collection.
        /// </summary>
        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// Retourne le message d'index donné de la collection.
        /// </summary>
        /// <param name="index">Index de l'élément.</param>
        [DispId(2)]
        string this[int index] { get; }
    }
}
