/*
 * Late-bound view of a bill of quantity: its project, properties, work items and title at dispatch
 * ids 1 to 4. It also offers lookup of one work item by id string and a flattened list narrowed by
 * a ComWorkItemFilter bit mask, at ids 128 and 129.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [Guid("b1475ec2-ef9d-46db-8b99-c7e7ca25ccb6")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBillOfQuantity
    {
        [DispId(1)]
        IProject Project { get; }

        [DispId(2)]
        IBillOfQuantityProperties Properties { get; }

        [DispId(3)]
        IWorkItemCollection WorkItems { get; }

        [DispId(4)]
        String Title { get; }

        [DispId(128)]
        IWorkItem FindWorkItemById(string workItemId);

        [DispId(129)]
        IWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter);
    }
}
