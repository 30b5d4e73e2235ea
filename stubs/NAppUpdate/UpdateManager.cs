// Stand-in for NAppUpdate.Framework's UpdateManager (the library is not served by NuGet). It holds only the
// members that 014_FenvoVik calls: it reads the feed through the feed reader, keeps the tasks whose conditions
// ask for an update, downloads their files through the IUpdateSource into TempFolder, then copies them into
// DestinationDir, keeping the replaced files in BackupFolder. There is no cold-update helper process
// (UpdateExecutableName is kept but not used): the files are replaced in place. A relaunch starts the entry
// program again with the argument "-nappupdate-afterrestart" and ends this process; ReinstateIfRestarted
// sees that argument and sets State to AfterRestart.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using NAppUpdate.Framework.Common;
using NAppUpdate.Framework.FeedReaders;
using NAppUpdate.Framework.Sources;
using NAppUpdate.Framework.Tasks;

namespace NAppUpdate.Framework
{
    public delegate void ReportProgressDelegate(UpdateProgressInfo currentStatus);

    public class NauConfigurations
    {
        public string BackupFolder { get; set; }
        public string TempFolder { get; set; }
        public string UpdateExecutableName { get; set; }
        public string UpdateProcessName { get; set; }
    }

    public sealed class UpdateManager
    {
        public const string AfterRestartArgument = "-nappupdate-afterrestart";

        public enum UpdateProcessState { NotChecked, Checked, Prepared, AfterRestart, AppliedSuccessfully }

        private static readonly UpdateManager _instance = new UpdateManager();
        private List<FileUpdateTask> _tasks = new List<FileUpdateTask>();

        private UpdateManager()
        {
            Config = new NauConfigurations();
        }

        public static UpdateManager Instance { get { return _instance; } }

        public NauConfigurations Config { get; private set; }
        public IUpdateFeedReader UpdateFeedReader { get; set; }
        public IUpdateSource UpdateSource { get; set; }
        public string DestinationDir { get; set; }
        public UpdateProcessState State { get; private set; }
        public int UpdatesAvailable { get { return _tasks.Count; } }

        public event ReportProgressDelegate ReportProgress;

        public void ReinstateIfRestarted()
        {
            if (Environment.GetCommandLineArgs().Contains(AfterRestartArgument))
                State = UpdateProcessState.AfterRestart;
        }

        public void CheckForUpdates()
        {
            var tasks = UpdateFeedReader.Read(UpdateSource.GetUpdatesFeed());
            _tasks = tasks.Where(t => t.IsUpdateNeeded(DestinationDir)).ToList();
            State = UpdateProcessState.Checked;
        }

        public void PrepareUpdates()
        {
            Directory.CreateDirectory(Config.TempFolder);
            foreach (var task in _tasks)
                task.Prepare(UpdateSource, Config.TempFolder, OnProgress);
            State = UpdateProcessState.Prepared;
        }

        public void ApplyUpdates(bool relaunchApplication, bool updaterDoLogging, bool updaterShowConsole)
        {
            foreach (var task in _tasks)
            {
                OnProgress(new UpdateProgressInfo { TaskDescription = "Updating file: " + task.LocalPath });
                task.Apply(DestinationDir, Config.BackupFolder);
            }
            State = UpdateProcessState.AppliedSuccessfully;
            if (!relaunchApplication) return;

            Process.Start(Assembly.GetEntryAssembly().Location, AfterRestartArgument);
            Environment.Exit(0);
        }

        public void CleanUp()
        {
            _tasks = new List<FileUpdateTask>();
            State = UpdateProcessState.NotChecked;
            if (Config.TempFolder != null && Directory.Exists(Config.TempFolder))
                Directory.Delete(Config.TempFolder, true);
        }

        private void OnProgress(UpdateProgressInfo info)
        {
            var handler = ReportProgress;
            if (handler != null) handler(info);
        }
    }
}
