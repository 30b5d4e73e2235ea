/*
 * Describes a company as read-only COM properties: names, registration number, address and web
 * site. IContract uses this type for both its contractor and its supervisor.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("6cee5935-aaa3-442b-962b-59098cfecb8a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICompany
    {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string ShortName { get; }

        [DispId(3)]
        string RegistrationNumber { get; }

        [DispId(4)]
        IAddress Address { get; }

        [DispId(5)]
        string WebSite { get; }
    }
}
