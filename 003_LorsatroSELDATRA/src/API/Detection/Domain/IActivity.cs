using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
    /// <summary>
    /// Represents a one single business activity
    /// </summary>
    [Guid("d1dde808-7f5e-4ede-a26f-195dd058524f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
    public interface IActivity
    {
        /// <summary>
        /// Gets or sets the code of this business activity.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
        string Code { get; set; }

        /// <summary>
        /// Gets or sets the name of this business activity.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
        string Designation { get; set; }
    }
}
