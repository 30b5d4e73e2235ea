/*
 * Builds a WinForms context menu for a selected tree node. The constructor adds a disabled caption
 * header, RegisterCommand records which edit commands are offered, and GetContextMenu then appends
 * one clickable item per recorded command. Each item's Click is passed on to a matching public
 * event, raised with this manager as sender, so handlers can read SelectedNode from it.
 * RegisterCommand calls must come before GetContextMenu, because the flags are only read there.
 */
using System;
using System.Windows.Forms;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Structure;

namespace Lorsatro.SELDATRA.Processing.UI.Editor
{
    public class ToolBoxContextMenuManager
    {
        private readonly ToolBoxContextMenu _contextMenu;

        /// <summary>
        /// Set by RegisterCommand and read by GetContextMenu; they start false, so a command that
        /// was never registered gets no menu item.
        /// </summary>
        private bool _hasChangeToChapterItem;
        private bool _hasChangeToCommentItem;
        private bool _hasLevelDownItem;
        private bool _hasLevelUpItem;

        public ToolBoxContextMenuManager(ITreeNode selectedNode, string caption)
        {
            SelectedNode = selectedNode;

            _contextMenu = new ToolBoxContextMenu();
            MenuItem header = _contextMenu.MenuItems.Add(caption);
            // Disabled so the caption shows as a title that can't be clicked, above the command
            // items.
            header.Enabled = false;
        }

        /// <summary>
        /// Stored as given; the events carry empty EventArgs, so subscribers find the node through
        /// the sender's SelectedNode.
        /// </summary>
        public ITreeNode SelectedNode { get; private set; }

        /// <summary>
        /// The items always come in the order LevelDown, LevelUp, ChangeToChapter, ChangeToComment,
        /// whatever the order of registration; with no commands registered, the menu holds only the
        /// header.
        /// </summary>
        public ContextMenu GetContextMenu()
        {
            MenuItem item;

            if (_hasLevelDownItem)
            {
                item = _contextMenu.MenuItems.Add(ToolBoxContextMenuRes.LevelDown);
                item.Click += LevelDownItem_Click;
            }

            if (_hasLevelUpItem)
            {
                item = _contextMenu.MenuItems.Add(ToolBoxContextMenuRes.LevelUp);
                item.Click += LevelUpItem_Click;
            }

            if (_hasChangeToChapterItem)
            {
                item = _contextMenu.MenuItems.Add(ToolBoxContextMenuRes.ChangeToChapter);
                item.Click += ChangeToChapterItem_Click;
            }

            if (_hasChangeToCommentItem)
            {
                item = _contextMenu.MenuItems.Add(ToolBoxContextMenuRes.ChangeToComment);
                item.Click += ChangeToCommentItem_Click;
            }

            return _contextMenu;
        }

        public void RegisterCommand(BillOfQuantityEditCommand command)
        {
            // Any other command value falls through with no effect, and registering a command
            // twice just sets the same flag again.
            switch (command)
            {
                case BillOfQuantityEditCommand.LevelUp:
                    _hasLevelUpItem = true;
                    break;
                case BillOfQuantityEditCommand.LevelDown:
                    _hasLevelDownItem = true;
                    break;
                case BillOfQuantityEditCommand.ChangeToComment:
                    _hasChangeToCommentItem = true;
                    break;
                case BillOfQuantityEditCommand.ChangeToChapter:
                    _hasChangeToChapterItem = true;
                    break;
            }
        }

        private void ChangeToChapterItem_Click(object sender, EventArgs e)
        {
            OnChangeToChapterItemClick();
        }

        private void ChangeToCommentItem_Click(object sender, EventArgs e)
        {
            OnChangeToCommentItemClick();
        }

        private void LevelDownItem_Click(object sender, EventArgs e)
        {
            OnLevelDownItemClick();
        }

        private void LevelUpItem_Click(object sender, EventArgs e)
        {
            OnLevelUpItemClick();
        }

        private void OnChangeToChapterItemClick()
        {
            // Copying the event to a local before the null check means that if the last handler
            // unsubscribes between the check and the call, the call does not hit null.
            EventHandler<EventArgs> handler = ChangeToChapterMenuClick;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void OnChangeToCommentItemClick()
        {
            EventHandler<EventArgs> handler = ChangeToCommentMenuClick;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void OnLevelDownItemClick()
        {
            EventHandler<EventArgs> handler = LevelDownMenuClick;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        private void OnLevelUpItemClick()
        {
            EventHandler<EventArgs> handler = LevelUpMenuClick;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }

        public event EventHandler<EventArgs> ChangeToChapterMenuClick;
        public event EventHandler<EventArgs> ChangeToCommentMenuClick;
        public event EventHandler<EventArgs> LevelDownMenuClick;
        public event EventHandler<EventArgs> LevelUpMenuClick;
    }
}
