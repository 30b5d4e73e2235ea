using System.Diagnostics.CodeAnalysis;

namespace System
{
	/// <summary>
	///     Useful extensions for strings
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
	public static class StringExtensions
	{
		/// <summary>
		/// Formats with the current culture, as string.Format does without a provider.
		/// </summary>
		public static string FormatWith(this string str, params object[] args)
		{
			return string.Format(str, args);
		}

		/// <summary>
		///     Returns the N most left characters into a string.
		/// </summary>
		/// <param name="str">The original string to be cut down.</param>
		/// <param name="length">The number of characters.</param>
		public static string Left(this string str, int length)
		{
			// A length at or beyond the string's size returns the string unchanged. A negative
			// length throws from Substring.
			if (length >= str.Length)
			{
				return str;
			}
			return str.Substring(0, length);
		}

		/// <summary>
		///     Returns the N most right characters into a string.
		/// </summary>
		/// <param name="str">The original string to be cut down.</param>
		/// <param name="length">The number of characters.</param>
		public static string Right(this string str, int length)
		{
			if (length >= str.Length)
			{
				return str;
			}
			// "abcdef".Right(2) starts at index 6 - 2 = 4 and gives "ef".
			return str.Substring(str.Length - length);
		}
	}
}
