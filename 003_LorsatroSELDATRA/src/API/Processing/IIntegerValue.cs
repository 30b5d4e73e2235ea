/*
 * Integer value for COM. Since the generic base cannot be exported, Value is declared
 * non-generically at DispId 1.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IIntegerValue"/>.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("E476DB4D-4071-4413-AAF2-8E2E7576D677")]
    public interface IIntegerValue : IValue<int>
    {
        [DispId(1)]
        int Value { get; }
    }
}
