/*
 * Lets the user pick an XML project file, loads it through ZalvatroLoader and fills the tree view
 * with the work-item hierarchy of a clone of the project's bill of quantity. The DET and BPX tabs
 * are shown only when the loaded project holds a document of the matching type. Selecting a tree
 * node moves a viewer to the item's external id when the item has a marking in that viewer's
 * document type. The click handler runs LoadProject before RefreshBillOfQuantity, because the
 * latter reads _comProject. Any exception in either call empties the tree and shows the
 * invalid-project label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Structure;
using SELDATRA.Properties;

namespace SELDATRA
{
    public partial class frmBPX : XtraForm
    {
        private readonly string _dataFolder;
        /// <summary>
        /// Keeps the page while it is detached from tcMain, so AddTabBPX can attach it again.
        /// </summary>
        private readonly XtraTabPage _tabPageBPX;
        private readonly XtraTabPage _tabPageDET;
        private ComProject _comProject;
        private ComWorkItemBase _selectedWorkItem;
        /// <summary>
        /// Mirrors whether the page is currently in tcMain.TabPages, so adding or removing it twice
        /// does nothing.
        /// </summary>
        private bool _tabPageBPXEnabled;
        private bool _tabPageDETEnabled;

        /// <summary>
        /// Chains to the private constructor first, so the controls exist before the folder used as
        /// the dialog's initial directory is stored.
        /// </summary>
        public frmBPX(string dataFolder)
            : this()
        {
            _dataFolder = dataFolder;
        }

        private frmBPX()
        {
            InitializeComponent();
            if (DesignMode)
                return;
            Icon = new Icon(Resources.icon_white, 40, 40);
            ucProjectTreeView.ShowCheckBox(false);
            controleVisuDET.ShowMarkingButtons(false);
            controleVisuBPX.ShowMarkingButtons(false);
            // The page references are saved before removal: both tabs start hidden and come back
            // only through InitTabs.
            _tabPageDET = tpDET;
            _tabPageBPX = tpBPX;
            tcMain.TabPages.Remove(tpDET);
            _tabPageDETEnabled = false;
            tcMain.TabPages.Remove(tpBPX);
            _tabPageBPXEnabled = false;

            InitFormSize();
        }

        /// <summary>
        /// Lazily yields one node per item; BuildWorkItemNode enumerates it to recurse into groups.
        /// </summary>
        private static IEnumerable<ITreeNode> BuildWorkItemCollectionNodes(IEnumerable<ComWorkItemBase> workItems)
        {
            foreach (var workItem in workItems)
                yield return BuildWorkItemNode(workItem);
        }

        /// <summary>
        /// Every item gets a node tagged with itself. Only ComGroupItemBase items get children, so
        /// a group holding two leaf items yields a node with two childless children.
        /// </summary>
        private static ITreeNode BuildWorkItemNode(ComWorkItemBase workItem)
        {
            ITreeNode node = CreateNode(workItem);
            var item = workItem as ComGroupItemBase;
            if (item != null)
                foreach (ITreeNode subNode in BuildWorkItemCollectionNodes(item.WorkItems))
                    node.AddChild(subNode);
            return node;
        }

        private static ITreeNode CreateNode(object tag)
        {
            return new SimpleTreeNode {Tag = tag};
        }

        private static ITreeNode GetTree(ComWorkItemBase rootItem)
        {
            return BuildWorkItemNode(rootItem);
        }

        private void AddTabBPX()
        {
            if (_tabPageBPXEnabled)
                return;
            tcMain.TabPages.Add(_tabPageBPX);
            _tabPageBPXEnabled = true;
        }

        private void AddTabDET()
        {
            if (_tabPageDETEnabled)
                return;
            tcMain.TabPages.Add(_tabPageDET);
            _tabPageDETEnabled = true;
        }

        private void AfterSelectNode(object sender, AfterSelectNodeEventArgs e)
        {
            // A node whose tag is not a work item leaves both viewers where they are.
            _selectedWorkItem = e.Node.Tag as ComWorkItemBase;

            if (_selectedWorkItem == null)
                return;

            // Each viewer is moved when the item has a marking in its document.
            if (_selectedWorkItem.Markings.Any(c => ((MarkingBase) c).Document.Type == DocumentType.Specification))
            {
                controleVisuDET.NavigateTo(_comProject, _selectedWorkItem.ExternalId,
                    EnumConverter.From(DocumentType.Specification));
            }

            if (_selectedWorkItem.Markings.Any(c => ((MarkingBase) c).Document.Type == DocumentType.BillOfQuantity))
            {
                controleVisuBPX.NavigateTo(_comProject, _selectedWorkItem.ExternalId,
                    EnumConverter.From(DocumentType.BillOfQuantity));
            }
        }

        private void bttnChargerDossier_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog
            {
                InitialDirectory = _dataFolder,
                Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                CheckFileExists = true,
                Title = "Sélectionner le dossier d'appel d'offres."
            })
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    // The label is hidden before loading so that a successful reload clears an
                    // earlier error.
                    lblInvalidProject.Visible = false;
                    LoadProject(openFileDialog.FileName);
                    RefreshBillOfQuantity();
                }
                catch (Exception)
                {
                    EmptyBillOfQuantity();
                    lblInvalidProject.Visible = true;
                }
            }
        }

        private void bttnFermer_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EmptyBillOfQuantity()
        {
            ucProjectTreeView.Empty();
        }

        /// <summary>
        /// For example, on a screen 1080 pixels high, Height = 1080*80/100 = 864 and Width =
        /// 864*4/3 = 1152, both in integer arithmetic.
        /// </summary>
        private void InitFormSize()
        {
            int lScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            Height = lScreenHeight*80/100;
            Width = Height*4/3;
        }

        /// <summary>
        /// Adds a tab for each document type present; if neither type is present, the user is
        /// warned and both tabs stay removed.
        /// </summary>
        private void InitTabs()
        {
            bool loaded = false;
            
            if (_comProject.Documents.Any(d => d.Type == DocumentType.Specification))
            {
                AddTabDET();
                loaded = true;
            }

            if(_comProject.Documents.Any(d => d.Type == DocumentType.BillOfQuantity))
            {
                AddTabBPX();
                loaded = true;
            }

            if(!loaded) 
            {
                MessageBox.Show("Aucun document n'est disponible pour ce dossier", "SELDATRA", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void LoadProject(string path)
        {
            // Clears the tabs of a previous project, so that a project lacking one document type
            // does not keep that tab.
            RemoveTabDET();
            RemoveTabBPX();

            var loader = new ZalvatroLoader();
            loader.Unlock(Licensing.EditorName, Licensing.SoftwareName, Licensing.LicenseKey);
            // A result that is not a ComProject becomes null; the Documents access in InitTabs
            // then throws, and the click handler reports this as an invalid project.
            _comProject = loader.Processing.LoadProject(path) as ComProject;

            InitTabs();

            controleVisuDET.Show(_comProject);
            controleVisuBPX.Show(_comProject);
            // Unsubscribing before subscribing keeps one handler attached across repeated loads.
            ucProjectTreeView.AfterSelectNode -= AfterSelectNode;
            ucProjectTreeView.AfterSelectNode += AfterSelectNode;
        }

        private void RefreshBillOfQuantity()
        {
            // The tree is built from a clone of the root rather than from the project's own root
            // item.
            ComRootItem clone =
                ((ComWorkItemBase) _comProject.BillOfQuantity.Root).Clone(null) as ComRootItem;

            var node = GetTree(clone);
            if (node == null)
            {
                throw new NullReferenceException();
            }

            ucProjectTreeView.Fill(node);
        }

        private void RemoveTabBPX()
        {
            if (!_tabPageBPXEnabled)
                return;
            // Removing the page detaches it without disposing it, so the stored reference stays
            // usable for a later AddTabBPX.
            tcMain.TabPages.Remove(_tabPageBPX);
            _tabPageBPXEnabled = false;
        }

        private void RemoveTabDET()
        {
            if (!_tabPageDETEnabled)
                return;
            tcMain.TabPages.Remove(_tabPageDET);
            _tabPageDETEnabled = false;
        }
    }
}
