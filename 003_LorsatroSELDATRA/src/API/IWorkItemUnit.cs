using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente l'unité d'un prix du métré.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("52bb6c76-9cd4-40ea-866d-a00a6a16f044")]
	public interface IWorkItemUnit : IWorkItemField<IStringValue>
	{
		/// <summary>
		/// Obtient la valeur courante du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_CURRENT)]
		new IStringValue Current { get; }

		/// <summary>
		/// Obtient la valeur originale du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ORIGINAL)]
		new IStringValue Original { get; }

		/// <summary>
		/// Indique si le champ a été modifié.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ISMODIFIED)]
		new bool IsModified { get; }
	}

}
