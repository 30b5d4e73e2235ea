/*
 * COM registration hooks that act only for the loader type: they add or remove an Implemented
 * Categories subkey naming a fixed category GUID under that type's CLSID in HKEY_CLASSES_ROOT.
 */
using System;
using Microsoft.Win32;

namespace Lorsatro.SELDATRA
{
    internal class RegistrationManager
    {
        private static Guid SafeScriptingCategory = new Guid("7dd95801-9882-11cf-9fa9-00aa006c42c4");
 
        [System.Runtime.InteropServices.ComRegisterFunctionAttribute()]
        public static void OnRegister(Type type)
        {
            if (ManageType(type))
            {
                Registry.ClassesRoot.CreateSubKey(GetSafeScriptingKeyPath(type));
            }
        }

        [System.Runtime.InteropServices.ComUnregisterFunctionAttribute()]
        public static void OnUnregister(Type type)
        {
            if (ManageType(type))
            {
                // False means no exception is thrown when the subkey does not exist.
                Registry.ClassesRoot.DeleteSubKey(GetSafeScriptingKeyPath(type), false);
            }
        }

        // Create subkey path based on type and SafeScripting category Guid
        private static string GetSafeScriptingKeyPath(Type type)
        {
            // The "B" format puts braces around each GUID, as in
            // {7dd95801-9882-11cf-9fa9-00aa006c42c4}.
            return string.Format("CLSID\\{0}\\Implemented Categories\\{1}",
                type.GUID.ToString("B"), SafeScriptingCategory.ToString("B"));
        }

        // Check if the type being registered or unregistered is the loader type
        private static bool ManageType(Type type)
        {
            return type == typeof(API.ZalvatroLoader);
        }
    }
}
