/*
 * Base DISPID that the value interop constants count from.
 */
using System;

namespace Lorsatro.SELDATRA.API.Processing
{
    internal static class ValueInterop
    {
        public const Int32 DISPID_VALUE = 1;
    }
}
