/*
 * Indexed, enumerable list of lots. The non-generic IEnumerable is what COM sees, so late-bound
 * clients can use For Each, and items are read by integer index.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="ILotCollection"/>.
    /// </summary>
    [Guid("b6d39d68-0c8b-4856-8067-7aa77dcec95c")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILotCollection : IEnumerable<ILot>, System.Collections.IEnumerable
    {
        [DispId(1)] ILot this[int index] { get; }
    }
}
