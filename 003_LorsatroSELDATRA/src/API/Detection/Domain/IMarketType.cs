using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
    /// <summary>
    /// Represents a deal's market type
    /// </summary>
    [Guid("d7098a5b-5369-4960-bb68-9f48130319ef")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
    public interface IMarketType
    {
        /// <summary>
        /// Code of the market type
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
        string Code { get; }

        /// <summary>
        /// Designation label of the market type
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
        string Designation { get; }
    }
}
