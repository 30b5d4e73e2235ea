/*
 * Lets the user choose which chapters of the original bill of quantity to keep, then rebuilds the
 * project root from that choice. DoStart builds a tree of nodes over BillOfQuantity.OriginalRoot,
 * seeds _selectedNodes from InitializeSelection and counts the chapter nodes. The Select and
 * Unselect methods then edit _selectedNodes in cascades down the tree and refresh the view after
 * each call. DoApplyChanges clones OriginalRoot, installs the clone as the project root and
 * deletes from it each price line whose node is not selected. DoStart must run first, since
 * _selectedNodes and RootNode are null until then.
 */
namespace Lorsatro.SELDATRA.Processing.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Properties;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.Structure;

    /// <summary>
    /// Présentateur qui prend en charge l'action de sélection de chapitres inférieur à celui OS
    /// sélectionné lors de l'initialisation du projet.
    /// </summary>
    public partial class ImportSelectPresenter : ImportPresenterBase
    {
        #region Fields

        /// <summary>
        /// Holds tree nodes, not work items, and the select cascade skips nodes already present.
        /// </summary>
        private List<ITreeNode> _selectedNodes;
        
        private int _nbChapter;

        #endregion

        #region Constructors

        /// <summary>
        /// Crée un nouvelle instance
        /// </summary>
        /// <param name="context">Contexte d'exécution</param>
        public ImportSelectPresenter(ImportContext context)
            : base(context)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Test si le présentateur peut afficher son titre
        /// </summary>
        public override bool CanShowTitle
        {
            get { return true; }
        }

        /// <summary>
        /// Noeud racine à considéré
        /// </summary>
        public ITreeNode RootNode { get; private set; }

        /// <summary>
        /// Nombre de chapitres total
        /// </summary>
        public int NbChapter
        {
            get { return _nbChapter; }
        }

        /// <summary>
        /// Nombre de chapitres dé-selectionnés
        /// </summary>
        public int UnSelectedChapterCount
        {
            get
            {
                // Only chapter nodes count, since the selection also holds the non-chapter
                // descendants added by cascades; with 10 chapters and 7 of them selected, this
                // returns 3.
                int nbSelected = _selectedNodes.Count(node => node.Tag is ComChapterItem);
                return NbChapter - nbSelected;
            }
        }

        /// <summary>
        /// Vue
        /// </summary>
        public IImportSelectView View
        {
            get { return base.View as IImportSelectView; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Retourne le libellé de chapitre pour le noeud
        /// </summary>
        public string GetNodeCaption(ITreeNode node)
        {
            if (node == null)
                return string.Empty;
            
            // Nodes whose Tag is not a work item get an empty caption instead of an error.
            ComWorkItemBase workItem = node.Tag as ComWorkItemBase;
            if (workItem == null)
                return string.Empty;

            return workItem.Designation.Current.Value;
        }

        /// <summary>
        /// Retourne les noeuds sélectionnés
        /// </summary>
        public ITreeNode[] GetSelectedNodes()
        {
            return _selectedNodes.ToArray();
        }

        /// <summary>
        /// Selectionne les noeuds
        /// </summary>
        public void SelectAllNodes()
        {
            // Replaces the selection with every node of the flattened tree, chapters and lines
            // alike, without the checks SelectNode applies.
            _selectedNodes = new List<ITreeNode>(RootNode.FlattenTree(false));
            View.UpdateSelectedNodes();
        }

        /// <summary>
        /// Selectionne un noeud
        /// </summary>
        /// <param name="node">Noeud à sélectionner</param>
        public void SelectNode(ITreeNode node)
        {
            // Only a chapter whose parent is selected, or a first-level chapter, can be picked; a
            // refused node still triggers a view refresh.
            if (CanSelectNode(node))
            {
                SelectNodesCascade(node);
            }

            View.UpdateSelectedNodes();
        }

        /// <summary>
        /// Dé-selectionne tous les noeuds
        /// </summary>
        public void UnselectAllNodes()
        {
            _selectedNodes.Clear();
            View.UpdateSelectedNodes();
        }

        /// <summary>
        /// Dé-selectionne un noeud
        /// </summary>
        /// <param name="node">Noeud à désélectionner</param>
        public void UnselectNode(ITreeNode node)
        {
            // Any chapter can be unselected, whatever its parent's state, and its whole subtree
            // leaves the selection with it.
            if (CanUnselectNode(node))
            {
                UnSelectNodesCascade(node);
            }

            View.UpdateSelectedNodes();
        }
        
        /// <summary>
        /// Exécute l'action
        /// </summary>
        protected override void DoApplyChanges()
        {
            if (_selectedNodes.Count == 0)
                throw new Exception("Vous devez sélectionner au moins un chapitre !");

            SynchronizeRootWithSelection();
        }

        /// <summary>
        /// Annule l'action
        /// </summary>
        protected override void DoCancelChanges()
        {
        }

        /// <summary>
        /// Démarre le présentateur
        /// </summary>
        protected override void DoStart()
        {
            base.DoStart();

            // The tree is built from OriginalRoot, not Root, so each start offers the full
            // original content whatever an earlier apply removed.
            RootNode = BuildVisualTree(Context.Project.BillOfQuantity.OriginalRoot);
            _selectedNodes = new List<ITreeNode>(InitializeSelection());

            _nbChapter = (
                    from ITreeNode node in RootNode.FlattenTree(false)
                    where node.Tag is ComChapterItem
                    select node).Count();
        }

        #endregion

        #region Helpers

        private static ITreeNode BuildVisualTree(ComWorkItemBase workItem)
        {
            TreeNodeBuilder builder = new TreeNodeBuilder();
            return builder.GetTreeNodeFrom(workItem);
        }

        private static bool CanUnselectNode(ITreeNode node)
        {
            return IsChapter(node); 
        }

        private static string FormatWorkItemDescription(ComWorkItemBase workItem)
        {
            // Prefixes the price number when present: number 12 and designation Walls give "12 -
            // Walls", while an empty number gives "Walls" alone.
            string number = string.Empty;
            if (!string.IsNullOrEmpty(workItem.PriceNumber.Current.Value))
            {
                number = workItem.PriceNumber.Current.Value + " - ";
            }

            return number + workItem.Designation.Current.Value;
        }

        private static bool IsChapter(ITreeNode node)
        {
            var workItem = node.Tag as ComWorkItemBase;
            if (workItem != null && workItem is ComChapterItem)
            {
                return true;
            }

            return false;
        }

        private static bool IsFirstLevelItem(ITreeNode node)
        {
            var workItem = node.Tag as ComWorkItemBase;
            if (workItem != null && workItem.Level.Current.Value == 1)
            {
                return true;
            }

            return false;
        }

        private bool CanSelectNode(ITreeNode node)
        {
            // Being a chapter is required in both cases; a level-1 chapter is selectable even when
            // nothing else is selected.
            return IsChapter(node) && (IsParentSelected(node) || IsFirstLevelItem(node)); 
        }

        private bool IsParentSelected(ITreeNode node)
        {
            ComWorkItemBase workItem = node.Tag as ComWorkItemBase;
            // An item without a parent returns false here.
            if (workItem != null && workItem.Parent.Current.Value != null)
            {
                var parentWorkItem = workItem.Parent.Current.Value;
                // The parent is found by comparing each selected node's Tag with the parent work
                // item, both taken from the same original tree.
                return _selectedNodes.Any(x => x.Tag == parentWorkItem);
            }

            return false;
        }

        private void SelectNodesCascade(ITreeNode node)
        {
            if (!_selectedNodes.Any(x => x == node))
            {
                _selectedNodes.Add(node);
            }

            foreach (ITreeNode child in node.Children)
            {
                SelectNodesCascade(child);
            }
        }

        private void SynchronizeRootWithSelection()
        {
            // Starting from a fresh clone of OriginalRoot means lines removed by an earlier apply
            // come back if their nodes are now selected.
            var newRoot = Context.Project.BillOfQuantity.OriginalRoot.Clone(null) as ComRootItem;
            Context.Project.BillOfQuantity.Root = newRoot;

            var items = newRoot.GetFlatWorkItemList();
            // Only price lines are candidates for deletion, so chapters stay in the new root even
            // when unselected. FindAll returns a separate list, so DeleteChild can change the tree
            // while this loop runs.
            var toDeleteWorkItems = new List<ComWorkItemBase>(items).FindAll(
                x => x.ItemType.Current.Value == API.Processing.ComWorkItemType.Price);

            foreach (var workItem in toDeleteWorkItems)
            {
                // Selected nodes hold items of OriginalRoot while these items belong to the clone,
                // so the match uses InternalId rather than reference. Lines without a parent are
                // kept.
                if (!_selectedNodes.Any(x => (x.Tag as ComWorkItemBase).InternalId == workItem.InternalId) &&
                    workItem.Parent.Current.Value != null)
                {
                    workItem.Parent.Current.Value.DeleteChild(workItem);

                    string detail = string.Format(ImportRes.UnSelectDetail, FormatWorkItemDescription(workItem));
                    // Each deletion is reported at Debug severity under a shared summary, grouped
                    // by the deleted line's InternalId.
                    ReportData data = new ReportData(
                        detail, ReportSeverity.Debug)
                        {
                            SummaryText = ImportRes.UnSelectSummary,
                            GroupBy = workItem.InternalId.ToString(),
                        };

                    Context.Report.Add(data);
                }
            }
        }
        
        private void UnSelectNodesCascade(ITreeNode node)
        {
            if (_selectedNodes.Any(x => x == node))
            {
                _selectedNodes.Remove(node);
            }

            // Descendants are visited even when the node itself was not selected, so the whole
            // subtree is cleared.
            foreach (ITreeNode child in node.Children)
            {
                UnSelectNodesCascade(child);
            }
        }

        #endregion
    }
}
