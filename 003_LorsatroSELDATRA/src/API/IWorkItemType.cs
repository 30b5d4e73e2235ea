using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente le champ 'type' d'un élément du métré.
	/// </summary>
	[ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("c9a834f0-a70c-4a4c-a21e-9eaca9c3a9b6")]
    public interface IWorkItemType : IWorkItemField<IWorkItemTypeValue>
    {
		/// <summary>
		/// Obtient la valeur courante du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_CURRENT)]
        new IWorkItemTypeValue Current { get; }

		/// <summary>
		/// Obtient la valeur originale du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ORIGINAL)]
        new IWorkItemTypeValue Original { get; }

		/// <summary>
		/// Indique si le champ a été modifié.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ISMODIFIED)]
        new bool IsModified { get; }
    }
}
