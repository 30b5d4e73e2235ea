/*
 * Shows the bill of quantities being edited as a tree and turns a right click on a line into a
 * context menu of edit commands. The tree is built from the presenter's editor root, and selecting
 * a node forwards its tagged work item to the presenter. On a right click the node is selected
 * first, the menu is rebuilt from what the editor allows at that moment, and then it is shown at
 * the click point. Each menu item runs its command through the presenter, with this control as the
 * chapter info provider, and the tree is rebuilt only when the presenter reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Domain;
using Lorsatro.SELDATRA.Processing.Import;
using Lorsatro.SELDATRA.Processing.Toolbox;
using Lorsatro.SELDATRA.UI;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.Structure;

namespace Lorsatro.SELDATRA.Processing.UI.Editor
{
    /// <summary>
    /// The toolbox of the import wizard: the tree of the bill of quantities being edited; a right
    /// click on a line opens the commands available on it, with Undo, Redo and DiscardAll.
    /// </summary>
    public class ucToolBox : ucBase, IToolBoxView, IChapterInfoProvider
    {
        private readonly ToolBoxPresenter _presenter;
        /// <summary>
        /// The only tree control. Its nodes carry the work items in Tag, which the selection
        /// handler reads as ComWorkItemBase and UpdateCommands reads as ITreeNode.
        /// </summary>
        private readonly ucProjectTreeViewDX _tree = new ucProjectTreeViewDX { Dock = DockStyle.Fill, Name = "tvToolBox" };

        public ucToolBox(ToolBoxPresenter presenter)
        {
            // The presenter is checked at construction because every handler below goes through
            // it.
            _presenter = Enforce.NotNull(presenter);
            Controls.Add(_tree);
            // The `as` cast hands null to the presenter when a node's Tag is not a
            // ComWorkItemBase.
            _tree.AfterSelectNode += (s, e) => _presenter.Select(e.Node.Tag as ComWorkItemBase);
            _tree.Tree.NodeMouseClick += OnNodeMouseClick;
            // The tree is filled at once, so it shows the editor's root as soon as the control
            // exists.
            RefreshNodes();
        }

        /// <summary>
        /// The view keeps no pending state, because commands go straight to the presenter, so there
        /// is nothing to apply or cancel here.
        /// </summary>
        public void ApplyChanges()
        {
        }

        public void CancelChanges()
        {
        }

        /// <summary>
        /// The view itself answers the chapter questions, through GetPriceNumberDesignation.
        /// </summary>
        public IChapterInfoProvider GetChapterInfoProvider()
        {
            return this;
        }

        public void RefreshNodes()
        {
            // Builds a fresh node tree from the editor's root and fills the control with it. It
            // runs at construction and after each command the presenter reports done, Undo and
            // DiscardAll included.
            _tree.Fill(new TreeNodeBuilder().GetTreeNodeFrom(_presenter.Editor.Root));
        }

        /// <summary>
        /// The menu of a right click, made anew by UpdateCommands.
        /// </summary>
        public ContextMenu Commands { get; private set; }

        /// <summary>
        /// Makes the menu of the selected line: the commands the editor allows on it, then Undo,
        /// Redo and DiscardAll as it allows them.
        /// </summary>
        public void UpdateCommands()
        {
            // With no selected node, the manager gets a null item and empty text.
            TreeNode selected = _tree.Tree.SelectedNode;
            var manager = new ToolBoxContextMenuManager(selected == null ? null : (ITreeNode)selected.Tag, selected == null ? string.Empty : selected.Text);
            // Only the four structural commands go through the manager, in this order, and only
            // when the editor allows them now. The click events below are wired for all four
            // whether registered or not.
            foreach (BillOfQuantityEditCommand command in new[] { BillOfQuantityEditCommand.LevelDown, BillOfQuantityEditCommand.LevelUp, BillOfQuantityEditCommand.ChangeToChapter, BillOfQuantityEditCommand.ChangeToComment })
                if (_presenter.Editor.IsCommandAvailable(command))
                    manager.RegisterCommand(command);
            manager.LevelDownMenuClick += (s, a) => Execute(BillOfQuantityEditCommand.LevelDown);
            manager.LevelUpMenuClick += (s, a) => Execute(BillOfQuantityEditCommand.LevelUp);
            manager.ChangeToChapterMenuClick += (s, a) => Execute(BillOfQuantityEditCommand.ChangeToChapter);
            manager.ChangeToCommentMenuClick += (s, a) => Execute(BillOfQuantityEditCommand.ChangeToComment);
            // Undo, Redo and DiscardAll are appended after the manager's menu is built, so they
            // always sit below the structural commands.
            Commands = manager.GetContextMenu();
            AddCommand(BillOfQuantityEditCommand.Undo, ToolBoxContextMenuRes.Undo);
            AddCommand(BillOfQuantityEditCommand.Redo, ToolBoxContextMenuRes.Redo);
            AddCommand(BillOfQuantityEditCommand.DiscardAll, ToolBoxContextMenuRes.DiscardAll);
        }

        public void UpdateSelectedNodes()
        {
        }

        /// <summary>
        /// Asks the price number and designation of the new chapter.
        /// </summary>
        public bool GetPriceNumberDesignation(out string priceNumber, out string designation)
        {
            // The modal dialog is built in code and disposed on leaving, after its text boxes have
            // been read.
            using (var form = new Form { Text = "Nouveau chapitre", ClientSize = new Size(360, 110), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var number = new TextBox { Location = new Point(110, 10), Width = 240, Name = "tbPriceNumber" };
                var text = new TextBox { Location = new Point(110, 40), Width = 240, Name = "tbDesignation" };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(180, 75) };
                var cancel = new SimpleButton { Text = "Annuler", DialogResult = DialogResult.Cancel, Location = new Point(270, 75) };
                form.Controls.AddRange(new Control[] { new Label { Text = "N° de prix :", Location = new Point(10, 13) }, number, new Label { Text = "Désignation :", Location = new Point(10, 43) }, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Enter and Escape map to OK and Cancel through AcceptButton and CancelButton.
                bool accepted = form.ShowDialog(this) == DialogResult.OK;
                // Both out values are filled even on cancel, so callers must check the returned
                // flag.
                priceNumber = number.Text;
                designation = text.Text;
                return accepted;
            }
        }

        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Other buttons are ignored here and left to the tree's own handling.
            if (e.Button != MouseButtons.Right)
                return;
            // The clicked node is selected before the menu is built, because UpdateCommands reads
            // SelectedNode.
            _tree.Tree.SelectedNode = e.Node;
            UpdateCommands();
            // e.Location is relative to the tree, which matches the control passed to Show.
            Commands.Show(_tree.Tree, e.Location);
        }

        private void AddCommand(BillOfQuantityEditCommand command, string text)
        {
            // A command the editor does not allow now gets no item at all, rather than a disabled
            // one.
            if (_presenter.Editor.IsCommandAvailable(command))
                Commands.MenuItems.Add(text, (s, a) => Execute(command));
        }

        private void Execute(BillOfQuantityEditCommand command)
        {
            // The tree is rebuilt only on a true result; otherwise it stays as it was.
            if (_presenter.Execute(command, GetChapterInfoProvider()))
                RefreshNodes();
        }
    }
}
