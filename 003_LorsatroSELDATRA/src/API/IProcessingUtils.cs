/*
 * Offers helper members to COM callers; its single property returns an IProject named NullProject.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("0b0cbcbd-2362-4588-9788-625e45857cde")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProcessingUtils
    {
        [DispId(1)]
        IProject NullProject { get; }
    }
}
