/*
 * Constants for the numeric value COM interface: its interface id and member dispatch ids.
 */
namespace Lorsatro.SELDATRA.Api
{
	internal static class NumericValueInterop
	{
		public const string IID = "79870506-7aa1-4d32-9e47-6fbac903e791";

		public const int DISPID_ISFORMULA = 1;
		public const int DISPID_FORMULA = 2;
		public const int DISPID_VALUE = 3;
	}
}
