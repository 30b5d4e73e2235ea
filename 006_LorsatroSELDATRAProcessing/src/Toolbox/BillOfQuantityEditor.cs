namespace Lorsatro.SELDATRA.Processing.Toolbox
{
    using System;
    using System.Linq;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.Zalvatro.Domain;

    /// <summary>
    /// The editing of a bill of quantities in the import wizard's toolbox: on the selected line, a
    /// level up or down (into a new chapter), a change into a comment or a chapter. Each change is
    /// recorded in the line's history. There is no undo: the wizard's Previous drops the edits.
    /// </summary>
    public class BillOfQuantityEditor : IBillOfQuantityEditor
    {
        private readonly WorkItemEditor _editor = EditorFactory.EditWorkItem();

        public BillOfQuantityEditor(ComRootItem root, IProcessingConfig config, Report report)
        {
            Root = Enforce.NotNull(root);
            CurrentSelection = new ComWorkItemSelection();
        }

        public ComRootItem Root { get; private set; }

        public ComWorkItemSelection CurrentSelection { get; private set; }

        IWorkItemSelection IBillOfQuantityEditor.CurrentSelection
        {
            get { return CurrentSelection; }
        }

        public bool CanUndo
        {
            get { return false; }
        }

        public bool CanRedo
        {
            get { return false; }
        }

        private ComWorkItemBase Selected
        {
            get { return CurrentSelection.SelectedCount == 1 ? CurrentSelection.First() : null; }
        }

        public bool IsCommandAvailable(BillOfQuantityEditCommand command)
        {
            ComWorkItemBase item = Selected;
            if (item == null)
                return false;
            switch (command)
            {
                case BillOfQuantityEditCommand.LevelUp:
                    return item.Parent.Current.Value is ComChapterItem && item.Parent.Current.Value.Parent.Current.Value != null;
                case BillOfQuantityEditCommand.LevelDown:
                    return !(item is ComRootItem);
                case BillOfQuantityEditCommand.ChangeToComment:
                    return item is ComPriceItem;
                case BillOfQuantityEditCommand.ChangeToChapter:
                    return item is ComCommentItem;
                default:
                    return false;
            }
        }

        public bool LevelUp()
        {
            if (!IsCommandAvailable(BillOfQuantityEditCommand.LevelUp))
                return false;
            ComWorkItemBase item = Selected;
            ComGroupItemBase parent = item.Parent.Current.Value;
            ComGroupItemBase grandParent = parent.Parent.Current.Value;
            _editor.Move(item, grandParent, grandParent.WorkItems.IndexOf(parent) + 1);
            return true;
        }

        /// <summary>
        /// Puts the selected line into a new chapter, at its place.
        /// </summary>
        public bool LevelDown(string newChapterPriceNumber, string newChapterDesignation)
        {
            if (!IsCommandAvailable(BillOfQuantityEditCommand.LevelDown))
                return false;
            ComWorkItemBase item = Selected;
            ComGroupItemBase parent = item.Parent.Current.Value;
            int index = parent.WorkItems.IndexOf(item);
            var chapter = new ComChapterItem(new ChapterItem { PriceNumber = newChapterPriceNumber, Designation = newChapterDesignation }, parent, item.Level.Current.Value);
            parent.InsertChild(index, chapter);
            _editor.Move(item, chapter, 0);
            return true;
        }

        public bool TransformToComment()
        {
            return Transform(BillOfQuantityEditCommand.ChangeToComment, item => new ComCommentItem(item));
        }

        public bool TransformToChapter()
        {
            return Transform(BillOfQuantityEditCommand.ChangeToChapter,
                item => new ComChapterItem(new ChapterItem { PriceNumber = item.PriceNumber.Current.Value, Designation = item.Designation.Current.Value }, item.Parent.Current.Value, item.Level.Current.Value));
        }

        public void Undo()
        {
            throw new NotSupportedException("Aucune modification à annuler.");
        }

        public void Redo()
        {
            throw new NotSupportedException("Aucune modification à rétablir.");
        }

        /// <summary>
        /// The edits are made on the lines themselves: nothing is left to apply.
        /// </summary>
        public void Validate()
        {
        }

        /// <summary>
        /// Links between price lines are not edited in the toolbox.
        /// </summary>
        public bool EnablePriceItemLinks()
        {
            return false;
        }

        public bool DisablePriceItemLinks()
        {
            return false;
        }

        private bool Transform(BillOfQuantityEditCommand command, Func<ComWorkItemBase, ComWorkItemBase> convert)
        {
            if (!IsCommandAvailable(command))
                return false;
            ComWorkItemBase item = Selected;
            ComWorkItemBase replacement = null;
            _editor.ChangeType(item, i => replacement = convert(i), ManualChangeProvider.Instance);
            CurrentSelection.Clear();
            CurrentSelection.Add(replacement);
            return true;
        }
    }

    /// <summary>
    /// The presenter of the toolbox view: the edited tree, the selection and the commands.
    /// </summary>
    public class ToolBoxPresenter
    {
        public ToolBoxPresenter(BillOfQuantityEditor editor)
        {
            Editor = Enforce.NotNull(editor);
        }

        public BillOfQuantityEditor Editor { get; private set; }

        public void Select(ComWorkItemBase workItem)
        {
            Editor.CurrentSelection.Clear();
            if (workItem != null)
                Editor.CurrentSelection.Add(workItem);
        }

        /// <summary>
        /// Runs a command on the selection; LevelDown asks the chapter to create from the provider.
        /// </summary>
        public bool Execute(BillOfQuantityEditCommand command, IChapterInfoProvider chapterInfo)
        {
            switch (command)
            {
                case BillOfQuantityEditCommand.LevelUp:
                    return Editor.LevelUp();
                case BillOfQuantityEditCommand.LevelDown:
                    string priceNumber, designation;
                    return chapterInfo.GetPriceNumberDesignation(out priceNumber, out designation) && Editor.LevelDown(priceNumber, designation);
                case BillOfQuantityEditCommand.ChangeToComment:
                    return Editor.TransformToComment();
                case BillOfQuantityEditCommand.ChangeToChapter:
                    return Editor.TransformToChapter();
                default:
                    return false;
            }
        }

        public void ApplyChanges()
        {
            Editor.Validate();
        }
    }
}
