/*
 * Formats doubles with the invariant culture. For example, 1.5 gives "1.5" even under a culture
 * that uses a comma for decimals.
 */
using System.Globalization;

namespace Lorsatro
{
    public static class DoubleExtensions
    {
        #region Methods

        public static string ToStringInvariant(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
