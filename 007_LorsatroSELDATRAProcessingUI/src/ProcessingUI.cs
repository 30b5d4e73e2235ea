/*
 * Exposes the processing engine's screens to COM callers and returns outcomes as ExecResult values
 * or ImportResult objects. Most calls run inside the engine's SafeInvoke with a fallback of Failed
 * or a failed ImportResult, and a dialog the user backs out of gives Cancelled. Wizard views are
 * resolved per call with the execution context and disposed afterwards. The import entry points
 * end in ShowImportWizard: with no deal it opens without a project; with a deal it first downloads
 * and loads the project; from disk it loads the given path.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Api.Processing.UI;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Processing.Export.Wizard;
using Lorsatro.SELDATRA.Processing.Import;
using Lorsatro.Toolkit.Core;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.UI
{
    /// <summary>
    /// The screens of the processing engine (IProcessingEngine.UI): the import and export wizards,
    /// the document viewer and the settings dialogs. Failures go to the engine's GetLastError.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProcessingUI : IProcessingUI, IProcessingUIOptions
    {
        private readonly ExecContext _context;
        private readonly ProcessingEngine _engine;

        public ProcessingUI(ExecContext context, ProcessingEngine engine)
        {
            _context = context;
            _engine = Enforce.NotNull(engine);
            // Import file generation is on unless a caller turns it off through Options.
            GenerateImportFile = true;
        }

        public IProcessingUIOptions Options
        {
            // The object serves as its own options, so settings made through Options apply to the
            // import calls below.
            get { return this; }
        }

        public bool GenerateImportFile { get; set; }

        public bool UseScribe { get; set; }

        public IImportResult ShowImportWizard(IProject project, bool generateImportFile)
        {
            // The second argument is the value SafeInvoke returns when the wizard fails.
            return _engine.SafeInvoke(() =>
            {
                // A null project casts to null, which lets the wizard start without one. A project
                // of another type makes this cast throw.
                var comProject = (ComProject)project;
                string importFilePath = null;
                // The resolved view is disposed on every way out, cancellation included.
                using (var view = (IDisposable)Resolver.Resolve<IImportWizardView>(_context))
                {
                    // Through its ref arguments, Show may replace the project and fills in the
                    // import file path.
                    if (!((IImportWizardView)view).Show(ref comProject, generateImportFile, ref importFilePath))
                        return new ImportResult(ExecResult.Cancelled, null, null);
                }
                // The project returned is the one the wizard left, which need not be the one
                // passed in.
                return new ImportResult(ExecResult.Completed, comProject, importFilePath);
            }, new ImportResult(ExecResult.Failed, null, null));
        }

        public ExecResult ShowExportWizard(IProject project, string exportFilePath)
        {
            return _engine.SafeInvoke(() =>
            {
                using (var view = (IDisposable)Resolver.Resolve<IExportWizardView>(_context))
                    return ((IExportWizardView)view).Show((ComProject)project, exportFilePath) ? ExecResult.Completed : ExecResult.Cancelled;
            }, ExecResult.Failed);
        }

        public ExecResult ShowBPX(IProject project, string workItemId, ComDocumentType docType)
        {
            return ViewDocuments(project, workItemId, docType);
        }

        public ExecResult ShowGlobalSettings()
        {
            // The save delegate is bound to the config object now and runs only after an OK.
            return ShowSettings("Paramètres de l'application", _engine.Config.AppConfig, _engine.Config.AppConfig.Save);
        }

        public ExecResult ShowUserSettings()
        {
            return ShowSettings("Paramètres utilisateur", _engine.Config.UserConfig, _engine.Config.UserConfig.Save);
        }

        public ExecResult ShowAbout()
        {
            return _engine.SafeInvoke(() =>
            {
                // The dialog is resolved without the context; the view it shows is resolved with
                // it.
                Resolver.Resolve<IAboutDialog>().Show("A propos", Resolver.Resolve<IAboutView>(_context));
                return ExecResult.Completed;
            }, ExecResult.Failed);
        }

        /// <summary>
        /// Without a deal, the wizard lets the user choose the project; with one, it opens on the
        /// tender of its DIE, downloaded first.
        /// </summary>
        public IImportResult ImportProject(int dealId = 0)
        {
            // Deal 0, the default, means no deal.
            if (dealId == 0)
                return ShowImportWizard(null, GenerateImportFile);
            // Download and load both run inside SafeInvoke, so a failure in either gives null and
            // then a Failed result. The download gets a callback that asks the user a Yes/No
            // question.
            IProject project = _engine.SafeInvoke(() => _engine.LoadProject(ImportContext.DownloadDeal(_context.DetectionEngine, dealId,
                () => MessageBox.Show(string.Format("Importer le DIE de l'affaire {0} ?", dealId), "ZALVATRO Connect", MessageBoxButtons.YesNo) == DialogResult.Yes)), null);
            return project == null ? new ImportResult(ExecResult.Failed, null, null) : ShowImportWizard(project, GenerateImportFile);
        }

        public IImportResult ImportProjectFromDisk(string projectPath)
        {
            // A null project from the load gives Failed without opening the wizard.
            IProject project = _engine.LoadProject(projectPath);
            return project == null ? new ImportResult(ExecResult.Failed, null, null) : ShowImportWizard(project, GenerateImportFile);
        }

        public ExecResult ExportProject(IProject project, string exportFilePath)
        {
            return ShowExportWizard(project, exportFilePath);
        }

        public ExecResult ViewDocuments(IProject project, string workItemId, ComDocumentType docType)
        {
            return _engine.SafeInvoke(() =>
            {
                // Completed is returned once Display returns.
                Resolver.Resolve<IDocumentViewerForm>().Display(project, workItemId, docType);
                return ExecResult.Completed;
            }, ExecResult.Failed);
        }

        private ExecResult ShowSettings(string title, object settings, Action save)
        {
            return _engine.SafeInvoke(() =>
            {
                // Any close other than OK skips save() and gives Cancelled; edits the grid already
                // made to the object are not undone here.
                using (var form = new frmSettings(title, settings))
                {
                    if (form.ShowDialog() != DialogResult.OK)
                        return ExecResult.Cancelled;
                    save();
                    return ExecResult.Completed;
                }
            }, ExecResult.Failed);
        }
    }

    /// <summary>
    /// The outcome of an import wizard: Completed with the project and its import file, or
    /// Cancelled / Failed.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ImportResult : IImportResult
    {
        /// <summary>
        /// The Cancelled and Failed results built by ProcessingUI carry null for both the project
        /// and the file name.
        /// </summary>
        public ImportResult(ExecResult execResult, IProject project, string importFilename)
        {
            ExecResult = execResult;
            Project = project;
            ImportFilename = importFilename;
        }

        public ExecResult ExecResult { get; private set; }

        public IProject Project { get; private set; }

        public string ImportFilename { get; private set; }
    }
}
