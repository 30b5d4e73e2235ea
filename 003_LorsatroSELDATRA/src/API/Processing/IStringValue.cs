using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Représente un objet polymorphe pouvant prendre les valeurs possible d’une cellule de l’éditeur DPGF / DQE
    /// </summary>
    [Guid("75c64598-7052-4731-bd20-40a8297d40e4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IStringValue : IValue<String>
    {
        /// <summary>
        /// Type String dynamique compatible avec tous les types.
        /// </summary>
        [DispId(1)]
        new String Value { get; }
    }
}
