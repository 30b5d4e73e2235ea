/*
 * Shows a bill-of-quantities tree in a WinForms TreeView. Fill rebuilds the whole tree from a root
 * ITreeNode, and SetChecked applies a check rule to every node. The select and user-check events
 * are passed on with the ITreeNode of the node concerned.
 */
using System;
using System.Windows.Forms;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.Structure;

namespace Lorsatro.SELDATRA.UI.Common
{
    /// <summary>
    /// The tree of a bill of quantities: one node per line ("N° de prix - Désignation"), each
    /// TreeNode's Tag being its ITreeNode.
    /// </summary>
    public class ucProjectTreeViewDX : ucBase
    {
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, Name = "tvProject" };

        public ucProjectTreeViewDX()
        {
            Controls.Add(_tree);
            // Every node comes from CreateNode with its Tag set, so the cast holds; selections
            // made in code raise the event too.
            _tree.AfterSelect += (s, e) => OnAfterSelectNode((ITreeNode)e.Node.Tag);
            // Checks set in code, as by SetChecked, come with Action Unknown and are dropped, so
            // only user clicks and keys reach AfterCheckNode.
            _tree.AfterCheck += (s, e) => { if (e.Action != TreeViewAction.Unknown && AfterCheckNode != null) AfterCheckNode(this, new AfterSelectNodeEventArgs((ITreeNode)e.Node.Tag)); };
        }

        public event EventHandler<AfterSelectNodeEventArgs> AfterSelectNode;

        /// <summary>
        /// Raised when the user checks or unchecks a node.
        /// </summary>
        public event EventHandler<AfterSelectNodeEventArgs> AfterCheckNode;

        public TreeView Tree
        {
            get { return _tree; }
        }

        public void ShowCheckBox(bool show)
        {
            _tree.CheckBoxes = show;
        }

        public void Fill(ITreeNode root)
        {
            // BeginUpdate and EndUpdate hold back repainting while the old nodes are removed and
            // the new ones are built and expanded.
            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            _tree.Nodes.Add(CreateNode(root));
            _tree.ExpandAll();
            _tree.EndUpdate();
        }

        public void Empty()
        {
            _tree.Nodes.Clear();
        }

        /// <summary>
        /// Checks the nodes that check says, leaving the others unchecked.
        /// </summary>
        public void SetChecked(Func<ITreeNode, bool> check)
        {
            SetChecked(_tree.Nodes, check);
        }

        private static void SetChecked(TreeNodeCollection nodes, Func<ITreeNode, bool> check)
        {
            foreach (TreeNode node in nodes)
            {
                // Parents are set before their children, depth first.
                node.Checked = check((ITreeNode)node.Tag);
                SetChecked(node.Nodes, check);
            }
        }

        private static TreeNode CreateNode(ITreeNode node)
        {
            // A node whose Tag is not a ComWorkItemBase gets an empty caption.
            var treeNode = new TreeNode(GetCaption(node.Tag as ComWorkItemBase)) { Tag = node };
            foreach (ITreeNode child in node.Children)
                treeNode.Nodes.Add(CreateNode(child));
            return treeNode;
        }

        private static string GetCaption(ComWorkItemBase workItem)
        {
            if (workItem == null)
                return string.Empty;
            string number = workItem.PriceNumber.Current.Value;
            // Price number 3.1 with designation Béton gives "3.1 - Béton"; an empty number gives
            // just "Béton".
            return string.IsNullOrEmpty(number) ? workItem.Designation.Current.Value : number + " - " + workItem.Designation.Current.Value;
        }

        private void OnAfterSelectNode(ITreeNode node)
        {
            if (AfterSelectNode != null)
                AfterSelectNode(this, new AfterSelectNodeEventArgs(node));
        }
    }

    /// <summary>
    /// Carries the ITreeNode for both the select and the check events.
    /// </summary>
    public class AfterSelectNodeEventArgs : EventArgs
    {
        public AfterSelectNodeEventArgs(ITreeNode node)
        {
            Node = node;
        }

        public ITreeNode Node { get; private set; }
    }
}
