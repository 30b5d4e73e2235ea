/*
 * Runs the export wizard in the shared wizard layout with no way back. Previous stays hidden,
 * while Next and Cancel call the presenter. The presenter, attached on load, updates the buttons
 * and the Next caption.
 */
using System;
using Lorsatro.SELDATRA.Processing.Export.Wizard;
using Lorsatro.SELDATRA.UI.Import;

namespace Lorsatro.SELDATRA.UI.Export
{
    /// <summary>
    /// The frame of the export wizard (the layout of the import wizard's), driving the export shell
    /// presenter.
    /// </summary>
    public class ucExportShell : ucWizardShell, IExportShellView
    {
        private readonly ExportShellPresenter _presenter;

        public ucExportShell(ExportShellPresenter presenter)
        {
            _presenter = Enforce.NotNull(presenter);
            btPrevious.Visible = false;
            lblTitle.Text = "Export des prix vers le dossier d'appel d'offres";
            btNext.Click += (s, e) => _presenter.Next();
            btCancel.Click += (s, e) => _presenter.Cancel();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _presenter.AttachView(this);
        }

        public void UpdateCommands()
        {
            btNext.Enabled = _presenter.CanGoNext;
            // Cancel is off at the final stage, leaving only Next.
            btCancel.Enabled = !_presenter.IsFinal;
        }

        public void SetNextCommandCaption(string caption)
        {
            btNext.Text = caption;
        }
    }
}
