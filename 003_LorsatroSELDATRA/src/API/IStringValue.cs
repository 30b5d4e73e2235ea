using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Représente une valeur de type chaîne de caractères.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("75c64598-7052-4731-bd20-40a8297d40e4")]
	public interface IStringValue : IValue<string>
	{
		/// <summary>
		/// Obtient la valeur du champ.
		/// </summary>
		[DispId(ValueInterop.DISPID_VALUE)]
		new string Value { get; }
	}
}
