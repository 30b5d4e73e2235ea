/*
 * Coordinates updates of the application through an updater process keyed by the "seldatra"
 * application id. Callers report application start and exit to a shared synchronizer. Execute
 * first looks for the named updating mutex: if it exists, it waits for that update to finish and
 * launches nothing; if it does not exist, it starts the updater itself. The updater receives the
 * license, account and version values, this assembly's folder, and the names of the batch files to
 * run before and after the update.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;
using Lorsatro.Diagnostics;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;
using FenvoVik;

namespace Lorsatro.SELDATRA.Update
{
    internal class UpdateManager
    {
        #region Constants

        private const string AppID = "seldatra";
        private const string PostUpdateBatch = "register.cmd";
        private const string PreUpdateBatch = "unregister.cmd";

        #endregion

        #region Fields

        private readonly InterProcessSynchronizer _synchronizer;

        #endregion

        #region Constructors

        public UpdateManager()
        {
            // The synchronizer uses AppID, the same id the updater launcher and the mutex name are
            // built from.
            _synchronizer = new InterProcessSynchronizer(AppID);
        }

        #endregion

        #region Methods

        public void NotifyAppExiting()
        {
            // Meant to pair with NotifyAppStarting, so that the usage count stays balanced.
            _synchronizer.DecrementUsage();
        }

        public void NotifyAppStarting()
        {
            _synchronizer.IncrementUsage();
        }

        public void Execute(string licenseKey, string accountId, string version)
        {
            string mutexName = UpdaterUtils.GetUpdatingMutexName(AppID);
            try
            {
                // Verify that no update process is running otherwise we'll deal waiting for its complete execution
                Mutex mutex = Mutex.OpenExisting(mutexName, MutexRights.Synchronize);
                Log.Default.Info("Wait for update process to complete ...");

                // Blocks with no timeout until the running update releases the mutex.
                mutex.WaitOne();
                mutex.Close();
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Only an absent mutex leads to a launch, so a running update is never joined by a
                // second one from here.
                LaunchUpdater(licenseKey, accountId, version);
            }
            catch (UnauthorizedAccessException)
            {
                // Here neither a wait nor a launch happens, and the update is skipped for this
                // call.
                Log.Default.Critical("Cannot open WaitHandle [{0}] (authorization refused)", mutexName);
            }
        }

        private void LaunchUpdater(string licenseKey, string accountId, string version)
        {
            // The synchronizer's event name is passed so that the updater can share the same
            // synchronization object as this process.
            var _launcher = new UpdaterLauncher(AppID, GetAssemblyDirectory(), _synchronizer.SyncEventName);
            _launcher.CustomProperties.Add("license", licenseKey);
            _launcher.CustomProperties.Add("accountKey", accountId);
            _launcher.CustomProperties.Add("version", version);
            // Passes only the file name of the assembly holding ZalvatroLoader. The directory is
            // given separately to the constructor.
            _launcher.MainAssembly = Path.GetFileName(typeof(ZalvatroLoader).Assembly.Location);
            _launcher.PreUpdateCommand = PreUpdateBatch;
            _launcher.PostUpdateCommand = PostUpdateBatch;

            Log.Default.Info("Launch the updater");
            try
            {
                // A false return and a thrown exception are both logged and not rethrown, so
                // Execute returns normally either way.
                if (!_launcher.Execute())
                {
                    Log.Default.Error("Updater execution failed, see updater logs for more details");
                }
            }
            catch (Exception ex)
            {
                Log.Default.Critical(ex);
            }
        }

        private static string GetAssemblyDirectory()
        {
            // This is the folder of the assembly that holds UpdateManager, and it is the folder
            // handed to the launcher.
            string location = Assembly.GetExecutingAssembly().Location;
            return Path.GetDirectoryName(location);
        }

        #endregion
    }
}
