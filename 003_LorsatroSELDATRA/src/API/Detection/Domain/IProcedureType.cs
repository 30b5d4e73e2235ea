/*
 * Declares a dispatch-only COM interface that exposes a procedure type as a read-only code and
 * designation pair.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection.Domain;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {

[ComVisible(true), Guid("b37b9697-99cc-4806-bb2c-412ffdfef735"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IProcedureType {
	[DispId(1)]
	string Code { get; }
	[DispId(2)]
	string Designation { get; }
}
}
