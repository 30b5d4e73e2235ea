namespace Lorsatro.SELDATRA.Processing.Import
{
    using System;
    using System.Threading;

    using Lorsatro.SELDATRA.API;
    using Lorsatro.SELDATRA.API.Detection;
    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.SELDATRA.Storage;

    /// <summary>
    /// The state a wizard shares between its stages.
    /// </summary>
    public abstract class WizardContextBase
    {
    }

    /// <summary>
    /// The state of one import wizard: the project (given, or loaded by the open stage), the
    /// selection mode, the report of every stage and the import file written at the end.
    /// </summary>
    public class ImportContext : WizardContextBase
    {
        private readonly ProcessingEngine _engine;

        public ImportContext(ProcessingEngine engine, bool generateImportFile, ComProject project)
        {
            _engine = Enforce.NotNull(engine);
            GenerateImportFile = generateImportFile;
            Project = project;
            StandAlone = project == null;
            Report = new Report("Import");
        }

        public ProcessingEngine Engine
        {
            get { return _engine; }
        }

        public ComProject Project { get; private set; }

        public bool GenerateImportFile { get; private set; }

        public string ImportFilePath { get; set; }

        /// <summary>
        /// True when the wizard opened without a project, to choose and load one itself.
        /// </summary>
        public bool StandAlone { get; private set; }

        public ImportSelectionMode ImportSelectionMode { get; set; }

        public IProcessingConfig Config
        {
            get { return _engine.Config; }
        }

        public Report Report { get; private set; }

        /// <summary>
        /// The user's storage of tender folders.
        /// </summary>
        public IStore Store
        {
            get { return _engine.OpenStore(_engine.DataFolder); }
        }

        public IDetectionEngine DetectionEngine
        {
            get { return ExecContext.Current.DetectionEngine; }
        }

        public void LoadProject(IDocument document)
        {
            LoadProject(document.Id);
        }

        /// <summary>
        /// Loads the tender of a folder, zip or tender file; it replaces the project.
        /// </summary>
        public void LoadProject(string path)
        {
            Project = _engine.OpenProject(path);
        }

        public T Resolve<T>(params object[] args) where T : class
        {
            return Resolver.Resolve<T>(args);
        }

        /// <summary>
        /// Downloads the DIE of a deal and gives the path of its tender file; confirm answers the
        /// detection engine's request for the user's validation.
        /// </summary>
        public static string DownloadDeal(IDetectionEngine detection, int dealId, Func<bool> confirm)
        {
            UserValidationRequiredEventHandler validate = (ref string password, ref bool isValidated) => isValidated = confirm();
            IDIEDownloader downloader = detection.Deals.DownloadDIE(dealId);
            IDownloadCompletedEventArgs completed = null;
            using (var done = new ManualResetEventSlim())
            {
                downloader.Events.DownloadCompleted += (sender, e) => { completed = e; done.Set(); };
                detection.Events.UserValidationRequired += validate;
                try
                {
                    if (!downloader.Start())
                    {
                        IError error = detection.GetLastError();
                        throw new InvalidOperationException(error != null ? error.Message : string.Format("Le DIE de l'affaire {0} n'a pas été téléchargé.", dealId));
                    }
                }
                finally
                {
                    detection.Events.UserValidationRequired -= validate;
                }
                done.Wait();
            }
            if (completed.Status != ExecResult.Completed)
                throw new InvalidOperationException(string.Format("Le téléchargement du DIE de l'affaire {0} n'a pas abouti.", dealId));
            return completed.ProjectPath;
        }
    }

    /// <summary>
    /// Where the project to import comes from.
    /// </summary>
    public enum ImportSelectionMode
    {
        None,
        AvailableDeals,
        Number,
        File
    }

    public interface IImportSelectModeView : Lorsatro.UI.IView
    {
        void EnableSelectMode(ImportSelectionMode mode, bool enabled);
    }

    public interface IImportGetProjectFromDiskView : Lorsatro.UI.IView
    {
        /// <summary>
        /// Asks the user to confirm the import of a deal.
        /// </summary>
        bool ConfirmDealImport(int dealId);
    }

    /// <summary>
    /// The stages of a wizard, in order, with a cursor on the current one.
    /// </summary>
    internal interface IImportStageManager
    {
        bool HasOptions { get; }
        ImportShellPresenter.IImportStage GetCurrent();
        void GoToFirst();
        void GoToNext();
        void GoToPrevious();
        void Initialize(WizardContextBase context);
        bool IsFirst();
        bool IsLast();
    }
}
