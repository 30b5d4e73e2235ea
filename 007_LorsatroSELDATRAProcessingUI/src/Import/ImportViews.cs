/*
 * Builds the import wizard pages in code, one per stage, each taking its presenter and mostly
 * forwarding user input to it. The stages are the origin choice, the source path or deal, the
 * chapter check tree, the formatting page that hosts the toolbox, and the report and closing
 * pages. ucReportDetail turns a report into grouped message lists through ReportUIBuilder and is
 * reused by the result page. Pages with long work expose write-only IsWorking setters, which
 * change their status text and, on the formatting page, also the base wait state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.Processing.Import;
using Lorsatro.SELDATRA.Reporting;
using Lorsatro.SELDATRA.Storage;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.Structure;

namespace Lorsatro.SELDATRA.Processing.UI.Import
{
    /// <summary>
    /// First stage: where the project comes from (deals with a DIE, a deal number, the disk).
    /// </summary>
    public class ucImportSelectMode : ucBase, IImportSelectModeView
    {
        /// <summary>
        /// The three radios share one panel, so WinForms keeps them mutually exclusive; none is
        /// checked at first.
        /// </summary>
        private readonly RadioButton rbDeals = new RadioButton { Text = "Importer une affaire dont le DIE est disponible", Name = "rbDeals", AutoSize = true };
        private readonly RadioButton rbNumber = new RadioButton { Text = "Importer une affaire par son numéro", Name = "rbNumber", AutoSize = true };
        private readonly RadioButton rbFile = new RadioButton { Text = "Importer un dossier d'appel d'offres depuis le disque", Name = "rbFile", AutoSize = true };

        public ucImportSelectMode(ImportSelectModePresenter presenter)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(16) };
            panel.Controls.Add(new Label { Text = "Origine du dossier à importer :", AutoSize = true, Margin = new Padding(0, 0, 0, 12) });
            panel.Controls.AddRange(new Control[] { rbDeals, rbNumber, rbFile });
            Controls.Add(panel);
            // Each handler reacts only to its own radio becoming checked, so a switch calls
            // SetSelectionMode once and not again for the radio being unchecked.
            rbDeals.CheckedChanged += (s, e) => { if (rbDeals.Checked) presenter.SetSelectionMode(ImportSelectionMode.AvailableDeals); };
            rbNumber.CheckedChanged += (s, e) => { if (rbNumber.Checked) presenter.SetSelectionMode(ImportSelectionMode.Number); };
            rbFile.CheckedChanged += (s, e) => { if (rbFile.Checked) presenter.SetSelectionMode(ImportSelectionMode.File); };
        }

        /// <summary>
        /// Any mode other than File and Number maps to the deals radio.
        /// </summary>
        public void EnableSelectMode(ImportSelectionMode mode, bool enabled)
        {
            (mode == ImportSelectionMode.File ? rbFile : mode == ImportSelectionMode.Number ? rbNumber : rbDeals).Enabled = enabled;
        }
    }

    /// <summary>
    /// Second stage: the tender folder, zip or file (Parcourir...), or the deal to import.
    /// </summary>
    public class ucImportOpen : ucBase, IImportGetProjectFromDiskView
    {
        /// <summary>
        /// An editable drop-down: a path can be typed, or a deal picked from the list.
        /// </summary>
        private readonly ComboBox cbSource = new ComboBox { Name = "cbSource", Width = 520, DropDownStyle = ComboBoxStyle.DropDown };

        public ucImportOpen(ImportOpenPresenter presenter)
        {
            // File mode gets a browse button; any other mode gets the deal list instead.
            bool file = presenter.Mode == ImportSelectionMode.File;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(16), WrapContents = false };
            panel.Controls.Add(new Label { Text = file ? "Dossier d'appel d'offres (dossier, zip ou fichier .xml) :" : "Affaire à importer (numéro) :", AutoSize = true });
            panel.Controls.Add(cbSource);
            // Every text change, whether typed, picked or browsed, is passed on. Deal items read
            // "id - title", and that whole string is what SetSource receives.
            cbSource.TextChanged += (s, e) => presenter.SetSource(cbSource.Text);
            if (file)
            {
                var browse = new SimpleButton { Text = "Parcourir...", Name = "btBrowse", Size = new Size(90, 24) };
                browse.Click += (s, e) =>
                {
                    // Folder picking goes through the File store browser, started at the
                    // presenter's data folder. A cancelled dialog leaves the text unchanged.
                    IStoreBrowser browser = new StoreFactory().GetBrowser("File");
                    browser.InitialContainerId = presenter.DataFolder;
                    IContainer container = browser.SelectContainer();
                    if (container != null)
                        cbSource.Text = container.Id;
                };
                panel.Controls.Add(browse);
            }
            else
                cbSource.Items.AddRange(presenter.ListDeals().Select(d => (object)(d.Id + " - " + d.Title)).ToArray());
            Controls.Add(panel);
        }

        public bool ConfirmDealImport(int dealId)
        {
            // Only Yes returns true; closing the box counts as No.
            return XtraMessageBox.Show(string.Format("Importer le DIE de l'affaire {0} ?", dealId), "ZALVATRO Connect", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }

    /// <summary>
    /// Chapter selection: checked chapters (and their lines) are imported.
    /// </summary>
    public class ucImportSelect : ucBase, IImportSelectView
    {
        private readonly ImportSelectPresenter _presenter;
        private readonly ucProjectTreeViewDX _tree = new ucProjectTreeViewDX { Dock = DockStyle.Fill, Name = "tvSelection" };
        private readonly Label _count = new Label { Dock = DockStyle.Bottom, Height = 24, Name = "lblCount" };

        public ucImportSelect(ImportSelectPresenter presenter)
        {
            _presenter = presenter;
            _tree.ShowCheckBox(true);
            // Searches every tree node for the one whose Tag is the checked item, and its check
            // state decides between SelectNode and UnselectNode. First throws if no node carries
            // that item.
            _tree.AfterCheckNode += (s, e) => { if (_tree.Tree.Nodes.Cast<TreeNode>().SelectMany(Flatten).First(n => n.Tag == e.Node).Checked) _presenter.SelectNode(e.Node); else _presenter.UnselectNode(e.Node); };
            var all = new LinkLabel { Text = "Tout sélectionner", Dock = DockStyle.Bottom, Height = 20 };
            // The link only calls the presenter; the check boxes change when UpdateSelectedNodes
            // runs again.
            all.LinkClicked += (s, e) => _presenter.SelectAllNodes();
            // In this docking order, the tree fills whatever the two bottom strips leave.
            Controls.Add(_tree);
            Controls.Add(all);
            Controls.Add(_count);
        }

        public void UpdateSelectedNodes()
        {
            // The tree is filled only on the first call; later calls just resync the check marks
            // and the count.
            if (_tree.Tree.Nodes.Count == 0)
                _tree.Fill(_presenter.RootNode);
            var selected = _presenter.GetSelectedNodes();
            // Every node's check mark is reset from the presenter's selection, so the tree ends up
            // showing what the presenter holds, not what was clicked.
            _tree.SetChecked(n => selected.Contains(n));
            // Example: 3 unselected chapters out of 10 gives "3 chapitre(s) sur 10 non
            // sélectionné(s)".
            _count.Text = string.Format("{0} chapitre(s) sur {1} non sélectionné(s)", _presenter.UnSelectedChapterCount, _presenter.NbChapter);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The first fill and check pass happen here, once the control is loaded.
            UpdateSelectedNodes();
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Flatten(TreeNode node)
        {
            // Pre-order traversal: each node comes before its children, recursively, so the lookup
            // in the check handler covers every depth.
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));
        }
    }

    /// <summary>
    /// Formatting of the bill of quantities by the rules, then its editing in the toolbox.
    /// </summary>
    public class ucImportProgress : ucBase, IImportProgressView
    {
        private readonly Label _state = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblState", Padding = new Padding(4) };
        private readonly Panel _toolBox = new Panel { Dock = DockStyle.Fill, Name = "pnlToolBox" };

        public ucImportProgress(ImportProgressPresenter presenter)
        {
            // The toolbox panel fills the area under the top status label and stays empty until
            // ShowToolBox is called.
            Controls.Add(_toolBox);
            Controls.Add(_state);
        }

        public bool IsWorking
        {
            set
            {
                _state.Text = value ? "Mise en forme du bordereau en cours..." : "Mise en forme terminée. Clic droit sur une ligne pour la modifier.";
                Wait(value);
            }
        }

        public void EnableEditCommand(bool enabled)
        {
            // Enabling or disabling the host panel applies to whatever toolbox it holds.
            _toolBox.Enabled = enabled;
        }

        public void ShowToolBox(IToolBoxView view)
        {
            // Any earlier toolbox is removed first, so the panel holds one at most.
            _toolBox.Controls.Clear();
            // The view must be a Control; this cast throws otherwise.
            var control = (Control)view;
            control.Dock = DockStyle.Fill;
            _toolBox.Controls.Add(control);
        }

        public bool ConfirmPrevious()
        {
            // Only Yes returns true.
            return XtraMessageBox.Show("Les modifications du bordereau seront perdues. Revenir à l'étape précédente ?", "ZALVATRO Connect", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }

    /// <summary>
    /// The report of the import.
    /// </summary>
    public class ucImportResult : ucBase, IImportResultView
    {
        private readonly ImportResultPresenter _presenter;

        public ucImportResult(ImportResultPresenter presenter)
        {
            _presenter = presenter;
            // No report is shown yet; ShowReport loads the presenter's current report when it is
            // called.
            Detail = new ucReportDetail { Dock = DockStyle.Fill };
            Controls.Add(Detail);
        }

        public ucReportDetail Detail { get; private set; }

        public void ShowReport()
        {
            Detail.SetReport(_presenter.Report);
        }
    }

    /// <summary>
    /// The messages of a report, grouped by severity.
    /// </summary>
    public class ucReportDetail : ucBase, IReportDetailView
    {
        private readonly FlowLayoutPanel _panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Name = "pnlReport" };

        public ucReportDetail()
        {
            Controls.Add(_panel);
        }

        public void SetReport(Report report)
        {
            // Old messages are cleared first, so a second SetReport replaces the content instead
            // of adding to it.
            _panel.Controls.Clear();
            var builder = new ReportUIBuilder(_panel);
            builder.AddErrorMessages(report[ReportSeverity.Error].Select(Format).ToList());
            builder.AddWarningMessages(report[ReportSeverity.Warning].Select(Format).ToList());
            // Debug messages are listed after the Info ones, in the same info group.
            builder.AddInfoMessages(report[ReportSeverity.Info].Concat(report[ReportSeverity.Debug]).Select(Format).ToList());
            // If the builder added no controls, a single line says there is no change.
            if (_panel.Controls.Count == 0)
                _panel.Controls.Add(new Label { Text = "Aucune modification.", AutoSize = true });
        }

        /// <summary>
        /// A message, then each of its details on its own line.
        /// </summary>
        private static string Format(ReportMessage message)
        {
            // Example: a message "A" with details "x" and "y" becomes "A<br>    - x<br>    - y";
            // with no details it is the text alone.
            return message.Text + string.Concat(message.Details.Select(d => "<br>    - " + d.Text));
        }
    }

    /// <summary>
    /// The end of the import: the import file written.
    /// </summary>
    public class ucImportTerminate : ucBase, IImportTerminateView
    {
        private readonly Label _state = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(16, 16, 16, 0), Text = "Import terminé.", Name = "lblState" };
        private readonly TextBox _document = new TextBox { Dock = DockStyle.Top, ReadOnly = true, Name = "tbDocument" };

        public ucImportTerminate(ImportTerminatePresenter presenter)
        {
            // Both controls dock to the top; the label, added last, ends up above the document
            // box.
            Controls.Add(_document);
            Controls.Add(_state);
        }

        public bool IsWorking
        {
            // Only the text changes; this page does not call the base Wait.
            set { _state.Text = value ? "Ecriture du fichier d'import..." : "Import terminé. Fichier d'import :"; }
        }

        public bool IsInteractive
        {
            // Disabling greys out the path box; it stays read-only either way.
            set { _document.Enabled = value; }
        }

        public string DocumentId
        {
            set { _document.Text = value; }
        }
    }
}
