/*
 * Places a marking by its page number and its Top position, both read-only integers.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("fe491689-dc81-4444-88fd-78c1a83e9251")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMarking
    {
        [DispId(1)]
        int PageNumber { get; }

        [DispId(2)]
        int Top { get; }
    }
}
