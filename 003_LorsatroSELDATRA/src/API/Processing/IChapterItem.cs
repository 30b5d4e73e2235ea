/*
 * Chapter work item for COM, a group item that adds a ComChapterType subtype.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IChapterItem"/>.
    /// </summary>
    [Guid("47438293-365a-481a-a854-d8553e66ce25")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IChapterItem : IGroupItem, IWorkItem
    {
        /// <summary>
        /// These members repeat IGroupItem's with the same DispIds because an exported COM
        /// interface lists only the members it declares itself, not inherited ones.
        /// </summary>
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

        [DispId(7)]
        IWorkItemCollection WorkItems { get; }

        [DispId(128)]
        IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter);

        /// <summary>
        /// DispId 9 is declared after 128 and skips 8.
        /// </summary>
        [DispId(9)]
        ComChapterType ItemSubType { get; }
    }
}
