/*
 * Bill of quantity for COM callers, with its owning project, properties, title and work items,
 * plus lookup by id and a filtered flat list.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IBillOfQuantity"/>.
    /// </summary>
    [Guid("b1475ec2-ef9d-46db-8b99-c7e7ca25ccb6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBillOfQuantity
    {
        [DispId(1)]
        IProject Project { get; }

        [DispId(2)]
        IBillOfQuantityProperties Properties { get; }

        [DispId(3)]
        IWorkItemCollection WorkItems { get; }

        [DispId(4)]
        string Title { get; }

        [DispId(128)]
        IWorkItem FindWorkItemById(string workItemId);

        /// <summary>
        /// The filter is a flags value, so kinds combine by OR; Title | PriceAll is 0xE1.
        /// </summary>
        [DispId(129)]
        IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter);
    }
}
