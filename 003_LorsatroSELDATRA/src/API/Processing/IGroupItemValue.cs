/*
 * COM wrapper for a value that holds a group item. Generic IValue<T> cannot be exported to COM, so
 * Value is declared here at DispId 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="GroupItemValue"/>.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("56f79e31-d5cf-4ef3-a47b-2962228db16d")]
    public interface IGroupItemValue : IValue<IGroupItem>
    {
        [DispId(1)]
        IGroupItem Value { get; }
    }
}
