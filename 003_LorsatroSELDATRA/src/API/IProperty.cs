/*
 * Holds one named property as a name and a value, both read-only strings.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("5640cc99-97ab-4551-87a5-ac215cc01f9b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProperty
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string Value { get; }
    }
}
