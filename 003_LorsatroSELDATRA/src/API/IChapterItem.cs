/*
 * Describes a chapter node of the work-item tree for late-bound COM callers through IDispatch. It
 * re-exposes every IGroupItem member under the same dispatch IDs and adds one property for the
 * chapter's subtype.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("47438293-365a-481a-a854-d8553e66ce25")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IChapterItem : IGroupItem
    {
        [DispId(1)]
        new string Id { get; }

        [DispId(2)]
        new IWorkItemPriceNumber PriceNumber { get; }

        [DispId(3)]
        new IWorkItemDesignation Designation { get; }

        [DispId(4)]
        new IWorkItemParent Parent { get; }

        [DispId(5)]
        new IWorkItemLevel Level { get; }

        [DispId(6)]
        new IWorkItemType ItemType { get; }

        [DispId(7)]
        new IWorkItemCollection WorkItems { get; }

        [DispId(128)]
        new IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter);

        /// <summary>
        /// Dispatch ID 9 must stay distinct from the IDs redeclared above.
        /// </summary>
        [DispId(9)]
        ComChapterType ItemSubType { get; }
    }
}
