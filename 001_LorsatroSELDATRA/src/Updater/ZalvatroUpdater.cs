using System;
using System.Configuration;
using System.IO;
using FenvoVik;
using FenvoVik.Clients;
using FenvoVik.Configuration;
using FenvoVik.Context;
using FenvoVik.Sources;
using Lorsatro.SELDATRA.Infrastructure;

namespace Lorsatro.SELDATRA.Updater
{
    /// <summary>
    /// Update check of the alert polling (AlertEngine): asks the update server that the updater's
    /// FenvoVik.exe.config beside the program names, through the updater's own client, source and
    /// update process, as the updater does for the application (app id "seldatra", the program
    /// folder as the destination). The updater that the loader starts on Unlock applies the updates.
    /// </summary>
    public class ZalvatroUpdater
    {
        private const string AppId = "seldatra";

        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// True when the feed holds a task to apply; false with LastErrorMessage when the server
        /// can't be reached or refuses. Nothing is downloaded, so the updater's download folder,
        /// which is the same, is not cleaned up here.
        /// </summary>
        public bool IsUpdateAvailable()
        {
            try
            {
                string appDir = Path.GetDirectoryName(typeof(ZalvatroUpdater).Assembly.Location);
                var config = (UpdateConfigSection)ConfigurationManager.OpenExeConfiguration(Path.Combine(appDir, UpdaterLauncher.UpdaterFileName)).GetSection("update");
                var context = new ClientAppContext { AppId = AppId, AppDirectory = appDir };
                var client = new SoapClient(config.UpdateServerUrl, context);
                var updateProcess = new UpdateProcess(client, new GenericSource(client, AppId, context.CustomProperties), AppId);
                updateProcess.SetDestinationDir(appDir + "\\");
                return updateProcess.IsUpdateAvailable();
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                Log.Default.Error("Update check failed: {0}", ex.Message);
                return false;
            }
        }
    }
}
