/*
 * Lets callers index or enumerate a contract's lots. It does not derive from ICollection, so it
 * offers no Count.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("b6d39d68-0c8b-4856-8067-7aa77dcec95c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILotCollection : IEnumerable<ILot>
    {
        [DispId(1)]
        ILot this[int index] { get; }
    }
}
