/*
 * Exposes a comment line of the work-item tree to COM callers through IDispatch. It redeclares Id
 * through ItemType with dispatch IDs 1 to 6 and adds nothing else, so unlike a group item it has
 * no child collection.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("26bb641b-6203-4fe8-8c2c-a6e3fee6accc")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICommentItem : IWorkItem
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
    }
}
