/*
 * Flags enum for picking work items by kind. Each single member owns one bit, from Title (1) to
 * Comment (8192), and each ...All member ORs its group, so ChapterAll is 2|4|8|16 = 30 and
 * PriceAll is 32|64|128 = 224. Dispatch ids just count 1 to 18 and do not follow the values.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("2787AEAD-576C-4b96-A193-322E52D1A378")]
    [Flags]
    public enum ComWorkItemFilter
    {
        // Masques
        [DispId(1)]
        All = 0,

        [DispId(2)]
        Title = 1 << 0,

        [DispId(3)]
        ChapterStandard = 1 << 1,

        [DispId(4)]
        ChapterAlternative = 1 << 2,

        [DispId(5)]
        ChapterOption = 1 << 3,

        [DispId(6)]
        ChapterSummary = 1 << 4,

        [DispId(7)]
        ChapterAll = ChapterStandard | ChapterAlternative | ChapterOption | ChapterSummary,

        [DispId(8)]
        PriceStandard = 1 << 5,

        [DispId(9)]
        PriceForMemory = 1 << 6,

        [DispId(10)]
        PriceFixed = 1 << 7,

        [DispId(11)]
        PriceAll = PriceStandard | PriceForMemory | PriceFixed,

        [DispId(12)]
        AmountExcludingTaxes = 1 << 8,

        [DispId(13)]
        AmountVAT = 1 << 9,

        [DispId(14)]
        AmountIncludingTaxes = 1 << 10,

        [DispId(15)]
        AmountSubTotal = 1 << 11,

        [DispId(16)]
        AmountSummary = 1 << 12,

        /// <summary>
        /// AmountAll lists its five bits in another order but still covers all of them:
        /// 256|512|1024|2048|4096 = 7936.
        /// </summary>
        [DispId(17)]
        AmountAll = AmountExcludingTaxes | AmountVAT | AmountIncludingTaxes | AmountSummary | AmountSubTotal,

        [DispId(18)]
        Comment = 1 << 13
    }
}
