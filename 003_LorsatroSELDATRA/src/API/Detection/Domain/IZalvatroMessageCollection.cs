/*
 * Exposes a collection of IZalvatroMessage items to late-bound COM clients, adding read-only
 * indexed access and a FullCount property beside Count.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain {
[ComVisible(true), Guid("36bc6a5f-740d-4dfe-b2c0-a155648145fa"),
InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IZalvatroMessageCollection : ICollection<IZalvatroMessage>
{
	[DispId(1)]
	int FullCount { get; }

	[DispId(2)]
	IZalvatroMessage this[int index] { get; }
}
}
