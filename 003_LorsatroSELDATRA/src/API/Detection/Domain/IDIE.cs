using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
    /// <summary>
    /// DIE contained in a deal
    /// </summary>
    [Guid("2b888d4c-1248-4e8b-8afc-a47d966dcc65")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
    public interface IDIE
    {
        /// <summary>
        /// gets DIE unique id.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
        int Id { get; }
    
        /// <summary>
        /// gets the first published Date.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
        DateTime PublishedOn { get; }

        /// <summary>
        /// gets the last modificated date.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 2)]
        DateTime LastModifiedOn { get; }

        /// <summary>
        /// Gets DIE status.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 3)]
        DIEStatus Status { get; }
    }
}
