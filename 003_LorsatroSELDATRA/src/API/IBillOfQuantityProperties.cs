/*
 * Read-only settings of a bill of quantity exposed through IDispatch: duplicate and link flags,
 * decimal digit count, VAT rate and a multiple-column flag, at dispatch ids 2 to 6.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [Guid("03abdabb-cabb-42a9-b32f-81ab06232127")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBillOfQuantityProperties
    {
        [DispId(2)]
        Boolean HasDuplicates { get; }

        [DispId(3)]
        Boolean HasLinks { get; }

        [DispId(4)]
        Int32 DecimalDigits { get; }

        [DispId(5)]
        Double VatRate { get; }

        [DispId(6)]
        Boolean HasMultipleColumns { get; }
    }
}
