/*
 * Wraps a group item as a value, redeclaring Value with dispatch ID 1 so IDispatch callers can
 * read it.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("56f79e31-d5cf-4ef3-a47b-2962228db16d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IGroupItemValue : IValue<IGroupItem>
    {
        [DispId(1)]
        new IGroupItem Value { get; }
    }
}
