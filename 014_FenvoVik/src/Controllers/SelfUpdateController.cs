/*
 * Updates the updater itself through an UpdaterContext instead of the client app's context.
 * Applying an update restarts the process, so completion is reported on the following run, when
 * the restarted updater detects the restart state. The client application context is saved to disk
 * before updates are applied, because the restart ends this process.
 */
using Lorsatro;
using System;

using FenvoVik.Context;


namespace FenvoVik.Controllers
{
    class SelfUpdateController : UpdateControllerBase
    {
        private readonly ClientAppContext _appContext;

        public SelfUpdateController(ClientAppContext appContext) : base(new UpdaterContext())
        {
            _appContext = appContext;
        }

        protected override void DoUpdate(UpdateProcess updateProcess, out bool wasUpdated)
        {
            // check if updater is restarting
            if (updateProcess.WasUpdaterRestarted())
            {
                // This is the only place this controller reports success; the run that applied the
                // update ended by restarting.
                updateProcess.SetUpdateCompleted();
                wasUpdated = true;
                return;
            }

            // set path of application
            var appDir = Context.AppDirectory;
            // Makes sure the directory ends in a backslash before it is handed to the update
            // manager.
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
            Logger.Info("Preparing updates (downloading, etc.)");
            updateProcess.PrepareUpdates();

            // app will restart, save environment
            Logger.Debug("Updater must restart, save context to disk");
            _appContext.Save();

            // update app files
            try
            {
                Logger.Info("Applying updates (replacing file, etc.)");
                // Passing true asks the framework to restart, so no completion status is sent from
                // this run.
                updateProcess.ApplyUpdates(true);
                wasUpdated = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // The failure is reported to the server and the exception is swallowed, leaving
                // wasUpdated false for the base class.
                updateProcess.SetUpdateFailed();
                wasUpdated = false;
            }
        }
    }
}
