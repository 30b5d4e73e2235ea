/*
 * Base COM interface for work items that hold child items, extended by IChapterItem. It adds
 * access to the children and a filtered flat listing to the shared item members.
 */
namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IGroupItem"/>.
    /// </summary>
    [System.Runtime.InteropServices.Guid("AC628ACC-0789-49B3-BB25-2FA4B4365265")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IGroupItem : IWorkItem
    {
        [System.Runtime.InteropServices.DispId(1)]
        string Id { get; }

        [System.Runtime.InteropServices.DispId(2)]
        IWorkItemPriceNumber PriceNumber { get; }

        [System.Runtime.InteropServices.DispId(3)]
        IWorkItemDesignation Designation { get; }

        [System.Runtime.InteropServices.DispId(4)]
        IWorkItemParent Parent { get; }

        [System.Runtime.InteropServices.DispId(5)]
        IWorkItemLevel Level { get; }

        [System.Runtime.InteropServices.DispId(6)]
        IWorkItemType ItemType { get; }

        /// <summary>
        /// DispId 7 matches GroupItemInterop.DISPID_WORKITEMS.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        IWorkItemCollection WorkItems { get; }

        /// <summary>
        /// DispId 128 matches GroupItemInterop.DISPID_GETFLATWORKITEMLIST. The filter flags combine
        /// by OR; for example, ChapterAll | Comment is 0x201E.
        /// </summary>
        [System.Runtime.InteropServices.DispId(128)]
        IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter);
    }
}
