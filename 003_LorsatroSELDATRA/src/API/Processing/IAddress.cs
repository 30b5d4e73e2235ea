/*
 * Read-only postal address exposed to COM as a dual interface, so callers can bind early through
 * the vtable or late by DispId; MailAddress follows the six postal fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2317ffbb-45cd-4390-9b98-81b177f61623")]
    public interface IAddress
    {
        [DispId(1)] string Street1 { get; }
        [DispId(2)] string Street2 { get; }
        [DispId(3)] string PostalCode { get; }
        [DispId(4)] string Town { get; }
        [DispId(5)] string Cedex { get; }
        [DispId(6)] string Country { get; }

        [DispId(7)] string MailAddress { get; }
    }
}
