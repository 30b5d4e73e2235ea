/*
 * COM-visible enum of amount line kinds; each dispatch id is one above the member's value, so
 * Unknown is 0 with id 1.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("e3e170b6-9633-47b0-a681-612038ad4bd7")]
    public enum ComAmountType
    {
        [DispId(1)]
        Unknown,

        [DispId(2)]
        ExcludingTaxes,

        [DispId(3)]
        VAT,

        [DispId(4)]
        IncludingTaxes,

        [DispId(5)]
        SubTotal,

        [DispId(6)]
        Summary
    }
}
