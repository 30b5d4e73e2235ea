/*
 * Structure rules that delete, retype, move or renumber lines of the bill. The per-line rules
 * derive from FormatRuleBase, whose loop walks a snapshot of the flat list and skips lines no
 * longer in the tree, so a rule may delete or move lines while it runs. The other rules implement
 * Format directly and take their own snapshots before editing. Moves and type changes go through
 * the work item editor, and type changes name the rule as change provider. Each rule reports
 * either once per changed line or chapter, or once for the whole bill.
 */
namespace Lorsatro.SELDATRA.Processing.Formatter
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Editor;
    using Lorsatro.SELDATRA.Reporting;

    // The format rules that change the structure of the bill of quantities: the import modes of
    // chapters and comments, the mandatory chapter, the maximum level, and the price numbers
    // that must be given (renumbered within the configured scope).

    /// <summary>
    /// ChapterImportMode Exclude: each chapter is deleted with its lines.
    /// </summary>
    public class ChapterDeleteRule : FormatRuleBase<ComChapterItem>
    {
        protected override FormatRuleAction Apply(ComChapterItem workItem)
        {
            // Deletes the chapter whole. If that removes its nested chapters from the tree,
            // IsInTree makes the base loop skip them, so only the outermost deleted chapter is
            // reported.
            EditorFactory.EditWorkItem().Delete(workItem);
            return FormatRuleAction.ItemDeleted;
        }

        protected override string GetChangeProviderName() { return FormatRes.ChapterDeleteRule; }
        protected override string GetReportMessage(ComChapterItem workItem) { return string.Format(FormatRes.ChapterDeleteDetail, Describe(workItem)); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Warning; }
        protected override string GetReportSummary() { return string.Format(FormatRes.ChapterDeleteSummary, "#count#"); }
    }

    /// <summary>
    /// ChapterImportMode Change: each chapter becomes a comment line, followed by its lines one
    /// level up.
    /// </summary>
    public class ChapterToCommentRule : FormatRuleBase<ComChapterItem>
    {
        protected override FormatRuleAction Apply(ComChapterItem workItem)
        {
            WorkItemEditor editor = EditorFactory.EditWorkItem();
            ComGroupItemBase parent = workItem.Parent.Current.Value;
            // The children are placed right after the chapter, in their own order: with the
            // chapter at index 2 and children A and B, A goes to index 3 and B to index 4.
            int index = parent.WorkItems.IndexOf(workItem);
            // The snapshot is needed because each Move takes a child out of the list being walked.
            foreach (ComWorkItemBase child in workItem.WorkItems.ToList<ComWorkItemBase>())
                editor.Move(child, parent, ++index);
            // The chapter is emptied before its type changes. Nested chapters that moved up stay
            // in the tree, so the base loop reaches and converts them as well.
            editor.ChangeType(workItem, item => new ComCommentItem(item), this);
            return FormatRuleAction.ItemTypeChanged;
        }

        protected override string GetChangeProviderName() { return FormatRes.ChapterToCommentRule; }
        protected override string GetReportMessage(ComChapterItem workItem) { return string.Format(FormatRes.ChapterToCommentDetail, Describe(workItem)); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        protected override string GetReportSummary() { return string.Format(FormatRes.ChapterToCommentSummary, "#count#"); }
    }

    /// <summary>
    /// CommentImportMode Exclude: each comment line is deleted.
    /// </summary>
    public class CommentDeleteRule : FormatRuleBase<ComCommentItem>
    {
        protected override FormatRuleAction Apply(ComCommentItem workItem)
        {
            // Every comment line is deleted with no condition and reported as a warning.
            EditorFactory.EditWorkItem().Delete(workItem);
            return FormatRuleAction.ItemDeleted;
        }

        protected override string GetChangeProviderName() { return FormatRes.CommentDeleteRule; }
        protected override string GetReportMessage(ComCommentItem workItem) { return string.Format(FormatRes.CommentDeleteDetail, Describe(workItem)); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Warning; }
        protected override string GetReportSummary() { return string.Format(FormatRes.CommentDeleteSummary, "#count#"); }
    }

    /// <summary>
    /// CommentImportMode Change: each comment line becomes a price line with the default quantity
    /// and unit.
    /// </summary>
    public class CommentToPriceRule : FormatRuleBase<ComCommentItem>
    {
        /// <summary>
        /// The default quantity and unit, given unchanged to every comment line that becomes a
        /// price line.
        /// </summary>
        private readonly double _quantity;
        private readonly string _unit;

        public CommentToPriceRule(double quantity, string unit)
        {
            _quantity = quantity;
            _unit = unit;
        }

        protected override FormatRuleAction Apply(ComCommentItem workItem)
        {
            // The lambda builds the price line from the old comment, so ChangeType can swap the
            // line while recording this rule as change provider.
            EditorFactory.EditWorkItem().ChangeType(workItem, item => new ComPriceItem(item, _quantity, _unit), this);
            return FormatRuleAction.ItemTypeChanged;
        }

        protected override string GetChangeProviderName() { return FormatRes.CommentToPriceRule; }
        protected override string GetReportMessage(ComCommentItem workItem) { return string.Format(FormatRes.CommentToPriceDetail, Describe(workItem)); }
        protected override ReportSeverity GetReportSeverity() { return ReportSeverity.Info; }
        protected override string GetReportSummary() { return string.Format(FormatRes.CommentToPriceSummary, "#count#"); }
    }

    /// <summary>
    /// ChapterMandatory: a bill without any chapter gets one, named after the bill, holding all
    /// its lines.
    /// </summary>
    public class ChapterMandatoryRule : IFormatRule
    {
        public void Format(ComRootItem root, Report report)
        {
            // A chapter at any depth satisfies the rule, so the bill is left untouched when even
            // one nested chapter exists.
            if (root.GetFlatWorkItemList().OfType<ComChapterItem>().Any())
                return;
            string designation = root.Designation.Current.Value;
            // The new chapter refers to root but is not yet in root's list; it joins only after
            // all lines have moved into it.
            var chapter = new ComChapterItem(new Zalvatro.Domain.ChapterItem { Designation = designation }, root, 1);
            WorkItemEditor editor = EditorFactory.EditWorkItem();
            // Each top-level line goes to the end of the chapter, so order is kept: lines A, B, C
            // become the chapter's lines A, B, C. The snapshot is needed because Move empties
            // root.WorkItems during the loop.
            foreach (ComWorkItemBase workItem in root.WorkItems.ToList<ComWorkItemBase>())
                editor.Move(workItem, chapter, chapter.WorkItems.Count);
            // Index 0 makes the new chapter the first line of root, and the only one, since every
            // other root line was moved into it.
            root.InsertChild(0, chapter);
            // A single entry covers the whole change and is tied to the new chapter's id.
            report.Add(string.Format(FormatRes.ChapterMandatoryDetail, designation), ReportSeverity.Info,
                string.Format(FormatRes.ChapterMandatorySummary, designation), chapter.InternalId.ToString());
        }
    }

    /// <summary>
    /// MaxLevel with MaxLevelAction Bottom: the lines below the maximum level go up to it, each
    /// after the line of the maximum level that held it.
    /// </summary>
    public class LevelByBottomRule : IFormatRule
    {
        private readonly int _maxLevel;

        public LevelByBottomRule(int maxLevel)
        {
            _maxLevel = maxLevel;
        }

        public void Format(ComRootItem root, Report report)
        {
            WorkItemEditor editor = EditorFactory.EditWorkItem();
            // The lines deeper than the maximum are collected, in flat-list order, before anything
            // moves.
            List<ComWorkItemBase> tooDeep = root.GetFlatWorkItemList().Where(w => w.Level.Current.Value > _maxLevel).ToList();
            // Holders are resolved before any move. Moving a line changes its parent and level, so
            // GetHolder called later would climb a different chain.
            Dictionary<ComWorkItemBase, ComWorkItemBase> holders = tooDeep.ToDictionary(w => w, GetHolder);
            // For each holder, this keeps the line last placed after it, so the next line with the
            // same holder goes after that one instead of right after the holder. Holder H with
            // deep lines A then B gives H, A, B.
            var lastMoved = new Dictionary<ComWorkItemBase, ComWorkItemBase>();
            foreach (ComWorkItemBase workItem in tooDeep)
            {
                ComWorkItemBase holder = holders[workItem], previous;
                if (!lastMoved.TryGetValue(holder, out previous))
                    previous = holder;
                ComGroupItemBase parent = holder.Parent.Current.Value;
                // The line becomes a sibling of its holder, at the index just after the previous
                // line placed there.
                editor.Move(workItem, parent, parent.WorkItems.IndexOf(previous) + 1);
                lastMoved[holder] = workItem;
                // One info entry per moved line, all under the structure summary.
                report.Add(FormatRuleBase<ComWorkItemBase>.Describe(workItem), ReportSeverity.Info,
                    string.Format(FormatRes.StructureModifiedSummary, "#count#"), workItem.InternalId.ToString());
            }
        }

        /// <summary>
        /// The line of the maximum level that holds workItem.
        /// </summary>
        private ComWorkItemBase GetHolder(ComWorkItemBase workItem)
        {
            // Climbs parents until the level is at most the maximum. With maximum 2, a line at
            // level 4 climbs to its level-3 parent, and the level-2 grandparent is returned.
            while (workItem.Level.Current.Value > _maxLevel)
                workItem = workItem.Parent.Current.Value;
            return workItem;
        }
    }

    /// <summary>
    /// MaxLevel with MaxLevelAction Top: while lines lie below the maximum level, the first-level
    /// chapters above them become comment lines and their lines go up one level.
    /// </summary>
    public class LevelByTopRule : IFormatRule, IChangeProvider
    {
        private readonly int _maxLevel;

        public LevelByTopRule(int maxLevel)
        {
            _maxLevel = maxLevel;
        }

        public string Name
        {
            get { return FormatRes.LevelByTopRule; }
        }

        public void Format(ComRootItem root, Report report)
        {
            WorkItemEditor editor = EditorFactory.EditWorkItem();
            ComChapterItem chapter;
            // Only chapters directly under root are examined, and the first one holding a too-deep
            // line at any depth is taken. The search runs again after each conversion, because the
            // promoted lines may now be root chapters that still hold deep lines.
            while ((chapter = root.WorkItems.OfType<ComChapterItem>().FirstOrDefault(c => c.GetFlatWorkItemList().Any(w => w.Level.Current.Value > _maxLevel))) != null)
            {
                int index = root.WorkItems.IndexOf(chapter);
                // Children go to root right after the chapter, in order; the snapshot is needed
                // because Move edits the chapter's list.
                foreach (ComWorkItemBase child in chapter.WorkItems.ToList<ComWorkItemBase>())
                    editor.Move(child, root, ++index);
                // Once emptied, the chapter becomes a comment line, recorded under this rule's
                // Name.
                editor.ChangeType(chapter, item => new ComCommentItem(item), this);
                // One entry per converted chapter, not per line that went up.
                report.Add(FormatRuleBase<ComWorkItemBase>.Describe(chapter), ReportSeverity.Info,
                    string.Format(FormatRes.StructureModifiedSummary, "#count#"), chapter.InternalId.ToString());
            }
        }
    }

    /// <summary>
    /// Renumbers the price lines when one of them breaks the rule (no price number when it is
    /// mandatory, letters when they are not allowed): all of them (scope Global), or those of the
    /// chapter holding it (scope WithinChapter, chapter number "." rank).
    /// </summary>
    public abstract class PriceNumberRuleBase : IFormatRule, IChangeProvider
    {
        private readonly PriceNumberRenumberingScope _scope;

        protected PriceNumberRuleBase(PriceNumberRenumberingScope scope)
        {
            _scope = scope;
        }

        public string Name
        {
            // The scope's enum name is written into the name, so each scope records its changes
            // under its own name.
            get { return string.Format(FormatRes.PriceNumberRenumberingRule, _scope); }
        }

        public void Format(ComRootItem root, Report report)
        {
            // A null number is checked as empty, so the mandatory rule counts it as missing. When
            // no price line is wrong, nothing changes and nothing is reported.
            List<ComPriceItem> wrong = root.GetFlatWorkItemList().OfType<ComPriceItem>().Where(p => IsWrong(p.PriceNumber.Current.Value ?? string.Empty)).ToList();
            if (wrong.Count == 0)
                return;
            if (_scope == PriceNumberRenumberingScope.Global)
            {
                // Global renumbers every price line of the bill in flat-list order, lines that
                // were right included, from 1 with no prefix: three price lines become 1, 2 and 3.
                // A single entry covers the whole bill.
                Renumber(root.GetFlatWorkItemList().OfType<ComPriceItem>(), string.Empty);
                report.Add(GetGlobalDetail(), ReportSeverity.Info, string.Format(FormatRes.PriceNumberModifiedSummary, "#count#"), string.Empty);
                return;
            }
            // Each distinct parent of a wrong line is renumbered once, however many wrong lines it
            // holds. A parent may be root itself, and then root's own price number is the prefix.
            foreach (ComGroupItemBase chapter in wrong.Select(p => p.Parent.Current.Value).Distinct().ToList())
            {
                // Only the parent's direct price lines are renumbered, ranked among themselves;
                // comments and nested chapters are neither counted nor changed.
                Renumber(chapter.WorkItems.OfType<ComPriceItem>(), chapter.PriceNumber.Current.Value);
                // GetLocalDetail returns a format that receives the chapter's description.
                report.Add(string.Format(GetLocalDetail(), FormatRuleBase<ComWorkItemBase>.Describe(chapter)), ReportSeverity.Info,
                    string.Format(FormatRes.PriceNumberModifiedSummary, "#count#"), chapter.InternalId.ToString());
            }
        }

        protected abstract bool IsWrong(string priceNumber);

        protected abstract string GetGlobalDetail();

        protected abstract string GetLocalDetail();

        private void Renumber(IEnumerable<ComPriceItem> priceItems, string prefix)
        {
            WorkItemEditor editor = EditorFactory.EditWorkItem();
            // Ranks count from 1 over the lines given. An empty or null prefix yields the bare
            // rank; otherwise the resource format joins prefix and rank.
            int rank = 0;
            foreach (ComPriceItem priceItem in priceItems.ToList())
            {
                rank++;
                string number = string.IsNullOrEmpty(prefix) ? rank.ToString() : string.Format(FormatRes.PriceNumberConcatString, prefix, rank);
                // A line that already carries its new number is not edited, so no change is
                // recorded for it.
                if (priceItem.PriceNumber.Current.Value != number)
                    editor.SetPriceNumber(priceItem, number, this);
            }
        }
    }

    public class PriceNumberMandatoryRule : PriceNumberRuleBase
    {
        public PriceNumberMandatoryRule(PriceNumberRenumberingScope scope) : base(scope)
        {
        }

        /// <summary>
        /// Whitespace-only numbers count as missing, as empty ones do: "  " is wrong, " 3 " is not.
        /// </summary>
        protected override bool IsWrong(string priceNumber) { return priceNumber.Trim().Length == 0; }
        protected override string GetGlobalDetail() { return FormatRes.PriceNumberMandatoryGlobalDetail; }
        protected override string GetLocalDetail() { return FormatRes.PriceNumberMandatoryLocalDetail; }
    }

    public class PriceNumberNotAlphaNumericRule : PriceNumberRuleBase
    {
        public PriceNumberNotAlphaNumericRule(PriceNumberRenumberingScope scope) : base(scope)
        {
        }

        /// <summary>
        /// Any character other than a digit, a dot or whitespace makes the number wrong: "1.2" and
        /// "1 2" pass, "1.2a" and "1-2" fail, and an empty number passes.
        /// </summary>
        protected override bool IsWrong(string priceNumber) { return Regex.IsMatch(priceNumber, @"[^\d.\s]"); }
        protected override string GetGlobalDetail() { return FormatRes.PriceNumberNotAlphaNumericGlobalDetail; }
        protected override string GetLocalDetail() { return FormatRes.PriceNumberNotAlphaNumericLocalDetail; }
    }
}
