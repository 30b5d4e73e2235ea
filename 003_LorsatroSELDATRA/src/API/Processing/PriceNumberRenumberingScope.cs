/*
 * Two-member COM-visible enum giving the scope of a price-number renumbering: global, or within a
 * chapter.
 */
namespace Lorsatro.SELDATRA.API.Processing
{
    using System.Runtime.InteropServices;

    [Guid("2bf6f6b2-3859-4c02-bcfe-9aeb0aa837bb")]
    [ComVisible(true)]
    public enum PriceNumberRenumberingScope
    {
        [DispId(1)]
        Global,

        [DispId(2)]
        WithinChapter
    }
}
