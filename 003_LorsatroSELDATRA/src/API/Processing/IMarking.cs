/*
 * Read-only position for COM callers, made of an integer page number and an integer Top value.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IMarking"/>.
    /// </summary>
    [Guid("fe491689-dc81-4444-88fd-78c1a83e9251")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMarking
    {
        [DispId(1)]
        int PageNumber { get; }

        [DispId(2)]
        int Top { get; }
    }
}
