/*
 * Runs an import wizard in a modal dialog and, on success, passes the wizard's outcome back to the
 * caller. InitWizard builds a processing engine from the execution context and keeps the resulting
 * import context in a field. It then wires a shell presenter and its view into the form. The
 * presenter's Cancelled and Terminated events set the dialog result. After an OK result, Show
 * reads the project and import file path out of that same context.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Processing.Import;
using Lorsatro.SELDATRA.UI.Common;

namespace Lorsatro.SELDATRA.UI.Import
{
    public class frmImportWizard : frmBase, IImportWizardView
    {
        /// <summary>
        /// Assigned only in InitWizard. Show reads it after ShowDialog, so it is always set by
        /// then.
        /// </summary>
        private ImportContext _context;
        private readonly ExecContext _execContext;

        private IContainer components = null;

        public frmImportWizard(ExecContext execContext)
        {
            InitializeComponent();

            _execContext = execContext;
        }

        private void InitWizard(ComProject project, bool generateImportfile)
        {
            API.ZalvatroLoader.Initialize();

            var engine = new ProcessingEngine(_execContext);

            // The generate-import-file flag is passed into the context, where the presenter's
            // steps can read it.
            _context = new ImportContext(engine, generateImportfile, project);

            var presenter = new ImportShellPresenter(_context);

            var ucImportShell = new ucImportShell(presenter) { Dock = DockStyle.Fill };
            // Subscribed before ShowDialog, so either event can end the modal loop.
            presenter.Cancelled += presenter_OnCancelled;
            presenter.Terminated += presenter_OnTerminated;

            Controls.Add(ucImportShell);
        }

        private void presenter_OnCancelled(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void presenter_OnTerminated(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #region Implementation of IImportWizardView

        /// <summary>
        /// On OK, replaces the caller's project and import file path with the values held in the
        /// context. On any other result, both ref arguments keep what the caller passed in. The
        /// incoming import file path is never read.
        /// </summary>
        public bool Show(ref ComProject project, bool generateImportFile, ref string importFilePath)
        {
            InitWizard(project, generateImportFile);

            if (ShowDialog() == DialogResult.OK)
            {
                project = _context.Project;
                importFilePath = _context.ImportFilePath;

                return true;
            }

            return false;
        }

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportWizard));
            this.SuspendLayout();
            // 
            // frmImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 473);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImportWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import d\'un dossier d\'appel d\'offres";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
