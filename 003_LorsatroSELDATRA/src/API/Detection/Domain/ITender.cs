/*
 * Exposes a tender to late-bound COM clients as a read-only reference and subject, both of them
 * strings.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {
[ComVisible(true), Guid("740564ab-49f0-433f-a412-a4e5993f907e"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface ITender {
	[DispId(1)]
	string Reference { get; }
	[DispId(2)]
	string Subject { get; }
}
}
