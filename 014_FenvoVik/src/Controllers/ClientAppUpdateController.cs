using Lorsatro;
using System;
using System.Security.AccessControl;
using System.Threading;

using FenvoVik.Context;

namespace FenvoVik.Controllers
{
    /// <summary>
    /// Updates a client app: it waits for the app's processes to exit, runs the pre-update command,
    /// then replaces files without restarting the updater.
    /// </summary>
    internal class ClientAppUpdateController : UpdateControllerBase
    {
        private const int AppTerminationTimeoutMs = 5000;
        private const int AppUnloadDelayMs = 3000;

        public ClientAppUpdateController(ClientAppContext context) : base(context) { }

        protected override void DoUpdate(UpdateProcess updateProcess, out bool wasUpdated)
        {
            // prepare update process
            var appDir = Context.AppDirectory;
            // The destination must end with a backslash, so "C:\App" becomes "C:\App\".
            if (!appDir.EndsWith("\\")) appDir += "\\";
            updateProcess.SetDestinationDir(appDir);

            // determine if update is required
            Logger.Info("Checking for update");
            if (!updateProcess.IsUpdateAvailable())
            {
                Logger.Info("No update available");
                updateProcess.SetUpdateNotNeeded();
                wasUpdated = false;
                return;
            }

            // make sure that required updates are downloaded and ready to be applied
            Logger.Info("Preparing update (downloading, etc.)");
            // Downloads finish before waiting on the app, so the app keeps running while they
            // download.
            updateProcess.PrepareUpdates();

            // wait for app process to exit, if it was not done by updater
            SafeWaitForAppTermination(Context.AppEvent);

            // The mutex is created already owned and is held while files are replaced; its name
            // comes from the app id.
            var appMutex = new Mutex(true, UpdaterUtils.GetUpdatingMutexName(Context.AppId));
            try
            {
                // exec pre-update command if necessary
                ExecutePreUpdateProcess();

                // update app files
                Logger.Info("Applying update (replacing file, etc.)");
                updateProcess.ApplyUpdates(false);
                updateProcess.SetUpdateCompleted();
                wasUpdated = true;
            }
            catch (Exception ex)
            {
                // The failure is logged and reported but not rethrown, so the post-update command
                // still runs if the pre-update command succeeded.
                Logger.Critical(ex);
                updateProcess.SetUpdateFailed();
                wasUpdated = false;
            }
            finally
            {
                appMutex.ReleaseMutex();
                appMutex.Close();
            }
        }

        private static void SafeWaitForAppTermination(string appEventName)
        {
            // Sleeps 3000 ms after every pass that found the event and stops after a pass that
            // finds none.
            while (WaitForAppTermination(appEventName))
            {
                // give app some time to completely unload and finally release DLL files (WCF servers could take some time)
                Logger.Info("Wait a little ({0} ms) to ensure that files to be updated are not in use anymore", AppUnloadDelayMs);
                Thread.Sleep(TimeSpan.FromMilliseconds(AppUnloadDelayMs));
            }
            Logger.Info("No more application process running");
        }

        /// <summary>
        /// Returns true only if the event was opened at least once during this call.
        /// </summary>
        private static bool WaitForAppTermination(string appEventName)
        {
            var loop = true;
            try
            {
                // Keeps going until OpenExisting throws, reopening the event after each wait of at
                // most 5000 ms.
                while (true)
                {
                    // opening the event fails when there's no instance 
                    // of the app running, otherwise it waits for the instance 
                    // to signal it when it's exiting.
                    var appEvent = EventWaitHandle.OpenExisting(appEventName, EventWaitHandleRights.Synchronize);

                    if (loop)
                    {
                        loop = false;
                        Logger.Info("Wait for all application processes to terminate ...");
                    }

                    try
                    {
                        // A false result on timeout is ignored, because the loop reopens the event
                        // either way.
                        appEvent.WaitOne(TimeSpan.FromMilliseconds(AppTerminationTimeoutMs), false);
                    }
                    catch (TimeoutException) { }

                    appEvent.Close();
                }
            }
            catch (WaitHandleCannotBeOpenedException) { }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return !loop;
        }
    }
}
