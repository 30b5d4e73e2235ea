/*
 * Describes a notice attached to a contract: its origin and that origin's reference, plus a code
 * and a designation.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("aab12904-3549-494b-a30a-c6f5ca47f9ac")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INotice
    {
        [DispId(1)]
        string Origin { get; }

        [DispId(2)]
        string OriginReference { get; }

        [DispId(3)]
        string Code { get; }

        [DispId(4)]
        string Designation { get; }
    }
}
