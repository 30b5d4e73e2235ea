/*
 * Describes one lot of a contract by its reference and its subject, both read-only strings.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("a555300f-eeab-4dd9-a8e3-69a24e9bd783")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILot
    {
        [DispId(1)]
        string Reference { get; }

        [DispId(2)]
        string Subject { get; }
    }
}
