using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
	/// <summary>
	/// Represents a list of business activities.
	/// </summary>
	[Guid("e69c079d-c5ce-485c-b57c-63751b8c5fb6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IActivityCollection : ICollection<IActivity>
	{
		/// <summary>
		/// Gets a total number of items in all pages in which some items might not be available.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		int FullCount { get; }

		/// <summary>
		/// Gets item at given index from current page
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		new IActivity this[int index] { get; }

		/// <summary>
		/// Returns a string that represents the current collection.
		/// </summary>
		/// <param name="separator">The separator token.</param>
		[DispId(InteropId.DISPID_METHOD)]
		string ToString(string separator);
	}
}
