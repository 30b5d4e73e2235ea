/*
 * Argument guards that check a value against a rule and either return it unchanged or throw an
 * ArgumentException-family exception, so callers can validate and assign in one expression, such
 * as a field initialised from Enforce.NotNull(x). Each rule has a short overload that supplies a
 * default message from EnforceRes and a full overload that takes a format string and does the
 * check. When a check fails, most methods ask GetParamName to walk the call stack past every
 * Enforce frame and find the caller's parameter whose type matches T. DebuggerStepThrough makes
 * the debugger step over these methods instead of into them.
 */
#region using

using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;

#endregion

namespace Lorsatro
{
    ///<summary>
    ///  arguments that do not satisfy required conditions.
    ///</summary>
    public static class Enforce
    {
        ///<summary>
        ///  value is between minValue and maxValue
        ///</summary>
        [DebuggerStepThrough]
        public static T Between<T>(T value, T minValue, T maxValue)
            where T : IComparable<T>
        {
            // Forwards to the full overload with EnforceRes.Between as the message; the bounds
            // fill its {0} and {1} placeholders.
            return Between(value, minValue, maxValue,
                           EnforceRes.Between);
        }


        ///<summary>
        ///  value is between minValue and maxValue
        ///</summary>
        [DebuggerStepThrough]
        public static T Between<T>(T value, T minValue, T maxValue,
            string errorMsg)
            where T : IComparable<T>
        {
            // Both bounds are inclusive: Between(5, 1, 10) and Between(10, 1, 10) return the
            // value, while Between(0, 1, 10) throws. If minValue is greater than maxValue, no
            // value can pass both comparisons, so the call always throws.
            if ((value.CompareTo(minValue) >= 0)
                && (value.CompareTo(maxValue) <= 0))
            {
                return value;
            }

            // The parameter name comes from reflection over the external caller's signature rather
            // than from an argument, so the report depends on how many of the caller's parameters
            // share type T.
            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(errorMsg,
                                                                minValue,
                                                                maxValue));
        }

        ///<summary>
        ///  value is Equal to allowedValue
        ///</summary>
        [DebuggerStepThrough]
        public static T EqualsTo<T>(T value, T allowedValue)
        {
            return EqualsTo(value, allowedValue,
                            EnforceRes.MustEqual);
        }

        ///<summary>
        ///  value is Equal to allowedValue
        ///</summary>
        [DebuggerStepThrough]
        public static T EqualsTo<T>(T value, T allowedValue,
            string errorMsg)
        {
            // Equality uses the value's own Equals, so when T is a reference type the value must
            // be non-null for this call to run.
            if (value.Equals(allowedValue))
            {
                return value;
            }

            // Only allowedValue is passed to the format string, so errorMsg may use the {0}
            // placeholder only.
            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(errorMsg,
                                                                allowedValue));
        }

        ///<summary>
        ///  value is greater than minValue.
        ///</summary>
        [DebuggerStepThrough]
        public static T Greater<T>(T value, T minValue)
            where T : IComparable<T>
        {
            return Greater(value, minValue,
                           EnforceRes.Greater);
        }

        ///<summary>
        ///  value is greater than minValue.
        ///</summary>
        [DebuggerStepThrough]
        public static T Greater<T>(T value, T minValue, string errorMsg)
            where T : IComparable<T>
        {
            // Strict comparison: Greater(0, 0) throws, and Greater(1, 0) returns 1.
            if (value.CompareTo(minValue) > 0)
            {
                return value;
            }

            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(errorMsg,
                                                                minValue));
        }

        ///<summary>
        ///  value is greater or equal to minValue
        ///</summary>
        [DebuggerStepThrough]
        public static T GreaterOrEqual<T>(T value, T minValue)
            where T : IComparable<T>
        {
            return GreaterOrEqual(value, minValue,
                                  EnforceRes.GreaterOrEqual);
        }

        ///<summary>
        ///  value is greater or equal to minValue
        ///</summary>
        [DebuggerStepThrough]
        public static T GreaterOrEqual<T>(T value, T minValue,
            string errorMsg)
            where T : IComparable<T>
        {
            // Inclusive lower bound: GreaterOrEqual(0, 0) returns 0, and GreaterOrEqual(-1, 0)
            // throws.
            if (value.CompareTo(minValue) >= 0)
            {
                return value;
            }

            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(errorMsg,
                                                                minValue));
        }

        ///<summary>
        ///  value is in allowed values collection
        ///</summary>
        [DebuggerStepThrough]
        public static T In<T>(T value, params T[] allowedValues)
        {
            // Scans allowedValues in order and returns on the first match, so duplicates in the
            // list make no difference. An empty list always ends in the throw below.
            foreach (T allowed in allowedValues)
            {
                if (value.Equals(allowed))
                {
                    return value;
                }
            }

            // The array is cast to object so that string.Format receives it as the single {0}
            // argument rather than expanding it as the params list.
            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(EnforceRes.MustEqual,
                                                                (object) allowedValues));
        }

        ///<summary>
        ///  value is of Type
        ///</summary>
        [DebuggerStepThrough]
        public static T Is<T>(object value)
        {
            return Is<T>(value, EnforceRes.Is);
        }

        ///<summary>
        ///  value is of Type
        ///</summary>
        [DebuggerStepThrough]
        public static T Is<T>(object value, string errorMsg)
        {
            // Null passes the check and is cast to T, so for a reference type T the result is
            // null. Any other value must be an instance of T or of a type derived from it.
            if ((value == null) || (value is T))
            {
                return (T) value;
            }

            throw new ArgumentException(GetParamName(typeof (T)),
                                        string.Format(errorMsg,
                                                      typeof (T)));
        }

        ///<summary>
        ///  value is lesser than maxValue.
        ///</summary>
        [DebuggerStepThrough]
        public static T Lesser<T>(T value, T maxValue)
            where T : IComparable<T>
        {
            return Lesser(value, maxValue,
                          EnforceRes.Lesser);
        }

        ///<summary>
        ///  value is lesser than maxValue.
        ///</summary>
        [DebuggerStepThrough]
        public static T Lesser<T>(T value, T maxValue, string errorMsg)
            where T : IComparable<T>
        {
            // Strict upper bound: Lesser(10, 10) throws, and Lesser(9, 10) returns 9.
            if (value.CompareTo(maxValue) < 0)
            {
                return value;
            }

            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(errorMsg,
                                                                maxValue));
        }

        ///<summary>
        ///  value is lesser or equal   to maxValue.
        ///</summary>
        [DebuggerStepThrough]
        public static T LesserOrEqual<T>(T value, T maxValue)
            where T : IComparable<T>
        {
            return LesserOrEqual(value, maxValue,
                                 EnforceRes.LesserOrEqual);
        }

        ///<summary>
        ///  value is lesser or equal   to maxValue.
        ///</summary>
        [DebuggerStepThrough]
        public static T LesserOrEqual<T>(T value, T maxValue, string errorMsg)
            where T : IComparable<T>
        {
            // Inclusive upper bound: LesserOrEqual(10, 10) returns 10, and LesserOrEqual(11, 10)
            // throws.
            if (value.CompareTo(maxValue) <= 0)
            {
                return value;
            }

            throw new ArgumentOutOfRangeException(GetParamName(typeof (T)),
                                                  string.Format(errorMsg,
                                                                maxValue));
        }

        ///<summary>
        ///  value mantches pattern
        ///</summary>
        [DebuggerStepThrough]
        public static string Match(string value, string pattern)
        {
            return Match(value, pattern,
                         EnforceRes.Match);
        }

        ///<summary>
        ///  value mantches pattern
        ///</summary>
        [DebuggerStepThrough]
        public static string Match(string value, string pattern,
            string errorMsg)
        {
            // Only the first match Regex finds is examined. With pattern "a|ab", the value "ab"
            // yields the first match "a", so it fails the check below.
            Match match = Regex.Match(value, pattern);

            // The value passes only when that first match spans the whole string. With pattern
            // "\d+", "123" passes, but "123abc" fails because the match is only "123".
            if (match.Success && match.Value == value)
            {
                return value;
            }

            throw new ArgumentException(string.Empty,
                                        string.Format(errorMsg,
                                                      pattern));
        }

        ///<summary>
        ///  value is NotEmpty.
        ///</summary>
        [DebuggerStepThrough]
        public static string NotEmpty(string value)
        {
            return NotEmpty(value, EnforceRes.NotEmptyString);
        }

        ///<summary>
        ///  value is NotEmpty.
        ///</summary>
        [DebuggerStepThrough]
        public static Guid NotEmpty(Guid value)
        {
            return NotEmpty(value, EnforceRes.NotEmpty);
        }

        ///<summary>
        ///  value is NotEmpty.
        ///</summary>
        [DebuggerStepThrough]
        public static Guid NotEmpty(Guid value, string errorMsg)
        {
            // Guid.Empty is the all-zero Guid; any other Guid passes unchanged.
            if (value != Guid.Empty)
            {
                return value;
            }

            throw new ArgumentOutOfRangeException(string.Empty, errorMsg);
        }

        ///<summary>
        ///  value is NotEmpty.
        ///</summary>
        [DebuggerStepThrough]
        public static string NotEmpty(string value, string errorMsg)
        {
            // Null and "" are rejected, while a whitespace-only string such as " " passes here;
            // NotEmptyOrWhiteSpace is the stricter guard.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            throw new ArgumentOutOfRangeException(string.Empty, errorMsg);
        }

        ///<summary>
        ///  value is NotEmptyOrWhiteSpace.
        ///</summary>
        [DebuggerStepThrough]
        public static string NotEmptyOrWhiteSpace(string value)
        {
            return NotEmptyOrWhiteSpace(value, EnforceRes.NotEmptyString);
        }

        ///<summary>
        ///  value is NotEmptyOrWhiteSpace.
        ///</summary>
        [DebuggerStepThrough]
        public static string NotEmptyOrWhiteSpace(string value, string errorMsg)
        {
            // The rejection test is delegated to StringExtensions.IsNullOrWhiteSpace; the short
            // overload shares EnforceRes.NotEmptyString with NotEmpty.
            if (StringExtensions.IsNullOrWhiteSpace(value))
                throw new ArgumentOutOfRangeException(string.Empty, errorMsg);

            return value;
        }

        ///<summary>
        ///  value is not <see langword="null" />.
        ///</summary>
        [DebuggerStepThrough]
        public static T NotNull<T>(T value)
            where T : class
        {
            return NotNull(value, EnforceRes.NotNull);
        }

        ///<summary>
        ///  value is not <see langword="null" />.
        ///</summary>
        [DebuggerStepThrough]
        public static T NotNull<T>(T value, string errorMsg)
            where T : class
        {
            // ReferenceEquals compares references directly, so an overloaded == or Equals on T
            // cannot change the outcome.
            if (!ReferenceEquals(value, null))
            {
                return value;
            }

            throw new ArgumentNullException(GetParamName(typeof (T)), errorMsg);
        }

        ///<summary>
        ///  value matches  contition
        ///</summary>
        [DebuggerStepThrough]
        public static T That<T>(T value, Predicate<T> condition)
        {
            return That(value, condition,
                        EnforceRes.That);
        }

        ///<summary>
        ///  value matches  contition
        ///</summary>
        [DebuggerStepThrough]
        public static T That<T>(T value, Predicate<T> condition,
            string errorMsg)
        {
            // The predicate is invoked exactly once, and any exception it throws propagates to the
            // caller unchanged.
            if (condition.Invoke(value))
            {
                return value;
            }

            throw new ArgumentException(GetParamName(typeof (T)), errorMsg);
        }

        /// <summary>
        /// Finds a name for the failing argument by inspecting the signature of the first method on
        /// the call stack that is not declared in Enforce.
        /// </summary>
        private static string GetParamName(Type paramType)
        {
            // Frame 0 is this method and frame 1 is the Enforce method that called it, so the
            // search starts at frame 2.
            int stackFrameIndex = 2;
            var stack = new StackFrame(stackFrameIndex);

            // skip over stack frame for 'Enforce' methods.

            while (stack.GetMethod().DeclaringType == typeof (Enforce))
            {
                // Short overloads add an extra Enforce frame before the external caller, so the
                // walk keeps moving outward until the declaring type is no longer Enforce.
                stack = new StackFrame(++stackFrameIndex);
            }

            ParameterInfo paramInfo = null;
            int counter = 0;

            // Every parameter whose declared type equals paramType exactly is counted. A parameter
            // of a derived or interface type does not match.
            foreach (ParameterInfo info in stack.GetMethod().GetParameters())
            {
                if (info.ParameterType == paramType)
                {
                    paramInfo = info;

                    // A second match makes the name ambiguous, so the candidate is dropped and the
                    // search ends. For a caller M(int a, int b), Greater(a, 0) gets no name, while
                    // for M(int count, string s) it gets "count".
                    if (++counter > 1)
                    {
                        paramInfo = null;
                        break;
                    }
                }
            }

            if (paramInfo != null)
            {
                return paramInfo.Name;
            }

            // Used when the caller has no parameter of the type or has more than one, for example
            // "param of type: System.Int32".
            return string.Format("param of type: {0}", paramType.FullName);
        }
    }
}
