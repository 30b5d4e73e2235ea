using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
    /// <summary>
    /// Represents a collection of DCE files
    /// </summary>
    [Guid("3b3f3331-0727-4484-a446-cf79d901c836")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
    public interface IDCEFileCollection : ICollection<IDCEFile>
    {
        /// <summary>
        /// Gets a total number of DCE files in all pages in which some items might not be available.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
        int FullCount { get; }

        /// <summary>
        /// Gets item at given index from current page
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
        new IDCEFile this[int index] { get; }
    }
}
