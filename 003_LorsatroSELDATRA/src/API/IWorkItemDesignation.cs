using System;
using System.Runtime.InteropServices; 

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente le champ 'libellé' d'un élément du métré.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("63e40920-070e-47c4-b280-164389e33345")]
	public interface IWorkItemDesignation : IWorkItemField<IStringValue>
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
