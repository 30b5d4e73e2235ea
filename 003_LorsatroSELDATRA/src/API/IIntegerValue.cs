/*
 * Exposes an integer through IValue, redeclaring Value with dispatch ID 1 for late-bound access.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("E476DB4D-4071-4413-AAF2-8E2E7576D677")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IIntegerValue : IValue<int>
    {
        [DispId(1)]
        new int Value { get; }
    }
}
