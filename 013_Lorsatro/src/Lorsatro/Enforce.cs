/*
 * Checks method arguments against ranges, allowed values, a type, a regular expression, null or a
 * predicate, and returns the argument unchanged when it passes, so a check can sit inline, as in
 * _stream = Enforce.NotNull(stream). Range and equality failures throw
 * ArgumentOutOfRangeException, type, pattern and predicate failures throw ArgumentException, and a
 * null reference throws ArgumentNullException. Message texts come from EnforceRes and are filled
 * in through FormatWith with the bound, allowed value or pattern.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;

namespace Lorsatro
{
    /// <summary>
    /// Vérifie les préconditions pour les méthodes.
    /// </summary>
    public static class Enforce
    {
        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this guard, and over every guard
        /// carrying it, instead of stopping inside it.
        /// </summary>
        [DebuggerStepThrough]
        public static T Between<T>(T value, T minValue, T maxValue) where T : IComparable<T>
        {
            // Both bounds are inclusive: Between(10, 1, 10) returns 10, while Between(0, 1, 10)
            // throws.
            if (value.CompareTo(minValue) >= 0 && value.CompareTo(maxValue) <= 0)
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(EnforceRes.Between.FormatWith(minValue, maxValue));
        }

        [DebuggerStepThrough]
        public static T EqualsTo<T>(T value, T allowedValue)
        {
            if (value.Equals(allowedValue))
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(EnforceRes.MustEqual.FormatWith(allowedValue));
        }

        [DebuggerStepThrough]
        public static T Greater<T>(T value, T minValue) where T : IComparable<T>
        {
            // The test is strict: Greater(5, 5) throws, while GreaterOrEqual(5, 5) returns 5.
            if (value.CompareTo(minValue) > 0)
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(EnforceRes.Greater.FormatWith(minValue));
        }

        [DebuggerStepThrough]
        public static T GreaterOrEqual<T>(T value, T minValue) where T : IComparable<T>
        {
            if (value.CompareTo(minValue) >= 0)
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(EnforceRes.GreaterOrEqual.FormatWith(minValue));
        }

        [DebuggerStepThrough]
        public static T In<T>(T value, params T[] allowedValues)
        {
            // With no allowed values the loop never matches, so the call always throws.
            foreach (T allowedValue in allowedValues)
            {
                if (value.Equals(allowedValue))
                {
                    return value;
                }
            }
            // The cast to object passes the whole array as one format argument instead of
            // spreading it as the params list, so only placeholder {0} is filled.
            throw new ArgumentOutOfRangeException(EnforceRes.MustEqual.FormatWith((object)allowedValues));
        }

        [DebuggerStepThrough]
        public static T Is<T>(object value)
        {
            // A null value fails the is test, so Is<T>(null) throws even when T is a reference
            // type.
            if (value is T)
            {
                return (T)value;
            }
            throw new ArgumentException(EnforceRes.Is.FormatWith(typeof(T)));
        }

        [DebuggerStepThrough]
        public static T Lesser<T>(T value, T maxValue) where T : IComparable<T>
        {
            // The test is strict: Lesser(5, 5) throws, while LesserOrEqual(5, 5) returns 5.
            if (value.CompareTo(maxValue) < 0)
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(EnforceRes.Lesser.FormatWith(maxValue));
        }

        [DebuggerStepThrough]
        public static T LesserOrEqual<T>(T value, T maxValue) where T : IComparable<T>
        {
            if (value.CompareTo(maxValue) <= 0)
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(EnforceRes.LesserOrEqual.FormatWith(maxValue));
        }

        [DebuggerStepThrough]
        public static string Match(string value, string pattern)
        {
            return Match(value, pattern, EnforceRes.Match);
        }

        [DebuggerStepThrough]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static string Match(string value, string pattern, string errorMsg)
        {
            Match match = Regex.Match(value, pattern);
            // Only the first match is examined, and it must cover the whole string: with pattern
            // \d+, "123" passes but "12a" throws because the first match is "12".
            if (match.Success && match.Value == value)
            {
                return value;
            }
            // errorMsg is a format string whose {0} receives the pattern.
            throw new ArgumentException(errorMsg.FormatWith(pattern));
        }

        [DebuggerStepThrough]
        public static string NotEmpty(string value)
        {
            if (!String.IsNullOrEmpty(value))
            {
                return value;
            }
            throw new ArgumentOutOfRangeException(value);
        }

        [DebuggerStepThrough]
        public static T NotNull<T>(T value) where T : class
        {
            // ReferenceEquals tests the reference itself, bypassing any == operator that T
            // overloads.
            if (!ReferenceEquals(value, null))
            {
                return value;
            }
            throw new ArgumentNullException(EnforceRes.NotNull);
        }

        [DebuggerStepThrough]
        public static T That<T>(T value, Predicate<T> condition) where T : class
        {
            return That(value, condition, EnforceRes.That);
        }

        [DebuggerStepThrough]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public static T That<T>(T value, Predicate<T> condition, string errorMsg) where T : class
        {
            // The condition receives the value as given, null included, and errorMsg is thrown as
            // is, without formatting.
            if (condition(value))
            {
                return value;
            }
            throw new ArgumentException(errorMsg);
        }
    }
}
