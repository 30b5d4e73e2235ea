/*
 * Checks through HKEY_CLASSES_ROOT three things: the register hook creates the category key under
 * the loader's CLSID, the unregister hook deletes it, and registering another type creates no
 * CLSID key for that type.
 */
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.API;
using Microsoft.Win32;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The COM registration functions add and remove the safe-for-scripting category of the
    /// loader's CLSID (Mono's registry lives in MONO_REGISTRY_PATH).
    /// </summary>
    public class RegistrationTests
    {
        private const string CategoryKey =
            "CLSID\\{4e1073c9-fdc1-4a32-a765-7e878fb8ebf3}\\Implemented Categories\\{7dd95801-9882-11cf-9fa9-00aa006c42c4}";

        private static bool CategoryKeyExists()
        {
            // OpenSubKey returns null for a missing key, which makes this a presence test.
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(CategoryKey))
                return key != null;
        }

        [Fact]
        public void Register_AddsTheSafeForScriptingKeyOfTheLoader_AndUnregisterRemovesIt()
        {
            // Unregistering first removes any key left by an earlier run, so the check below
            // proves that OnRegister created it.
            RegistrationManager.OnUnregister(typeof(ZalvatroLoader));
            RegistrationManager.OnRegister(typeof(ZalvatroLoader));
            Assert.True(CategoryKeyExists());

            RegistrationManager.OnUnregister(typeof(ZalvatroLoader));
            Assert.False(CategoryKeyExists());
            // The extra unregister leaves no key behind and is expected not to throw once the key
            // is gone.
            RegistrationManager.OnUnregister(typeof(ZalvatroLoader));
        }

        [Fact]
        public void Register_LeavesOtherTypesAlone()
        {
            RegistrationManager.OnRegister(typeof(ExecContext));
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("CLSID\\" + typeof(ExecContext).GUID.ToString("B")))
                Assert.Null(key);
        }
    }
}
