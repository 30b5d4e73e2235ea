using System;
using System.IO;
using System.Threading;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Xunit;

namespace Tests.Detection
{
    /// <summary>
    /// Installs the offline detection service as the README's start does (the machine configuration
    /// with useStub="true" and the shipped demo data, copied beside the tests from
    /// 004_LorsatroSELDATRADetection/demo), then starts the engine as a COM caller does:
    /// new ZalvatroLoader(), Detection, Unlock with no valid licence key.
    /// </summary>
    internal static class OfflineService
    {
        public static readonly string MachineFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorsatro", "SELDATRA");

        public static string Entities => Path.Combine(MachineFolder, "demo", "entities");

        private static string Shipped => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "demo");

        public static void Install()
        {
            Directory.CreateDirectory(MachineFolder);
            File.Copy(Path.Combine(Shipped, "SELDATRA.config"), Path.Combine(MachineFolder, "SELDATRA.config"), true);
            foreach (string folder in new[] { "entities", "files" })
            {
                string target = Path.Combine(MachineFolder, "demo", folder);
                if (Directory.Exists(target))
                    Directory.Delete(target, true);
                Directory.CreateDirectory(target);
                foreach (string file in Directory.GetFiles(Path.Combine(Shipped, folder)))
                    File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
        }

        /// <summary>Replaces one stored entity of the offline service with a test file.</summary>
        public static void Store(string dataFile, string entityFile)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Detection", dataFile), Path.Combine(Entities, entityFile), true);
        }

        public static IDetectionEngine Start()
        {
            var loader = new ZalvatroLoader();
            IDetectionEngine engine = loader.Detection;

            // The ZALVATRO account the user configured, which the engine connects with.
            engine.UserSettings.ZalvatroAccount = "demo";
            engine.UserSettings.ZalvatroUserId = "demo";
            engine.UserSettings.ZalvatroPassword = "";
            engine.UserSettings.Save();

            // two handlers, as two parts of a COM caller would subscribe: each one is told
            using (var ready = new ManualResetEventSlim())
            using (var alsoReady = new ManualResetEventSlim())
            {
                SimpleEventHandler onReady = () => ready.Set(), onAlsoReady = () => alsoReady.Set();
                engine.Events.EngineReady += onReady;
                engine.Events.EngineReady += onAlsoReady;
                Assert.False(loader.Unlock("Editeur", "Logiciel", "pas-une-cle"));
                Assert.True(ready.Wait(TimeSpan.FromSeconds(20)) && alsoReady.Wait(TimeSpan.FromSeconds(1)), "engine not ready");
                engine.Events.EngineReady -= onReady;
                engine.Events.EngineReady -= onAlsoReady;
            }

            return engine;
        }
    }
}
