/*
 * Shared skeleton for one update run. Update logs the context, switches the process working
 * directory to the app directory, builds a GenericSource and an UpdateProcess, and hands them to
 * the subclass's DoUpdate. Subclasses report through wasUpdated whether files were replaced and
 * may call ExecutePreUpdateProcess. Afterwards the post-update command runs if an update happened
 * or the pre-update command succeeded, and the new file version is logged. Disposing the
 * UpdateProcess at the end runs the update manager's cleanup.
 */
using Lorsatro;
using System;
using System.Diagnostics;
using System.IO;

using Lorsatro.Logging;
using FenvoVik.Context;
using NAppUpdate.Framework.Sources;

namespace FenvoVik.Controllers
{
    internal abstract class UpdateControllerBase
    {
        /// <summary>
        /// Static and reassigned by every constructor, so all controllers share whichever logger
        /// was set last.
        /// </summary>
        protected static ILogger Logger;

        private readonly IAppContext _context;
        /// <summary>
        /// Set only by ExecutePreUpdateProcess, and true only when the pre-update command ran and
        /// exited with code 0.
        /// </summary>
        private bool _hasCompletedPreExecCommand;

        protected UpdateControllerBase(IAppContext context)
        {
            _context = context;
            Logger = LogManager.GetCurrentClassLogger();
        }

        protected virtual IAppContext Context { get { return _context; } }

        public void Update(IUpdateClient updateClient)
        {
            // display common information
            Logger.Info("{0} path = {1}", Context.AppId, Context.AppDirectory);

            foreach (var key in Context.CustomProperties.Keys)
            {
                Logger.Info("Custom property \"{0}\" = {1}", key, Context.CustomProperties[key]);
            }

            // move to app directory so that launching pre- and post-update command is relative
            // to application
            Logger.Debug("Setting current directory to: {0}", Context.AppDirectory);
            // This changes the working directory of the whole process, not just of this
            // controller.
            Environment.CurrentDirectory = Context.AppDirectory;

            // create client-specific source (use client passed as parameter)
            var updateSource = new Sources.GenericSource(updateClient, Context.AppId, Context.CustomProperties);

            // create update process
            using (var updateProcess = GetUpdateProcess(updateClient, updateSource))
            {
                bool wasUpdated;

                // call client-specific update process and determined if update occurred
                DoUpdate(updateProcess, out wasUpdated);

                // if update occurred or pre-update command has been executed, run post-update command
                if (wasUpdated || _hasCompletedPreExecCommand)
                {
                    // A successful pre-update command is always followed by the post-update
                    // command, even when DoUpdate reported a failure.
                    ExecutePostUpdateProcess();
                }

                // log result
                if (wasUpdated)
                {
                    LogAppVersion();
                }
            }
        }

        protected void ExecutePreUpdateProcess()
        {
            // Must be called from DoUpdate before Update checks the flag; a controller that never
            // calls it leaves the flag false.
            _hasCompletedPreExecCommand = ExecuteProcess(Context.PreExec, "Pre-update command");
        }

        protected abstract void DoUpdate(UpdateProcess updateProcess, out bool wasUpdated);

        protected UpdateProcess GetUpdateProcess(IUpdateClient updateClient, IUpdateSource updateSource)
        {
            var updateProcess = new UpdateProcess(updateClient, updateSource, Context.AppId);
            return updateProcess;
        }

        private void ExecutePostUpdateProcess()
        {
            ExecuteProcess(Context.PostExec, "Post-update command");
        }

        private bool ExecuteProcess(string fileName, string description)
        {
            // A null or empty command means there is nothing to run and counts as not completed.
            if (string.IsNullOrEmpty(fileName)) return false;

            // With UseShellExecute false the file name must be an executable that can be started
            // directly, and no window or error dialog is shown.
            var startInfo = new ProcessStartInfo(fileName)
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                ErrorDialog = false,
                UseShellExecute = false
            };

            Logger.Debug("Setting current directory to: {0}", Context.AppDirectory);
            // Setting it again here makes relative command paths resolve against the app directory
            // at the moment the command starts.
            Environment.CurrentDirectory = Context.AppDirectory;

            Logger.Info("Running {0} : {1}", description, fileName);
            try
            {
                using (var process = Process.Start(startInfo))
                {
                    // Blocks with no timeout until the command exits.
                    process.WaitForExit();

                    var res = process.ExitCode == 0;
                    if (res)
                    {
                        Logger.Info("{0} completed successfully", description);
                    }
                    else
                    {
                        Logger.Warning("{0} failed (exit code = {1})", description, process.ExitCode);
                    }

                    // True only for exit code 0. A non-zero exit is logged as a warning and a
                    // start failure as an error, and both give false.
                    return res;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        private void LogAppVersion()
        {
            var appFile = Path.Combine(Context.AppDirectory, Context.AppMainLib);
            // When the main library file is missing, the version is not logged at all.
            if (File.Exists(appFile))
            {
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(appFile);
                Logger.Info("{0} has been updated to version {1}", Context.AppId, fileVersionInfo.FileVersion);
            }
        }
    }
}
