/*
 * Pairs a message category with its text. Neither property sets a DispId, so their dispatch IDs
 * are not fixed here.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("84cef100-7b36-4a22-a833-0e568aee7fa0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMessage
    {
        ComMessageCategory Category { get; }

        string Text { get; }
    }
}
