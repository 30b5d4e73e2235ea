using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente le type d'un élément du métré.
	/// </summary>
	[ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("45821b51-333d-4e04-a1cd-131b3739a2ca")]
	        public interface IWorkItemTypeValue : IValue<ComWorkItemType>
    {
		/// <summary>
		/// Obtient la valeur du champ. 
		/// </summary>
		[DispId(ValueInterop.DISPID_VALUE)]
		new ComWorkItemType Value { get; }
    }
}
