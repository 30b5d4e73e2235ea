/*
 * Drives the import wizard with a list of stages and an index into that list. Each stage pairs an
 * import presenter with a view type, and the view is resolved from the shared ImportContext.
 * DoStart builds the stage list from the context and shows the first stage. Next and Previous run
 * the current presenter's ApplyChanges or CancelChanges and move the index only if that call did
 * not throw; an exception's message goes to the view as an error. Presenters report long-running
 * work through OnWorkingStateChanged, which sets a flag that disables both navigation commands
 * until it clears.
 */
namespace Lorsatro.SELDATRA.Processing.Import
{
    using System;
    using System.Collections.Generic;

    using Lorsatro.SELDATRA.UI;
    using Lorsatro.UI;

    /// <summary>
    /// Leads the import wizard through its stages: without a project, the choice of its source and
    /// its opening; then the chapter selection, the formatting and editing, the report and the
    /// import file. Next applies the current stage before moving on; on the last stage it ends the
    /// wizard (Terminated).
    /// </summary>
    public class ImportShellPresenter : PresenterBase<IWizardView>
    {
        /// <summary>
        /// Handed to every stage presenter; the stage manager reads its Project to decide which
        /// stages exist.
        /// </summary>
        private readonly ImportContext _context;
        private readonly IImportStageManager _stages;
        /// <summary>
        /// True while the current presenter reports long-running work; CanGoPrevious and CanGoNext
        /// both stay false while it is set.
        /// </summary>
        private bool _working;

        public ImportShellPresenter(ImportContext context)
        {
            _context = Enforce.NotNull(context);
            // The stage list stays empty until DoStart calls Initialize, so Current and CanGoNext
            // must not be read before the presenter starts.
            _stages = new ImportWizardStageManager();
        }

        public event EventHandler Cancelled;

        public event EventHandler Terminated;

        public bool CanGoPrevious
        {
            get { return !_working && !_stages.IsFirst(); }
        }

        public bool CanGoNext
        {
            // Also depends on the stage presenter's own CanContinue; OnStageChanged refreshes the
            // commands whenever that changes.
            get { return !_working && Current.CanContinue; }
        }

        public bool IsLast
        {
            get { return _stages.IsLast(); }
        }

        private ImportPresenterBase Current
        {
            get { return _stages.GetCurrent().Presenter; }
        }

        public void Next()
        {
            // A failing ApplyChanges leaves the index unchanged, so the user stays on the stage
            // with the error shown.
            if (!Run(Current.ApplyChanges))
                return;
            // This check comes after ApplyChanges, so the last stage still applies its changes
            // before Terminated is raised.
            if (_stages.IsLast())
            {
                Raise(Terminated);
                return;
            }
            _stages.GoToNext();
            ShowCurrent();
        }

        public void Previous()
        {
            // A stage whose CancelChanges throws keeps the wizard on that stage.
            if (!Run(Current.CancelChanges))
                return;
            _stages.GoToPrevious();
            ShowCurrent();
        }

        public void Cancel()
        {
            Raise(Cancelled);
        }

        protected override void DoStart()
        {
            base.DoStart();
            // The stages are built here rather than in the constructor, so they reflect the
            // context's Project at start time.
            _stages.Initialize(_context);
            ShowCurrent();
        }

        /// <summary>
        /// A stage that fails keeps the wizard where it is and tells why.
        /// </summary>
        private bool Run(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                Notify(Severity.Error, ex.Message);
                return false;
            }
        }

        private void Notify(Severity severity, string message)
        {
            var notifier = View as IMessageNotifier;
            if (notifier != null)
                notifier.Notify(severity, message);
        }

        private void ShowCurrent()
        {
            IImportStage stage = _stages.GetCurrent();
            ImportPresenterBase presenter = stage.Presenter;
            // Detaching before attaching keeps a single subscription when a stage is shown again
            // after Previous or Next, so each event triggers only one UpdateCommands.
            presenter.OnCanContinueChanged -= OnStageChanged;
            presenter.OnCanContinueChanged += OnStageChanged;
            presenter.OnWorkingStateChanged -= OnWorkingStateChanged;
            presenter.OnWorkingStateChanged += OnWorkingStateChanged;
            IView view = stage.CreateView(_context);
            // The title joins the project name and reference with " - ". For example, Name "Pont"
            // and Reference "A-7" give "Pont - A-7". The title is empty for stages that hide it
            // and while no project is loaded.
            View.ShowTitle(presenter.CanShowTitle && _context.Project != null ? _context.Project.Name + " - " + _context.Project.Reference : string.Empty);
            // If attaching the view throws, the working flag is reset so it cannot keep navigation
            // disabled; the view is still shown and the commands are refreshed.
            if (!Run(() => presenter.AttachView(view)))
                _working = false;
            View.ShowStage(view);
            View.UpdateCommands();
        }

        private void OnStageChanged(object sender, EventArgs e)
        {
            View.UpdateCommands();
        }

        private void OnWorkingStateChanged(object sender, WorkingStateChangedEventArgs e)
        {
            _working = e.IsWorking;
            View.UpdateCommands();
        }

        private void Raise(EventHandler handler)
        {
            // With no subscribers, raising the event does nothing.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// A stage of the wizard: its presenter, and the view that Resolver gives for it.
        /// </summary>
        public interface IImportStage
        {
            ImportPresenterBase Presenter { get; }

            IView CreateView(ImportContext context);
        }

        public class ImportStage<TView> : IImportStage where TView : class, IView
        {
            public ImportStage(ImportPresenterBase presenter)
            {
                Presenter = presenter;
            }

            public ImportPresenterBase Presenter { get; private set; }

            public IView CreateView(ImportContext context)
            {
                // ShowCurrent calls this each time a stage is shown, passing the stage's presenter
                // to the resolver together with the view type.
                return context.Resolve<TView>(Presenter);
            }
        }
    }

    /// <summary>
    /// The stages of the import wizard.
    /// </summary>
    internal class ImportWizardStageManager : IImportStageManager
    {
        private readonly List<ImportShellPresenter.IImportStage> _stages = new List<ImportShellPresenter.IImportStage>();
        /// <summary>
        /// GoToNext and GoToPrevious clamp this index to the range 0 to Count-1, so it stays within
        /// the list whenever the list has stages.
        /// </summary>
        private int _current;

        public bool HasOptions
        {
            get { return GetCurrent().Presenter.HasOptions; }
        }

        public ImportShellPresenter.IImportStage GetCurrent()
        {
            return _stages[_current];
        }

        public void GoToFirst()
        {
            _current = 0;
        }

        public void GoToNext()
        {
            // At the last stage this clamps: with six stages and index 5, Min(6, 5) keeps 5.
            _current = Math.Min(_current + 1, _stages.Count - 1);
        }

        public void GoToPrevious()
        {
            _current = Math.Max(_current - 1, 0);
        }

        public void Initialize(WizardContextBase context)
        {
            var importContext = Enforce.Is<ImportContext>(context);
            _stages.Clear();
            // With no project loaded, the user first chooses a source and opens it, which gives
            // six stages; with a project already loaded there are four.
            if (importContext.Project == null)
            {
                _stages.Add(new ImportShellPresenter.ImportStage<IImportSelectModeView>(new ImportSelectModePresenter(importContext)));
                _stages.Add(new ImportShellPresenter.ImportStage<IImportGetProjectFromDiskView>(new ImportOpenPresenter(importContext)));
            }
            _stages.Add(new ImportShellPresenter.ImportStage<IImportSelectView>(new ImportSelectPresenter(importContext)));
            _stages.Add(new ImportShellPresenter.ImportStage<IImportProgressView>(new ImportProgressPresenter(importContext)));
            _stages.Add(new ImportShellPresenter.ImportStage<IImportResultView>(new ImportResultPresenter(importContext)));
            _stages.Add(new ImportShellPresenter.ImportStage<IImportTerminateView>(new ImportTerminatePresenter(importContext, importContext.StandAlone)));
            // Rebuilding the list resets to the first stage, so calling Initialize again restarts
            // the wizard.
            _current = 0;
        }

        public bool IsFirst()
        {
            return _current == 0;
        }

        public bool IsLast()
        {
            return _current == _stages.Count - 1;
        }
    }
}
