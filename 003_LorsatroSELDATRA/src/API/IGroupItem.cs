/*
 * Describes a work item that holds children. It redeclares Id through ItemType under dispatch IDs
 * 1 to 6, and adds the child collection plus a list method that takes a filter.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("AC628ACC-0789-49B3-BB25-2FA4B4365265")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IGroupItem : IWorkItem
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
        IWorkItemCollection WorkItems { get; }

        /// <summary>
        /// The sole method takes dispatch ID 128, which keeps properties and methods in separate ID
        /// ranges.
        /// </summary>
        [DispId(128)]
        IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter);
    }
}
