/*
 * Exposes a message to late-bound COM clients as a writable pair of strings, content and title.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;
namespace Lorsatro.SELDATRA.Api.Detection.Domain {

[ComVisible(true), Guid("2bf4a787-2a10-427b-8dc3-8e861d2381ff"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IZalvatroMessage {
	[DispId(1)]
	string Content { get; set; }
	[DispId(2)]
	string Title { get; set; }
}
}
