using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
	/// <summary>
	/// Represents a collection of deals.
	/// </summary>
	[Guid("2d034f70-09ec-4170-a442-1517f567fe66")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IDealCollection : ICollection<IDeal>
	{
		/// <summary>
		/// Gets a total number of deals in all pages in which some items might not be available.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		int FullCount { get; }

		/// <summary>
		/// Gets item at given index from current page
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		new IDeal this[int index] { get; }
	}
}
