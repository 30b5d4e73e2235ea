using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
	/// <summary>
	/// Represents a version object.
	/// </summary>
	[Guid("77c83e13-6254-472c-a328-b7c1de04d17f")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IVersion
	{
		/// <summary>
		/// Gets the version major number.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		int Major { get; }

		/// <summary>
		/// Gets the version minor number.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		int Minor { get; }

		/// <summary>
		/// Gets the version build number.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 2)]
		int Build { get; }

		/// <summary>
		/// Gets the full text version.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 3)]
		string Text { get; }
	}
}
