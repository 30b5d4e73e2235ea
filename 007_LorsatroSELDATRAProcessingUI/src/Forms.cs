/*
 * Provides three small WinForms pieces for the processing screens: a settings dialog around a
 * property grid, a modal window for a project's documents, and a browser that picks folders or
 * files on disk and opens them from the given store. The settings dialog only reports OK or Cancel
 * and leaves saving to its caller. The browser starts its dialogs at InitialContainerId and
 * returns null when the user cancels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.AXViewer;
using Lorsatro.SELDATRA.Storage;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Processing.UI
{
    /// <summary>
    /// A settings dialog: the settings object in a property grid, Enregistrer / Annuler.
    /// </summary>
    public class frmSettings : XtraForm
    {
        public frmSettings(string title, object settings)
        {
            Text = title;
            ClientSize = new Size(520, 560);
            StartPosition = FormStartPosition.CenterScreen;
            // The property grid edits the settings object in place, so changes stay on it even if
            // the dialog is then cancelled.
            Grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = settings, Name = "pgSettings" };
            var save = new SimpleButton { Text = "Enregistrer", Name = "btSave", DialogResult = DialogResult.OK, Size = new Size(90, 24) };
            var cancel = new SimpleButton { Text = "Annuler", Name = "btCancel", DialogResult = DialogResult.Cancel, Size = new Size(90, 24) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            // With right-to-left flow, Annuler, added first, sits at the right edge and
            // Enregistrer to its left.
            buttons.Controls.AddRange(new Control[] { cancel, save });
            // The grid is added before the bottom-docked button bar, so the bar keeps its strip
            // and the grid fills the rest.
            Controls.Add(Grid);
            Controls.Add(buttons);
            AcceptButton = save;
            CancelButton = cancel;
        }

        public PropertyGrid Grid { get; private set; }
    }

    /// <summary>
    /// The documents of a project (DET, BPX) in a window, positioned on a work item.
    /// </summary>
    public class frmDocumentViewer : XtraForm, IDocumentViewerForm
    {
        public frmDocumentViewer()
        {
            Text = "Documents du dossier";
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Viewer = new DocumentViewer { Dock = DockStyle.Fill };
            Controls.Add(Viewer);
        }

        public DocumentViewer Viewer { get; private set; }

        public void Display(IProject project, string workItemId, ComDocumentType docType)
        {
            Text = "Documents du dossier " + project.Name;
            Viewer.Show(project);
            // Navigation waits for the Shown event, once the window is on screen. With an empty or
            // null work item, the viewer stays on the project as shown.
            if (!string.IsNullOrEmpty(workItemId))
                Shown += (s, e) => Viewer.NavigateTo(project, workItemId, docType);
            // Blocks until the window is closed.
            ShowDialog();
        }
    }

    /// <summary>
    /// Lets the user choose a folder or a file of the disk (the File store).
    /// </summary>
    [StoreName("File")]
    public class FileStoreBrowser : IStoreBrowser
    {
        private readonly IStore _store;

        public FileStoreBrowser(IStore store)
        {
            _store = store;
        }

        public string InitialContainerId { get; set; }

        public IContainer SelectContainer()
        {
            // A cancelled dialog gives null; otherwise the chosen path is opened as a container of
            // the store.
            using (var dialog = new FolderBrowserDialog { SelectedPath = InitialContainerId ?? string.Empty, Description = "Sélectionner le dossier d'appel d'offres" })
                return dialog.ShowDialog() == DialogResult.OK ? _store.OpenContainer(dialog.SelectedPath) : null;
        }

        public IDocument SelectDocument()
        {
            // Without a filter, any file can be chosen.
            return SelectDocument("Tous les fichiers (*.*)|*.*");
        }

        public IDocument SelectDocument(string filter)
        {
            // CheckFileExists keeps the dialog from accepting a name of a file that does not
            // exist.
            using (var dialog = new OpenFileDialog { InitialDirectory = InitialContainerId ?? string.Empty, Filter = filter, CheckFileExists = true })
                return dialog.ShowDialog() == DialogResult.OK ? _store.OpenDocument(dialog.FileName) : null;
        }
    }
}
