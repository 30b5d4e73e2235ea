/*
 * Indexes properties by position and inherits Count from ICollection without redeclaring it.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("10a300bf-44d5-48b1-b62b-15534c04b4a2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPropertyCollection : ICollection
    {
        [DispId(1)]
        IProperty this[int index] { get; }
    }
}
