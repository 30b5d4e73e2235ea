using System;
using System.Globalization;

namespace Lorsatro
{
	/// <summary>
	/// Helper for Double manipulation.
	/// </summary>
	public static class DoubleHelper
	{
		/// <summary>
		/// Parses the string <see cref="s"/> to a value of type <see cref="double"/>.
		/// </summary>
		/// <param name="s">A string.</param>
		/// <returns>The value of parameter <see cref="s"/>.</returns>
		public static double Parse(string s)
		{
			double result;
			// The current culture is tried first without group separators. In a French culture,
			// "1,5" gives 1.5.
			if (!double.TryParse(s, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out result))
			{
				// Fallback: in a French culture, "1.5" fails above and parses here as 1.5. It
				// throws if both attempts fail.
				result = double.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
			}
			return result;
		}
	}
}
