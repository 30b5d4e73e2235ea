using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Représente un objet dérivé de IValue pour le type ComWorkItemType.
    /// </summary>
    [Guid("45821b51-333d-4e04-a1cd-131b3739a2ca")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IWorkItemTypeValue : IValue<ComWorkItemType>
    {
        /// <summary>
        /// Type String dynamique compatible avec tous les types.
        /// </summary>
        [DispId(1)]
        new ComWorkItemType Value { get; }
    }
}
