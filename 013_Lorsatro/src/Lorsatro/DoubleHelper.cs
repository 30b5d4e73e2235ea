/*
 * Parses text as a double with the current culture and no thousands separators, then falls back to
 * the invariant culture, which throws on failure.
 */
using System.Globalization;

namespace Lorsatro
{
    public static class DoubleHelper
    {
        public static double Parse(string s)
        {
            double result;
            if (double.TryParse(s, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result))
            {
                return result;
            }
            return double.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
        }
    }
}
