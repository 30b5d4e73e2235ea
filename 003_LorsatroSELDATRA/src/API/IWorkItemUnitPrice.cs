using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente le prix unitaire d'un prix du métré.
	/// </summary>
	[ComVisible(true)]
	[Guid("5f0992b6-dfb3-4f29-b950-4f63d65fb690")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWorkItemUnitPrice : IWorkItemField<INumericValue>
	{
		/// <summary>
		/// Obtient la valeur courante du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_CURRENT)]
		new INumericValue Current { get; }

		/// <summary>
		/// Obtient la valeur originale du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ORIGINAL)]
		new INumericValue Original { get; }

		/// <summary>
		/// Indique si le champ a été modifié.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ISMODIFIED)]
		new bool IsModified { get; }
	}
}
