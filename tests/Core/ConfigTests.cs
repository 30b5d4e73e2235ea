/*
 * Tests three things: reading licensing values from the machine config file, the licence mode
 * those values give, and saving window states to the user config and reading them back. Loaded
 * configs live in static fields, so a test that touches a file clears them by reflection before
 * reading and again afterwards. The machine file and the user data folder are swapped in for a
 * test and restored in finally blocks, so later tests see the previous state.
 */
using System;
using System.IO;
using System.Reflection;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.UI;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The common application config (machine file, licensing values), the user config (window
    /// states) and the licence rule of ExecContext.
    /// </summary>
    public class ConfigTests
    {
        private const string MachineConfig =
            "<?xml version='1.0' encoding='utf-8'?><configuration><configSections>" +
            "<section name='Common' type='Lorsatro.SELDATRA.CommonAppConfigSection, Lorsatro.SELDATRA' />" +
            "</configSections><Common><Licensing editorName='Editeur' softwareName='Devis' licenseKey='0000-1111' />" +
            "</Common></configuration>";

        /// <summary>The config files are read once a process; this forgets them.</summary>
        private static void ForgetLoadedConfig()
        {
            // Both base classes must still declare these private static fields: for a renamed
            // field GetField returns null, and SetValue then throws NullReferenceException in
            // every caller.
            foreach (var field in new[] { "_appConfig", "_commonAppSection" })
                typeof(ConfigBase).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            foreach (var field in new[] { "_userConfig", "_commonUserSection" })
                typeof(UserConfigBase).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>Runs the action with the machine config file holding the given text (none if null).</summary>
        private static void WithMachineConfig(string text, Action action)
        {
            // The original text is kept so that the machine file, or its absence, is put back
            // whatever the action does; a null saved value means there was no file, so the finally
            // deletes the one the test wrote.
            string path = ConfigBase.AppConfigFilePath;
            string saved = File.Exists(path) ? File.ReadAllText(path) : null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (text == null) File.Delete(path); else File.WriteAllText(path, text);
                // Clearing after the write makes the action load this file rather than a config
                // read earlier in the process; clearing again after the restore keeps the test's
                // file out of later tests.
                ForgetLoadedConfig();
                action();
            }
            finally
            {
                if (saved == null) File.Delete(path); else File.WriteAllText(path, saved);
                ForgetLoadedConfig();
            }
        }

        private static ExecutionMode ModeFor(CommonAppConfig config)
        {
            // A fresh context for each call, so the mode depends only on the three values given to
            // Setup.
            var context = new ExecContext();
            context.LicenceManager.Setup(config.EditorName, config.SoftwareName, config.LicenseKey);
            return context.Mode;
        }

        [Fact]
        public void CommonAppConfig_ReadsLicensingOfTheMachineFile_AndNoFileMeansEmptyAndTrial()
        {
            WithMachineConfig(MachineConfig, () =>
            {
                var config = new CommonAppConfig();
                Assert.Equal("Editeur", config.EditorName);
                Assert.Equal("Devis", config.SoftwareName);
                Assert.Equal("0000-1111", config.LicenseKey);
                // Trial is expected even with the file's key, so these values must not unlock
                // another mode.
                Assert.Equal(ExecutionMode.Trial, ModeFor(config));
            });

            WithMachineConfig(null, () =>
            {
                var config = new CommonAppConfig();
                // With no file, each licensing value is expected to be an empty string, not null.
                Assert.Equal("", config.EditorName);
                Assert.Equal("", config.SoftwareName);
                Assert.Equal("", config.LicenseKey);
                Assert.Equal(ExecutionMode.Trial, ModeFor(config));
            });
        }

        [Fact]
        public void LicenceRule_WithoutAValidKeyTheModeIsTrial()
        {
            var context = new ExecContext();
            Assert.Equal(ExecutionMode.Trial, context.Mode);

            // One context gets three Setup calls, each missing a value, and must stay in Trial
            // after each one; null arguments are expected not to throw.
            context.LicenceManager.Setup("Editeur", "Devis", "");
            Assert.Equal(ExecutionMode.Trial, context.Mode);
            context.LicenceManager.Setup("Editeur", "", "0000-1111");
            Assert.Equal(ExecutionMode.Trial, context.Mode);
            context.LicenceManager.Setup(null, null, null);
            Assert.Equal(ExecutionMode.Trial, context.Mode);
        }

        [Fact]
        public void UserConfig_SavesWindowStatesAndReadsThemBack()
        {
            string previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string home = Path.Combine(Path.GetTempPath(), "core-user-" + Path.GetRandomFileName());
            // XDG_DATA_HOME is set before UserConfigFilePath is read, so the user file is expected
            // under a new random temporary folder rather than the real profile.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigBase.UserConfigFilePath));
            try
            {
                ForgetLoadedConfig();
                var config = new UIConfig();
                config.SetWindowState("frmImportWizard", new FormState { Left = 10, Top = 20, Width = 640, Height = 480 });
                // The second state for the same window replaces the first: the read-back text
                // 30,40,800,600,2 is the Left, Top, Width, Height and WindowState of this call.
                config.SetWindowState("frmImportWizard", new FormState { Left = 30, Top = 40, Width = 800, Height = 600, WindowState = 2 });
                config.Save();

                // Forgetting the cached config makes the read-back come from the saved file and
                // not from memory.
                ForgetLoadedConfig();
                FormState state;
                Assert.True(new UIConfig().GetWindowState("frmImportWizard", out state));
                Assert.Equal("30,40,800,600,2", state.ToString());
                Assert.False(new UIConfig().GetWindowState("frmOther", out state));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", previous);
                ForgetLoadedConfig();
            }
        }
    }
}
