/*
 * Hosts an export wizard in a modal dialog. Show first builds a processing engine from the stored
 * execution context, then wraps it with the project and target path in an export context for a
 * shell presenter. The presenter's user control fills the form, and its Cancelled and Terminated
 * events set the dialog result that ends ShowDialog. InitWizard must run before ShowDialog,
 * because the form holds no wizard controls until it does.
 */
using System;
using System.ComponentModel;
using Lorsatro.SELDATRA.Processing;
using System.Windows.Forms;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Processing.Export.Wizard;
using Lorsatro.SELDATRA.Processing.Import;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.SELDATRA.UI.Export;

namespace Lorsatro.SELDATRA.UI.Import
{
    public class frmExportWizard : frmBase, IExportWizardView
    {
        private IContainer components = null;
        private readonly ExecContext _execContext;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportWizard));
            this.SuspendLayout();
            // 
            // frmExportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 473);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmExportWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export d\'un dossier d\'appel d\'offres vers SCRIBE";
            this.ResumeLayout(false);

        }

        #endregion
        public frmExportWizard(ExecContext execContext)
        {
            InitializeComponent();
            _execContext = execContext;
        }

        /// <summary>
        /// Initializes the loader before the engine is created, then chains engine, context,
        /// presenter and view in that order, since each one is built from the previous one.
        /// </summary>
        private void InitWizard(ComProject project, string exportFilePath)
        {
            API.ZalvatroLoader.Initialize();

            var engine = new ProcessingEngine(_execContext);

            var context = new ExportContext(engine, project, exportFilePath);

            var presenter = new ExportShellPresenter(context);

            var ucExportShell = new ucExportShell(presenter) { Dock = DockStyle.Fill };
            // The handlers are attached before the dialog opens, so the presenter can end the
            // dialog at any step.
            presenter.Cancelled += presenter_OnCancelled;
            presenter.Terminated += presenter_OnTerminated;

            Controls.Add(ucExportShell);
        }

        private void presenter_OnCancelled(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            DialogResult = DialogResult.Cancel;
        }

        private void presenter_OnTerminated(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns true only when the dialog closed with OK, which the Terminated handler sets. A
        /// cancel, or any other way of closing the window, gives false.
        /// </summary>
        public bool Show(ComProject project, string exportFilePath)
        {
            InitWizard(project, exportFilePath);

            return ShowDialog() == DialogResult.OK;
        }
    }
}
