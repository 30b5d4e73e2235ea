/*
 * Reads COM interop metadata from a type through reflection: its Guid and ProgId attribute values,
 * or an empty string when the type lacks them, and whether COM can see the type. Each generic
 * overload passes typeof(T) to the matching Type overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Lorsatro.Interop
{
    public static class InteropHelper
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string GetGuid<T>()
        {
            return GetGuid(typeof(T));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string GetGuid(Type type)
        {
            // Inherit is false, so only attributes declared on the type itself count, not those of
            // its base types.
            object[] attribs = type.GetCustomAttributes(typeof(GuidAttribute), false);
            if (attribs.Length == 0)
            {
                return string.Empty;
            }
            return ((GuidAttribute)attribs[0]).Value;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string GetProgId<T>()
        {
            return GetProgId(typeof(T));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static string GetProgId(Type type)
        {
            object[] attribs = type.GetCustomAttributes(typeof(ProgIdAttribute), false);
            if (attribs.Length == 0)
            {
                return string.Empty;
            }
            return ((ProgIdAttribute)attribs[0]).Value;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static bool IsVisibleByCom<T>()
        {
            return IsVisibleByCom(typeof(T));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public static bool IsVisibleByCom(Type type)
        {
            // A non-public type is reported as not visible; Type.IsPublic is also false for nested
            // types, so any nested type reports false here.
            if (!type.IsPublic)
            {
                return false;
            }
            object[] attribs = type.GetCustomAttributes(typeof(ComVisibleAttribute), false);
            if (attribs.Length == 0)
            {
                // Without a ComVisible attribute on the type, the assembly-level attribute
                // decides, and with neither the method returns false.
                attribs = type.Assembly.GetCustomAttributes(typeof(ComVisibleAttribute), false);
            }
            if (attribs.Length == 1)
            {
                return ((ComVisibleAttribute)attribs[0]).Value;
            }
            return false;
        }
    }
}
