/*
 * Comment work item for COM. It carries the common id, price number, designation, parent, level
 * and type members under the same DispIds 1 to 6 as group and price items, but has no child items.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="ICommentItem"/>.
    /// </summary>
    [Guid("26bb641b-6203-4fe8-8c2c-a6e3fee6accc")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICommentItem : IWorkItem
    {
        [DispId(1)]
        string Id { get; }

        [DispId(2)]
        IWorkItemPriceNumber PriceNumber { get; }

        [DispId(3)]
        IWorkItemDesignation Designation { get; }

        [DispId(4)]
        IWorkItemParent Parent { get; }

        [DispId(5)]
        IWorkItemLevel Level { get; }

        [DispId(6)]
        IWorkItemType ItemType { get; }
    }
}
