namespace Lorsatro.SELDATRA.Processing.Import
{
    using System.Collections.Generic;

    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.Structure;

    /// <summary>
    /// The rest of the chapter selection: every line starts selected; it has no options.
    /// </summary>
    public partial class ImportSelectPresenter
    {
        public override bool HasOptions
        {
            get { return false; }
        }

        private IEnumerable<ITreeNode> InitializeSelection()
        {
            return RootNode.FlattenTree(false);
        }
    }

    /// <summary>
    /// The tree of nodes of a work item and its lines; each node's Tag is its work item.
    /// </summary>
    public class TreeNodeBuilder
    {
        public ITreeNode GetTreeNodeFrom(ComWorkItemBase workItem)
        {
            ITreeNode node = new SimpleTreeNode { Tag = workItem };
            var group = workItem as ComGroupItemBase;
            if (group != null)
                foreach (ComWorkItemBase child in group.WorkItems)
                    node.AddChild(GetTreeNodeFrom(child));
            return node;
        }
    }
}
