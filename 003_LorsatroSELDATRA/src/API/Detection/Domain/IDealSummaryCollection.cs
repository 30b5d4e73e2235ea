using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
	/// <summary>
	/// Represents a list of deal summary.
	/// </summary>
	[Guid("754e11e6-a29d-44b8-9a8a-a8c669f30289")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
	public interface IDealSummaryCollection : ICollection<IDealSummary>
	{
		/// <summary>
		/// Gets a total number of DealSummaries in all pages in which some items might not be available.
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY)]
		int FullCount { get; }

		/// <summary>
		/// Gets item at given index from current page
		/// </summary>
		[DispId(InteropId.DISPID_PROPERTY + 1)]
		new IDealSummary this[int index] { get; }
	}
}
