/*
 * Exposes a search result to late-bound COM clients as a writable count and URL.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {
[ComVisible(true), Guid("dc15d625-3be9-41a7-b793-1f9ca2bbd64e"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ISearchResult {
	[DispId(1)]
	int Count { get; set; }
	[DispId(2)]
	string Url { get; set; }
}
}
