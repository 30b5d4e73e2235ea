using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente le champ 'parent' d'un élément du métré.
	/// </summary>
	[ComVisible(true)]
	[Guid("aa6b168a-bd59-4b00-b011-4b5de635dec9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWorkItemParent : IWorkItemField<IGroupItemValue>
	{
		/// <summary>
		/// Obtient la valeur courante du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_CURRENT)]
		new IGroupItemValue Current { get; }

		/// <summary>
		/// Obtient la valeur originale du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ORIGINAL)]
		new IGroupItemValue Original { get; }

		/// <summary>
		/// Indique si le champ a été modifié.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ISMODIFIED)]
		new bool IsModified { get; }
	}
}
