/*
 * Formats a double with the invariant culture, so the decimal separator is always a dot.
 */
using System.Globalization;

namespace Lorsatro
{
    public static class DoubleExtensions
    {
        public static string ToStringInvariant(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
