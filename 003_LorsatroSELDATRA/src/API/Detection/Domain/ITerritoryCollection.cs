/*
 * Exposes a collection of ITerritory items to late-bound COM clients, adding read-only indexed
 * access, a FullCount property and a ToString overload that takes a separator.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {
[ComVisible(true), Guid("7191cf2b-c3ee-4222-b481-b2f196996f5b"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ITerritoryCollection : ICollection<ITerritory>
{
	[DispId(1)]
	int FullCount { get; }

	[DispId(2)]
	ITerritory this[int index] { get; }
	
	[DispId(128)]
	string ToString(string separator);
}
}
