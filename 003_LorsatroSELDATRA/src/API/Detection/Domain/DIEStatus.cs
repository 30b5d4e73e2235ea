using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
	/// <summary>
	/// Specifies the DIE current status.
	/// </summary>
	[Guid("a7865020-c0ed-479a-a968-861862745174")]
	[ComVisible(true)]
	public enum DIEStatus
	{
        /// <summary>
        /// No DIE for this deal.
        /// </summary>
		NotProduced,

        /// <summary>
        /// This deal's DIE is in production.
        /// </summary>
		InProduction,

        /// <summary>
        /// A DIE is available for this deal.
        /// </summary>
		Available
	}
}
