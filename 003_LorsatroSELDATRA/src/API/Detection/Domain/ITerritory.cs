/*
 * Exposes a territory to late-bound COM clients as a writable designation, code and TerritoryType,
 * with dispatch IDs 1 to 3 in that order.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {

[ComVisible(true), Guid("ae7a746e-33f3-4a35-ad3f-5d01ae04a11c"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ITerritory {
	[DispId(1)]
	string Designation { get; set; }
	[DispId(2)]
	string Code { get; set; }
	[DispId(3)]
	TerritoryType Type { get; set; }
}

}
