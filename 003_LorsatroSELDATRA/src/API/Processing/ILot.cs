/*
 * One contract lot as read-only strings for COM: reference, subject and caption. ILotCollection
 * indexes these, and IContract.Lots returns that collection.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="ILot"/>.
    /// </summary>
    [Guid("a555300f-eeab-4dd9-a8e3-69a24e9bd783")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILot
    {
        [DispId(1)]
        string Reference { get; }

        [DispId(2)]
        string Subject { get; }

        [DispId(3)]
        string Caption { get; }
    }
}
