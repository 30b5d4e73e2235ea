using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Lorsatro.SELDATRA.Infrastructure
{
    /// <summary>
    /// This class is helper to working with Registry for both 32 and 64bit OS
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// This enumerator is one of registry key constants.
        /// </summary>
        /// <remarks>If 64bit OS is running and process is 64bit wou cannot write on WOW6432Node node</remarks>
        [Flags]
        private enum SAM
        {
            /// <summary>
            /// Values are Win32 registry access masks and are OR-ed together when a key is opened.
            /// </summary>
            QueryValue = 0x0001,
            SetValue = 0x0002,
            CreateSubKey = 0x0004,
            EnumerateSubKeys = 0x0008,
            Notify = 0x0010,
            CreateLink = 0x0020,
            /// <summary>
            /// Asks Windows for the 32-bit registry view from a 64-bit process.
            /// </summary>
            WOW64_32Key = 0x0200,
            WOW64_64Key = 0x0100,
            WOW64_Res = 0x0300,
            Read = 0x00020019,
            Write = 0x00020006,
            Execute = 0x00020019,
            AllAccess = 0x000f003f
        }

        private const string HKCUName = "HKEY_CURRENT_USER";
        private const string HKLMName = "HKEY_LOCAL_MACHINE";
        /// <summary>
        /// Predefined root handles passed straight to RegOpenKeyEx; they are never opened or closed
        /// here.
        /// </summary>
        private static readonly UIntPtr HKCU = new UIntPtr(0x80000001u);
        private static readonly UIntPtr HKLM = new UIntPtr(0x80000002u);

        #region DLL imports

        /// <summary>
        /// No CharSet is given, so strings are marshalled as ANSI.
        /// </summary>
        [DllImport("Advapi32.dll")]
        private static extern uint RegCloseKey(IntPtr hKey);

        [DllImport("Advapi32.dll")]
        private static extern uint RegOpenKeyEx(UIntPtr hKey, string lpSubKey, uint ulOptions, int samDesired, out IntPtr phkResult);

        [DllImport("advapi32.dll")]
        private static extern int RegQueryValueEx(IntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);

        [DllImport("advapi32.dll")]
        private static extern uint RegSetValueEx(IntPtr hKey, string lpValueName, int reserved, RegistryValueKind dwType, string lpData, int cbData);
        #endregion

        /// <summary>
        /// Gets a read-only value indicating whether the current process is 64-bit.
        /// </summary>
        private static bool Is64BitProcess
        {
            // Pointer size is 8 bytes only in a 64-bit process.
            get { return IntPtr.Size == 8; }
        }

        /// <summary>
        /// Reads the data stored in a specified name/value pair from 32-bit key on 64-bit OS.
        /// </summary>
        /// <param name="keyName">The fully-qualified name of the key.</param>
        /// <param name="valueName">The name of the name/value pair to be retrieved.</param>
        /// <param name="defaultValue">If <paramref name="valueName"/> or <paramref name="keyName"/> doesn't exists, default value is returned.</param>
        /// <returns>Returns requested global value or null.</returns>
        public static string GetValue32(string keyName, string valueName, string defaultValue)
        {
            // A 32-bit process already sees the 32-bit view, so only a 64-bit one needs the native
            // call with the WOW64 flag.
            if (Is64BitProcess)
            {
                UIntPtr hive = GetHive(ref keyName);
                // Missing key, missing value or a failed read all yield defaultValue.
                return GetRegKey32(hive, keyName, valueName) ?? defaultValue;
            }
            else
            {
                // Non-string values come back as null here rather than defaultValue.
                return Registry.GetValue(keyName, valueName, defaultValue) as string;
            }
        }

        /// <summary>
        /// Sets the specified name/value pair on 32-bit key on 64-bit OS
        /// </summary>
        /// <param name="keyName">The fully-qualified name of the key.</param>
        /// <param name="valueName">The name of the name/value pair to be stored.</param>
        /// <param name="value">The value to be stored.</param>
        public static void SetValue32(string keyName, string valueName, string value)
        {
            if (Is64BitProcess)
            {
                UIntPtr hive = GetHive(ref keyName);
                // This path only opens an existing key; if it is missing, nothing is written and
                // no error is raised.
                SetRegKey32(hive, keyName, valueName, value);
            }
            else
            {
                // Registry.SetValue creates the key when it does not exist.
                Registry.SetValue(keyName, valueName, value);
            }
        }

        /// <summary>
        /// Strips a recognised hive prefix plus the following separator from keyName. Example:
        /// "HKEY_LOCAL_MACHINE\Software\X" gives HKLM and "Software\X".
        /// </summary>
        private static UIntPtr GetHive(ref string keyName)
        {
            UIntPtr hive;

            if (keyName.StartsWith(HKLMName, StringComparison.CurrentCultureIgnoreCase))
            {
                hive = HKLM;
                keyName = keyName.Remove(0, HKLMName.Length + 1);
            }
            else if (keyName.StartsWith(HKCUName, StringComparison.CurrentCultureIgnoreCase))
            {
                hive = HKCU;
                keyName = keyName.Remove(0, HKCUName.Length + 1);
            }
            else
            {
                // Any other name is kept whole and used as a path under HKCU.
                hive = HKCU; // Default is HKCU registry hive
            }

            return hive;
        }

        private static string GetRegKey32(UIntPtr hive, string keyName, string valueName)
        {
            return GetRegKey64(hive, keyName, SAM.WOW64_32Key, valueName);
        }

        private static string GetRegKey64(UIntPtr hive, string keyName, SAM sam, string valueName)
        {
            IntPtr regKeyHandle = IntPtr.Zero;

            try
            {
                // Any nonzero status means the key could not be opened, and null is returned.
                uint resultOpenKeyEx = RegOpenKeyEx(hive, keyName, 0, (int)SAM.QueryValue | (int)sam, out regKeyHandle);
                if (resultOpenKeyEx != 0)
                {
                    return null;
                }

                uint tempType = 0;
                uint tempDataSize = 1024;
                // A value that does not fit the size passed in makes the query fail, which also
                // returns null.
                StringBuilder result = new StringBuilder(1024);

                // get value
                if (RegQueryValueEx(regKeyHandle, valueName, 0, ref tempType, result, ref tempDataSize) != 0)
                {
                    return null;
                }

                return result.ToString();
            }
            finally
            {
                // The handle stays 0 when opening failed, so only an opened key is closed, on
                // every exit path.
                if (regKeyHandle != IntPtr.Zero)
                {
                    // close key
                    RegCloseKey(regKeyHandle);
                }
            }
        }

        private static void SetRegKey32(UIntPtr hive, string keyName, string valueName, string value)
        {
            SetRegKey64(hive, keyName, SAM.SetValue | SAM.WOW64_32Key, valueName, value);
        }

        private static void SetRegKey64(UIntPtr hive, string keyName, SAM sam, string valueName, string value)
        {
            IntPtr regKeyHandle = IntPtr.Zero;

            try
            {
                uint resultOpenKeyEx = RegOpenKeyEx(hive, keyName, 0, (int)SAM.SetValue | (int)sam, out regKeyHandle);
                if (resultOpenKeyEx != 0)
                {
                    return;
                }

                // set value
                RegSetValueEx(regKeyHandle, valueName, 0, RegistryValueKind.String, value, value.Length);
            }
            finally
            {
                if (regKeyHandle != IntPtr.Zero)
                {
                    // close key
                    RegCloseKey(regKeyHandle);
                }
            }
        }
    }
}
