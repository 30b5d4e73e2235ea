/*
 * Gives indexed access to report messages, with Count at dispatch ID 1 and the indexer at dispatch
 * ID 2.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("b34023fc-d78f-4c2e-8d0c-b6b8e8d6181b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReportMessageCollection
    {
        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        IReportMessage this[int index] { get; }
    }
}
