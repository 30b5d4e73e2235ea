/*
 * Wraps the update framework's singleton UpdateManager for one application. The constructor points
 * its backup and download folders at a per-app folder beside the executing assembly, installs an
 * XML feed reader that knows the built-in and toolkit tasks, and restores any state left by a
 * restart. Controllers then call SetDestinationDir, IsUpdateAvailable, PrepareUpdates and
 * ApplyUpdates in that order, and report the outcome to the server through the Set methods.
 * Dispose runs the manager's cleanup.
 */
using Lorsatro;
using System;
using System.IO;
using System.Reflection;

using Lorsatro.Logging;
using NAppUpdate.Framework;
using NAppUpdate.Framework.Common;
using NAppUpdate.Framework.FeedReaders;
using NAppUpdate.Framework.Sources;
using NAppUpdate.Framework.Tasks;
using Lorsatro.Toolkit.Update;

namespace FenvoVik
{
    public class UpdateProcess : IDisposable
    {
        private const string BackupFolder = "backup";
        private const string DownloadFolder = "download";
        private const string UpdateProcessName = "FenvoVik.{0}";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IUpdateClient _updateClient;
        /// <summary>
        /// This is the singleton instance, so every UpdateProcess reconfigures the same manager and
        /// the most recently constructed one's settings win.
        /// </summary>
        private readonly UpdateManager _updateManager;

        public UpdateProcess(IUpdateClient updateClient, IUpdateSource updateSource, string appId)
        {
            _updateClient = updateClient;

            var appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // folders
            appDir = Path.Combine(appDir, appId);
            // Example: appId "UPDATER" gives the folders <assembly dir>\UPDATER\backup and
            // <assembly dir>\UPDATER\download and the process name "FenvoVik.UPDATER".
            var processName = string.Format(UpdateProcessName, appId);

            // create update manager
            _updateManager = UpdateManager.Instance;
            _updateManager.Config.BackupFolder = Path.Combine(appDir, BackupFolder);
            _updateManager.Config.TempFolder = Path.Combine(appDir, DownloadFolder);
            _updateManager.Config.UpdateExecutableName = "FenvoVik_foo.exe";
            _updateManager.Config.UpdateProcessName = processName;
            _updateManager.UpdateFeedReader = CreateFeedReader();
            _updateManager.UpdateSource = updateSource;
            // Runs after the folders, reader and source are set; WasUpdaterRestarted reads the
            // state it restores.
            _updateManager.ReinstateIfRestarted();
        }

        public void ApplyUpdates(bool restart)
        {
            _updateManager.ApplyUpdates(restart, true, false);
        }

        public void CleanUp()
        {
            _updateManager.CleanUp();
        }

        public bool IsUpdateAvailable()
        {
            _updateManager.CheckForUpdates();
            // CheckForUpdates refreshes the count read here, so the count is current only after
            // that call.
            return _updateManager.UpdatesAvailable > 0;
        }

        public void PrepareUpdates()
        {
            // The handler is attached only for this call and removed in finally, so the shared
            // manager keeps no extra subscription even when preparation throws.
            _updateManager.ReportProgress += OnProgress;
            try
            {
                _updateManager.PrepareUpdates();
            }
            finally
            {
                _updateManager.ReportProgress -= OnProgress;
            }
        }

        public void SetDestinationDir(string destDir)
        {
            _updateManager.DestinationDir = destDir;
        }

        public void SetUpdateCompleted()
        {
            _updateClient.MarkUpdateAsCompleted();
        }

        public void SetUpdateFailed()
        {
            _updateClient.MarkUpdateAsFailed();
        }

        public void SetUpdateNotNeeded()
        {
            _updateClient.MarkUpdateAsNotNeeded();
        }

        public bool WasUpdaterRestarted()
        {
            return _updateManager.State == UpdateManager.UpdateProcessState.AfterRestart;
        }

        private static void OnProgress(UpdateProgressInfo status)
        {
            // Progress reports without a description are not logged.
            if (!string.IsNullOrEmpty(status.TaskDescription)) Logger.Info(status.TaskDescription);
        }

        private IUpdateFeedReader CreateFeedReader()
        {
            // Tasks and conditions from both assemblies are registered, so the feed may refer to
            // either set.
            var reader = new NauXmlFeedReader();

            // load built-in
            reader.LoadConditionsAndTasks(typeof(FileUpdateTask).Assembly);

            // toolkit
            reader.LoadConditionsAndTasks(typeof(FileUpdateTaskEx).Assembly);

            return reader;
        }


        public void Dispose()
        {
            // Cleanup runs even when no update was applied, for example after SetUpdateNotNeeded.
            CleanUp();
        }
    }
}
