namespace Lorsatro.SELDATRA.Processing.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lorsatro.SELDATRA.API.Detection;
    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Reporting;

    /// <summary>
    /// Opens the project to import: a tender folder, zip or file from the disk, or the DIE of a
    /// deal (one of the deals with a DIE, or a deal number), as the select-mode stage chose.
    /// </summary>
    public class ImportOpenPresenter : ImportPresenterBase
    {
        private string _source;

        public ImportOpenPresenter(ImportContext context)
            : base(context)
        {
        }

        public override bool CanShowTitle
        {
            get { return false; }
        }

        public override bool HasOptions
        {
            get { return false; }
        }

        public ImportSelectionMode Mode
        {
            get { return Context.ImportSelectionMode; }
        }

        /// <summary>
        /// The user's storage folder, where the choice of a folder starts.
        /// </summary>
        public string DataFolder
        {
            get { return Context.Engine.DataFolder; }
        }

        /// <summary>
        /// The deals whose DIE can be imported.
        /// </summary>
        public IEnumerable<IDealSummary> ListDeals()
        {
            return Context.DetectionEngine.Deals.ListDealsWithAvailableDIE().Cast<IDealSummary>();
        }

        /// <summary>
        /// The path of the project (file mode), or the deal number (deal modes).
        /// </summary>
        public void SetSource(string source)
        {
            _source = (source ?? string.Empty).Trim();
            CanContinue = _source.Length > 0;
        }

        protected override void DoStart()
        {
            base.DoStart();
            CanContinue = !string.IsNullOrEmpty(_source);
        }

        protected override void DoApplyChanges()
        {
            StartLongRunningProcess();
            try
            {
                string path = _source;
                if (Mode != ImportSelectionMode.File)
                {
                    int dealId;
                    if (!int.TryParse(new string(_source.TakeWhile(char.IsDigit).ToArray()), out dealId))
                        throw new FormatException(string.Format("Numéro d'affaire invalide : {0}", _source));
                    var view = (IImportGetProjectFromDiskView)View;
                    path = ImportContext.DownloadDeal(Context.DetectionEngine, dealId, () => view.ConfirmDealImport(dealId));
                }
                Context.LoadProject(path);
            }
            finally
            {
                StopLongRunningProcess();
            }
        }

        protected override void DoCancelChanges()
        {
        }
    }

    /// <summary>
    /// Shows the report of the import: the selection, the format rules and the edits.
    /// </summary>
    public class ImportResultPresenter : ImportPresenterBase
    {
        public ImportResultPresenter(ImportContext context)
            : base(context)
        {
        }

        public override bool CanShowTitle
        {
            get { return true; }
        }

        public override bool HasOptions
        {
            get { return false; }
        }

        public Report Report
        {
            get { return Context.Report; }
        }

        protected override void DoStart()
        {
            base.DoStart();
            ((IImportResultView)View).ShowReport();
        }

        protected override void DoApplyChanges()
        {
        }

        protected override void DoCancelChanges()
        {
        }
    }

    /// <summary>
    /// Ends the import: writes the import file in the format of the settings (when the wizard was
    /// asked to) and shows where.
    /// </summary>
    public class ImportTerminatePresenter : ImportPresenterBase
    {
        private readonly bool _standAlone;

        public ImportTerminatePresenter(ImportContext context, bool standAlone)
            : base(context)
        {
            _standAlone = standAlone;
        }

        public override bool CanShowTitle
        {
            get { return true; }
        }

        public override bool HasOptions
        {
            get { return false; }
        }

        protected override void DoStart()
        {
            base.DoStart();
            var view = (IImportTerminateView)View;
            view.IsInteractive = _standAlone;
            if (!Context.GenerateImportFile)
                return;
            view.IsWorking = true;
            StartLongRunningProcess();
            try
            {
                var importer = new ProjectImporter(Context.Engine, Context.Project);
                Context.ImportFilePath = Context.Config.AppConfig.ImportFileFormat == FileFormat.Txt ? importer.SaveToTxt() : importer.SaveToXml();
                view.DocumentId = Context.ImportFilePath;
            }
            finally
            {
                StopLongRunningProcess();
                view.IsWorking = false;
            }
        }

        protected override void DoApplyChanges()
        {
        }

        protected override void DoCancelChanges()
        {
            Context.ImportFilePath = null;
        }
    }
}
