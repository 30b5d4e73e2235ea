/*
 * Read-only postal and mail address exposed to COM through IDispatch. The seven string properties
 * take dispatch ids 1 to 7 in declaration order, so a late-bound caller reaching Town by id uses
 * 4.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [Guid("2317ffbb-45cd-4390-9b98-81b177f61623")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAddress
    {
        [DispId(1)]
        string Street1 { get; }

        [DispId(2)]
        string Street2 { get; }

        [DispId(3)]
        string PostalCode { get; }

        [DispId(4)]
        string Town { get; }

        [DispId(5)]
        string Cedex { get; }

        [DispId(6)]
        string Country { get; }

        [DispId(7)]
        string MailAddress { get; }
    }
}
