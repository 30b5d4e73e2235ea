/*
 * Internal holder of the dispatch id 9 for the item subtype member.
 */
using System;

namespace Lorsatro.SELDATRA.Api
{
    internal static class ChapterItemInterop
    {
        public const Int32 DISPID_ITEMSUBTYPE = 9;
    }
}
