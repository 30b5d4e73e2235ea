/*
 * Constants giving the DISPIDs of a numeric value's members, counted from
 * ValueInterop.DISPID_VALUE so they read 1, 2 and 3.
 */
using System;

namespace Lorsatro.SELDATRA.API.Processing
{
    internal static class NumericValueInterop
    {
        public const string IID = "79870506-7aa1-4d32-9e47-6fbac903e791";

        public const Int32 DISPID_ISFORMULA = ValueInterop.DISPID_VALUE + 0; // 1
        public const Int32 DISPID_FORMULA = ValueInterop.DISPID_VALUE + 1; // 2
        /// <summary>
        /// Inside this class the bare name DISPID_VALUE means this constant, 1 + 2 = 3, not
        /// ValueInterop's 1.
        /// </summary>
        public const Int32 DISPID_VALUE = ValueInterop.DISPID_VALUE + 2; // 3
    }
}
