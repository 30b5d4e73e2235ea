/*
 * Bit flags that select work item kinds for COM callers. Each kind owns one bit, and each *All
 * member is the union of its group.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="WorkItemFilter"/>.
    /// </summary>
    [Guid("2787AEAD-576C-4b96-A193-322E52D1A378")]
    [ComVisible(true)]
    [Flags]
    public enum ComWorkItemFilter
    {
        /// <summary>
        /// Zero sets no bit, unlike the other *All members.
        /// </summary>
        [DispId(1)] All = 0,
        [DispId(2)] Title = 0x1,

        [DispId(3)] ChapterStandard = 0x2,
        [DispId(4)] ChapterAlternative = 0x4,
        [DispId(5)] ChapterOption = 0x8,
        [DispId(6)] ChapterSummary = 0x10,
        /// <summary>
        /// 0x1E = 0x2 | 0x4 | 0x8 | 0x10.
        /// </summary>
        [DispId(7)] ChapterAll = 0x1e,

        [DispId(8)] PriceStandard = 0x20,
        [DispId(9)] PriceForMemory = 0x40,
        [DispId(10)] PriceFixed = 0x80,
        [DispId(11)] PriceAll = 0xe0,

        [DispId(12)] AmountExcludingTaxes = 0x100,
        [DispId(13)] AmountVAT = 0x200,
        [DispId(14)] AmountIncludingTaxes = 0x400,
        [DispId(15)] AmountSubTotal = 0x800,
        [DispId(16)] AmountSummary = 0x1000,
        [DispId(17)] AmountAll = 0x1f00,

        /// <summary>
        /// 1 &lt;&lt; 13 is 0x2000, the bit after AmountSummary (0x1000).
        /// </summary>
        [DispId(18)] Comment = 1 << 13
    }
}
