/*
 * Dispatch interface for an editable selection of work items, exposing the selected items as a
 * collection with add, remove and clear operations.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("b2e87ed2-83e6-40a1-9146-5b3b2e7e69be")]
	    public interface IWorkItemSelection
    {
        int SelectedCount { get; }

        IWorkItemCollection WorkItems { get; set; }

        void Add(IWorkItem item);

        void Remove(IWorkItem item);

        void Clear();
    }

}
