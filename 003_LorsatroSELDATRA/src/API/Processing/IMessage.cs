/*
 * Single message for COM that pairs a ComMessageCategory with its text; both are read-only.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IMessage"/>.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("84cef100-7b36-4a22-a833-0e568aee7fa0")]
    public interface IMessage
    {
        [DispId(1)]
        ComMessageCategory Category { get; }

        [DispId(2)]
        string Text { get; }
    }
}
