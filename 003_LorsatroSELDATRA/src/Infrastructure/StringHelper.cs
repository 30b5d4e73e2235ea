/*
 * Wraps Regex escaping in both directions, so Escape("a.b") gives "a\.b" and Unescape turns it
 * back.
 */
using System;
using System.Text.RegularExpressions;

namespace Lorsatro.SELDATRA.Infrastructure
{
    public static class StringHelper
    {
        public static String Escape(String str)
        {
            return Regex.Escape(str);
        }

        public static String Unescape(String str)
        {
            return Regex.Unescape(str);
        }
    }
}
