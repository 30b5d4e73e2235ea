/*
 * Builds the two export wizard pages in code, both bound to the export shell presenter. The load
 * page writes each typed or browsed path straight into the presenter and asks it to refresh its
 * commands after every change. The project path row appears only when the presenter needs a
 * project. The final page shows the presenter's report, with a warning banner kept hidden until
 * WarningNoScribe is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.Processing.Export.Wizard;
using Lorsatro.SELDATRA.Processing.UI.Import;
using Lorsatro.SELDATRA.UI.Common;

namespace Lorsatro.SELDATRA.Processing.UI.Export
{
    /// <summary>
    /// The load stage of the export: the tender (when the wizard has no project) and the priced
    /// file of the estimating software.
    /// </summary>
    public class ucExportLoad : ucBase, IExportLoadView
    {
        public ucExportLoad(ExportShellPresenter presenter)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(16), WrapContents = false };
            // Only the project row is conditional; the priced file row is always added after it.
            if (presenter.NeedsProject)
                AddPath(panel, "Dossier d'appel d'offres (dossier, zip ou fichier .xml) :", "tbProject", presenter.ProjectPath, true,
                    path => { presenter.ProjectPath = path; presenter.UpdateCommands(); });
            AddPath(panel, "Fichier chiffré du logiciel de devis :", "tbData", presenter.Context.ExportFilePath, false,
                path => { presenter.Context.ExportFilePath = path; presenter.UpdateCommands(); });
            Controls.Add(panel);
        }

        public bool IsWorking
        {
            // Write-only: the shell toggles the base Wait state through it.
            set { Wait(value); }
        }

        private static void AddPath(Control panel, string caption, string name, string value, bool folder, Action<string> changed)
        {
            var text = new TextBox { Name = name, Width = 520, Text = value ?? string.Empty };
            // This fires on every keystroke as well as after browsing, so the presenter also
            // receives partial paths.
            text.TextChanged += (s, e) => changed(text.Text);
            var browse = new SimpleButton { Text = "Parcourir...", Size = new Size(90, 24) };
            browse.Click += (s, e) =>
            {
                // The folder flag picks a folder dialog for the tender, or a file dialog with a
                // text filter for the priced file. Cancelling either one keeps the current text.
                if (folder)
                    using (var dialog = new FolderBrowserDialog())
                        text.Text = dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : text.Text;
                else
                    using (var dialog = new OpenFileDialog { Filter = "Fichiers texte (*.txt)|*.txt|Tous les fichiers (*.*)|*.*" })
                        text.Text = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : text.Text;
            };
            // The caption, box and button stack one above the other in the top-down panel.
            panel.Controls.AddRange(new Control[] { new Label { Text = caption, AutoSize = true }, text, browse });
        }
    }

    /// <summary>
    /// The final stage of the export: its report.
    /// </summary>
    public class ucExportFinal : ucBase, IExportFinalView
    {
        private readonly Label _warning = new Label { Dock = DockStyle.Top, Height = 30, ForeColor = Color.DarkOrange, Visible = false, Name = "lblWarning",
            Text = "Aucun document SCRIBE dans le dossier : aucun document n'est mis à jour." };

        public ucExportFinal(ExportShellPresenter presenter)
        {
            var detail = new ucReportDetail { Dock = DockStyle.Fill };
            Controls.Add(detail);
            // The label is added after the fill-docked detail, the usual WinForms order for the
            // top strip to be laid out first and the fill to take the rest.
            Controls.Add(_warning);
            // The report is read once, when the page is built.
            detail.SetReport(presenter.Context.Report);
        }

        public void WarningNoScribe()
        {
            // This only shows the banner; nothing here hides it again.
            _warning.Visible = true;
        }
    }
}
