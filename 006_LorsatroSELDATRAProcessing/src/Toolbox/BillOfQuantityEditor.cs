/*
 * Edits a bill of quantities in place through a WorkItemEditor and acts only when exactly one line
 * is selected. Each edit is recorded as an undo and redo pair on the _done stack. Undo pops from
 * _done, runs the undo action and pushes onto _undone; Redo does the reverse, and any new edit
 * clears _undone. Type changes swap in a new line object and reselect it, so the selection follows
 * the line through undo and redo. ToolBoxPresenter forwards view commands to the editor and asks a
 * provider for the new chapter's price number and designation on LevelDown.
 */
namespace Lorsatro.SELDATRA.Processing.Toolbox
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.Zalvatro.Domain;

    /// <summary>
    /// The editing of a bill of quantities in the import wizard's toolbox: on the selected line, a
    /// level up or down (into a new chapter), a change into a comment or a chapter. Each change is
    /// recorded in the line's history. Each operation is kept with its reverse, for Undo, Redo and
    /// DiscardAll.
    /// </summary>
    public class BillOfQuantityEditor : IBillOfQuantityEditor
    {
        private readonly WorkItemEditor _editor = EditorFactory.EditWorkItem();
        /// <summary>
        /// Each tuple holds the undo action in Item1 and the redo action in Item2.
        /// </summary>
        private readonly Stack<Tuple<Action, Action>> _done = new Stack<Tuple<Action, Action>>();
        /// <summary>
        /// Holds operations undone and not yet redone; Done clears it on each new edit.
        /// </summary>
        private readonly Stack<Tuple<Action, Action>> _undone = new Stack<Tuple<Action, Action>>();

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
            get { return _done.Count > 0; }
        }

        public bool CanRedo
        {
            get { return _undone.Count > 0; }
        }

        private ComWorkItemBase Selected
        {
            // Commands apply to one line only: with zero or several lines selected, Selected is
            // null and every edit command reports unavailable.
            get { return CurrentSelection.SelectedCount == 1 ? CurrentSelection.First() : null; }
        }

        public bool IsCommandAvailable(BillOfQuantityEditCommand command)
        {
            // Undo, Redo and DiscardAll depend only on the stacks, not on the selection.
            if (command == BillOfQuantityEditCommand.Undo || command == BillOfQuantityEditCommand.DiscardAll)
                return CanUndo;
            if (command == BillOfQuantityEditCommand.Redo)
                return CanRedo;
            ComWorkItemBase item = Selected;
            if (item == null)
                return false;
            switch (command)
            {
                case BillOfQuantityEditCommand.LevelUp:
                    // Only a line inside a chapter that itself has a parent can move up; it then
                    // lands just after that chapter, in the chapter's parent.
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
            // The index is captured before the move so that undo can put the line back at its old
            // position.
            int index = parent.WorkItems.IndexOf(item);
            // The position is computed each time the action runs: with the parent chapter at index
            // 2 in the grandparent, the line goes to index 3, right after it.
            Action redo = () => _editor.Move(item, grandParent, grandParent.WorkItems.IndexOf(parent) + 1);
            redo();
            return Done(() => _editor.Move(item, parent, index), redo);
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
            // The new chapter takes the line's level, and the line becomes its only child. The
            // chapter is created once, so redo reinserts the same object.
            var chapter = new ComChapterItem(new ChapterItem { PriceNumber = newChapterPriceNumber, Designation = newChapterDesignation }, parent, item.Level.Current.Value);
            Action redo = () => { parent.InsertChild(index, chapter); _editor.Move(item, chapter, 0); };
            redo();
            // Undo first moves the line back to its old index, which leaves the chapter empty, and
            // then deletes the chapter.
            return Done(() => { _editor.Move(item, parent, index); _editor.Delete(chapter); }, redo);
        }

        public bool TransformToComment()
        {
            return Transform(BillOfQuantityEditCommand.ChangeToComment, item => new ComCommentItem(item));
        }

        public bool TransformToChapter()
        {
            // The new chapter copies the comment's price number and designation and keeps the
            // comment's parent and level.
            return Transform(BillOfQuantityEditCommand.ChangeToChapter,
                item => new ComChapterItem(new ChapterItem { PriceNumber = item.PriceNumber.Current.Value, Designation = item.Designation.Current.Value }, item.Parent.Current.Value, item.Level.Current.Value));
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            Tuple<Action, Action> operation = _done.Pop();
            operation.Item1();
            _undone.Push(operation);
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            Tuple<Action, Action> operation = _undone.Pop();
            operation.Item2();
            _done.Push(operation);
        }

        public void DiscardAll()
        {
            // Undoes every recorded operation from newest to oldest; each one ends up on _undone,
            // so Redo can replay them all in order.
            while (CanUndo)
                Undo();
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
            // The old type is read before the change so that undo can restore it on the original
            // object.
            ComWorkItemType oldType = item.ItemType.Current.Value;
            ComWorkItemBase replacement = null;
            // The converter's result is captured through the callback, and ChangeType records the
            // change as a manual one.
            _editor.ChangeType(item, i => replacement = convert(i), ManualChangeProvider.Instance);
            ComWorkItemType newType = replacement.ItemType.Current.Value;
            Select(replacement);
            // Both actions call Replace with the objects swapped: undo puts the original line back
            // with its old type, and redo puts the replacement back with its new type.
            return Done(() => Replace(replacement, item, oldType), () => Replace(item, replacement, newType));
        }

        /// <summary>
        /// Puts by, of the given type, in the place of item (a comment shares the type cell of the
        /// price it was made from) and selects it.
        /// </summary>
        private void Replace(ComWorkItemBase item, ComWorkItemBase by, ComWorkItemType type)
        {
            // The callback ignores its argument and returns by, so ChangeType reinstates an
            // existing object instead of building a new one. This keeps the objects held by the
            // stored undo and redo actions the same as those in the tree.
            _editor.ChangeType(item, i => { by.ItemType.Current.Value = type; return by; }, ManualChangeProvider.Instance);
            Select(by);
        }

        private void Select(ComWorkItemBase item)
        {
            CurrentSelection.Clear();
            CurrentSelection.Add(item);
        }

        private bool Done(Action undo, Action redo)
        {
            _done.Push(Tuple.Create(undo, redo));
            // After undoing A and then making edit B, A can no longer be redone.
            _undone.Clear();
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
            // A null work item just clears the selection, which makes every edit command
            // unavailable.
            Editor.CurrentSelection.Clear();
            if (workItem != null)
                Editor.CurrentSelection.Add(workItem);
        }

        /// <summary>
        /// Runs a command on the selection (Undo, Redo, DiscardAll on the editor's operations);
        /// LevelDown asks the chapter to create from the provider.
        /// </summary>
        public bool Execute(BillOfQuantityEditCommand command, IChapterInfoProvider chapterInfo)
        {
            switch (command)
            {
                case BillOfQuantityEditCommand.LevelUp:
                    return Editor.LevelUp();
                case BillOfQuantityEditCommand.LevelDown:
                    string priceNumber, designation;
                    // If the provider returns false, LevelDown is not called and the command
                    // reports false.
                    return chapterInfo.GetPriceNumberDesignation(out priceNumber, out designation) && Editor.LevelDown(priceNumber, designation);
                case BillOfQuantityEditCommand.ChangeToComment:
                    return Editor.TransformToComment();
                case BillOfQuantityEditCommand.ChangeToChapter:
                    return Editor.TransformToChapter();
                case BillOfQuantityEditCommand.Undo:
                    // Undo, Redo and DiscardAll report true even when their stack was empty and
                    // nothing changed.
                    Editor.Undo();
                    return true;
                case BillOfQuantityEditCommand.Redo:
                    Editor.Redo();
                    return true;
                case BillOfQuantityEditCommand.DiscardAll:
                    Editor.DiscardAll();
                    return true;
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
