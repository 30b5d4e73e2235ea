using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente le champ 'niveau' d'un élément du métré.
	/// </summary>
	[ComVisible(true)]
	[Guid("dab6448c-fbca-4eac-a9b5-6d52a786c4d3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWorkItemLevel : IWorkItemField<IIntegerValue>
	{
		/// <summary>
		/// Obtient la valeur courante du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_CURRENT)]
		new IIntegerValue Current { get; }

		/// <summary>
		/// Obtient la valeur originale du champ.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ORIGINAL)]
		new IIntegerValue Original { get; }

		/// <summary>
		/// Indique si le champ a été modifié.
		/// </summary>
		[DispId(WorkItemFieldInterop.DISPID_ISMODIFIED)]
		new bool IsModified { get; }
	}
}
