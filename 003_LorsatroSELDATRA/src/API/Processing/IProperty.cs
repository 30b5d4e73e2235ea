using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Represente une propriete entourée de guillements dans le métré éditeur
    /// </summary>
    [Guid("5640cc99-97ab-4551-87a5-ac215cc01f9b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProperty
    {
        /// <summary>
        /// Nom de la propriété
        /// </summary>
        [DispId(1)]
        String Name { get; }

        /// <summary>
        /// Valeur de la propriété
        /// </summary>
        [DispId(2)]
        String Value { get; }
    }
}
