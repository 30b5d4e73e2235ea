/*
 * Lays out the wizard frame and drives the import wizard through ImportShellPresenter. The buttons
 * call Previous, Next and Cancel, and the presenter, attached on load, answers through ShowStage,
 * ShowTitle, Notify and UpdateCommands. ucWizardShell holds the layout and the calls both wizards
 * share; ucImportShell adds the import button wiring and its command state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.Processing.Import;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.UI;

namespace Lorsatro.SELDATRA.UI.Import
{
    /// <summary>
    /// The frame of the import wizard: the title, the current stage, a message line and the
    /// Précédent / Suivant / Annuler buttons, which drive the shell presenter.
    /// </summary>
    public class ucImportShell : ucWizardShell, IWizardView, IMessageNotifier
    {
        private readonly ImportShellPresenter _presenter;

        public ucImportShell(ImportShellPresenter presenter)
        {
            _presenter = Enforce.NotNull(presenter);
            // The message is hidden before moving, so a notice from the stage being left does not
            // stay, while one raised during the move remains; Cancel keeps it.
            btPrevious.Click += (s, e) => { HideMessage(); _presenter.Previous(); };
            btNext.Click += (s, e) => { HideMessage(); _presenter.Next(); };
            btCancel.Click += (s, e) => _presenter.Cancel();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _presenter.AttachView(this);
        }

        public void UpdateCommands()
        {
            btPrevious.Enabled = _presenter.CanGoPrevious;
            btNext.Enabled = _presenter.CanGoNext;
            // On the last stage Next reads Terminer.
            btNext.Text = _presenter.IsLast ? "Terminer" : "Suivant >";
        }
    }

    /// <summary>
    /// The layout shared by the import and export wizards.
    /// </summary>
    public class ucWizardShell : ucBase
    {
        protected readonly LabelControl lblTitle = new LabelControl { Dock = DockStyle.Top, Height = 28, Padding = new Padding(8, 6, 8, 0) };
        protected readonly Panel pnlStage = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
        protected readonly Label lblMessage = new Label { Dock = DockStyle.Bottom, Height = 36, ForeColor = Color.Red, Visible = false, Padding = new Padding(8, 0, 8, 0) };
        protected readonly SimpleButton btPrevious = new SimpleButton { Text = "< Précédent", Name = "btPrevious", Size = new Size(90, 24) };
        protected readonly SimpleButton btNext = new SimpleButton { Text = "Suivant >", Name = "btNext", Size = new Size(90, 24) };
        protected readonly SimpleButton btCancel = new SimpleButton { Text = "Annuler", Name = "btCancel", Size = new Size(90, 24) };

        public ucWizardShell()
        {
            lblTitle.Appearance.Font = new Font(Font.FontFamily, 10f, FontStyle.Bold);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            // A right-to-left flow puts the first control added at the right, so the row reads
            // Précédent, Suivant, Annuler.
            buttons.Controls.AddRange(new Control[] { btCancel, btNext, btPrevious });
            // The Fill panel goes in first so it is docked last and takes what the title, the
            // message and the button row leave; the message line sits above the buttons.
            Controls.Add(pnlStage);
            Controls.Add(lblMessage);
            Controls.Add(buttons);
            Controls.Add(lblTitle);
        }

        public void Close()
        {
            // Nothing happens when the shell is not on a form.
            FindForm()?.Close();
        }

        public void ShowStage(IView view)
        {
            // Only one stage view is shown at a time, and the view must be a Control.
            pnlStage.Controls.Clear();
            var control = (Control)view;
            control.Dock = DockStyle.Fill;
            pnlStage.Controls.Add(control);
        }

        public void ShowTitle(string title)
        {
            lblTitle.Text = title;
        }

        public void Notify(Severity severity, string message)
        {
            // Information shows in the normal text colour, every other severity in red.
            lblMessage.ForeColor = severity == Severity.Information ? SystemColors.ControlText : Color.Red;
            lblMessage.Text = message;
            lblMessage.Visible = true;
        }

        public void HideMessage()
        {
            lblMessage.Visible = false;
        }
    }
}
