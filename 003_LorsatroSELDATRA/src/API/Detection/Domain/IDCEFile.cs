using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Detection.Domain
{
    /// <summary>
    /// Represents DCE file.
    /// </summary>
    [Guid("81cbd17f-f5bf-415d-a0ef-e3cca3d72bd4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComVisible(true)]
    public interface IDCEFile
    {
        /// <summary>
        /// Name of the DCE file.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY)]
        string Name { get; }

        /// <summary>
        /// Gets DCE file type.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 1)]
        string FileType { get; }

        /// <summary>
        /// First published date of the file.
        /// </summary>
        [DispId(InteropId.DISPID_PROPERTY + 2)]
        DateTime PublishedOn { get; }
    }
}
