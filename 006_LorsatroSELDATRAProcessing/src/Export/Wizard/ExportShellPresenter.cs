namespace Lorsatro.SELDATRA.Processing.Export.Wizard
{
    using System;
    using System.Linq;

    using Lorsatro.SELDATRA.API;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.SELDATRA.UI;
    using Lorsatro.UI;

    /// <summary>
    /// The modal export wizard (frmExportWizard).
    /// </summary>
    public interface IExportWizardView : IView
    {
        /// <summary>
        /// True when the user ran the export to its end.
        /// </summary>
        bool Show(ComProject project, string exportFilePath);
    }

    /// <summary>
    /// The state of one export: the project (given, or chosen in the load stage), the priced file
    /// of the estimating software and the report of the export.
    /// </summary>
    public class ExportContext
    {
        public ExportContext(ProcessingEngine engine, ComProject project, string exportFilePath)
        {
            Engine = Enforce.NotNull(engine);
            Project = project;
            ExportFilePath = exportFilePath;
        }

        public ProcessingEngine Engine { get; private set; }

        public ComProject Project { get; set; }

        /// <summary>
        /// The priced file to read.
        /// </summary>
        public string ExportFilePath { get; set; }

        public Report Report { get; set; }
    }

    /// <summary>
    /// Leads the export wizard: the load stage (the tender and the priced file), then the run,
    /// whose report the final stage shows; Next on the final stage ends it (Terminated).
    /// </summary>
    public class ExportShellPresenter : PresenterBase<IExportShellView>
    {
        private IView _stage;

        public ExportShellPresenter(ExportContext context)
        {
            Context = Enforce.NotNull(context);
        }

        public event EventHandler Cancelled;

        public event EventHandler Terminated;

        public ExportContext Context { get; private set; }

        /// <summary>
        /// The tender folder, zip or file, when the wizard was opened without a project.
        /// </summary>
        public string ProjectPath { get; set; }

        public bool IsFinal
        {
            get { return _stage is IExportFinalView; }
        }

        public bool CanGoNext
        {
            get { return IsFinal || (!string.IsNullOrEmpty(Context.ExportFilePath) && (Context.Project != null || !string.IsNullOrEmpty(ProjectPath))); }
        }

        public bool NeedsProject { get; private set; }

        public void Next()
        {
            if (IsFinal)
            {
                Raise(Terminated);
                return;
            }
            View.HideMessage();
            var loadView = (IExportLoadView)_stage;
            loadView.IsWorking = true;
            try
            {
                if (NeedsProject)
                    Context.Project = Context.Engine.OpenProject(ProjectPath);
                var exporter = new ProjectExporter(Context.Engine, Context.Project);
                exporter.LoadData(Context.ExportFilePath);
                var error = Context.Engine.GetLastError();
                ExecResult result = error == null ? exporter.Run() : ExecResult.Failed;
                Context.Report = (Report)exporter.Report;
                if (result != ExecResult.Completed)
                {
                    error = error ?? Context.Engine.GetLastError();
                    View.Notify(Severity.Error, error != null ? error.Message : "L'export a échoué.");
                    return;
                }
            }
            catch (Exception ex)
            {
                View.Notify(Severity.Error, ex.Message);
                return;
            }
            finally
            {
                loadView.IsWorking = false;
            }
            ShowStage(Resolver.Resolve<IExportFinalView>(this));
            View.SetNextCommandCaption("Terminer");
            if (!Context.Project.Documents.Any())
                ((IExportFinalView)_stage).WarningNoScribe();
        }

        public void Cancel()
        {
            Raise(Cancelled);
        }

        protected override void DoStart()
        {
            base.DoStart();
            NeedsProject = Context.Project == null;
            ShowStage(Resolver.Resolve<IExportLoadView>(this));
        }

        public void UpdateCommands()
        {
            View.UpdateCommands();
        }

        private void ShowStage(IView stage)
        {
            _stage = stage;
            View.ShowStage(stage);
            View.UpdateCommands();
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
