using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// A work item of a bill of quantities, as COM callers see it. Its id (ExternalId) is the
    /// tender row id, e.g. "P@1.2", so that an exported file finds its rows again in the tender.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ComWorkItemBase : IWorkItem
    {
        protected ComWorkItemBase(WorkItemBase source, ComGroupItemBase parent, int level, ComWorkItemType type)
        {
            InternalId = source.InternalId;
            SourceId = source.SourceId;
            ExternalId = source.SourceId;
            Markings = source.Markings;
            Designation = new WorkItemDesignationField(source.Designation ?? string.Empty);
            PriceNumber = new WorkItemPriceNumberField(source.PriceNumber ?? string.Empty);
            Parent = new WorkItemParentField(parent);
            Level = new WorkItemLevelField(level);
            ItemType = new WorkItemTypeField(type);
            History = new WorkItemHistory();
        }

        protected ComWorkItemBase(ComWorkItemBase source, ComGroupItemBase parent)
        {
            InternalId = source.InternalId;
            SourceId = source.SourceId;
            ExternalId = source.ExternalId;
            Markings = source.Markings;
            Designation = source.Designation.Clone();
            PriceNumber = source.PriceNumber.Clone();
            Parent = new WorkItemParentField(parent);
            Level = source.Level.Clone();
            ItemType = source.ItemType.Clone();
            History = source.History.Clone();
        }

        /// <summary>
        /// The same item under another type (a format rule changes a chapter into a comment, a
        /// comment into a price): its cells, with their original values, and its history go on.
        /// </summary>
        protected ComWorkItemBase(ComWorkItemBase source, ComWorkItemType newType)
        {
            InternalId = source.InternalId;
            SourceId = source.SourceId;
            ExternalId = source.ExternalId;
            Markings = source.Markings;
            Designation = source.Designation;
            PriceNumber = source.PriceNumber;
            Parent = source.Parent;
            Level = source.Level;
            ItemType = source.ItemType;
            History = source.History;
            ItemType.Current.Value = newType;
        }

        public Guid InternalId { get; private set; }

        public string SourceId { get; private set; }

        public string ExternalId { get; private set; }

        public string Id
        {
            get { return ExternalId; }
        }

        public MarkingCollection<RowMarking> Markings { get; private set; }

        public WorkItemDesignationField Designation { get; private set; }

        public WorkItemPriceNumberField PriceNumber { get; private set; }

        public WorkItemParentField Parent { get; private set; }

        public WorkItemLevelField Level { get; private set; }

        public WorkItemTypeField ItemType { get; private set; }

        public WorkItemHistory History { get; private set; }

        public IChapterItem AsChapter
        {
            get { return this as IChapterItem; }
        }

        public IPriceItem AsPrice
        {
            get { return this as IPriceItem; }
        }

        public IAmountItem AsAmount
        {
            get { return this as IAmountItem; }
        }

        /// <summary>
        /// The filter bit this item answers to in GetFlatWorkItemList.
        /// </summary>
        internal abstract ComWorkItemFilter FilterFlag { get; }

        internal virtual void SetLevel(int level)
        {
            Level.Current.Value = level;
        }

        /// <summary>
        /// A deep copy of the item (and its children) under parent.
        /// </summary>
        public abstract ComWorkItemBase Clone(ComGroupItemBase parent);

        IWorkItemPriceNumber IWorkItem.PriceNumber { get { return PriceNumber; } }
        IWorkItemDesignation IWorkItem.Designation { get { return Designation; } }
        IWorkItemParent IWorkItem.Parent { get { return Parent; } }
        IWorkItemLevel IWorkItem.Level { get { return Level; } }
        IWorkItemType IWorkItem.ItemType { get { return ItemType; } }

        /// <summary>
        /// Wraps a tender work item and, for a group, its children.
        /// </summary>
        internal static ComWorkItemBase Create(WorkItemBase source, ComGroupItemBase parent, int level)
        {
            switch (source.ItemType)
            {
                case WorkItemType.ChapterItem:
                    return new ComChapterItem((ChapterItem)source, parent, level);
                case WorkItemType.PriceItem:
                    return new ComPriceItem((PriceItem)source, parent, level);
                case WorkItemType.AmountItem:
                    return new ComAmountItem((AmountItem)source, parent, level);
                default:
                    return new ComCommentItem(source, parent, level);
            }
        }

        internal static ComNumericValue ToValue(NumericValueDescriptor descriptor)
        {
            return new ComNumericValue(
                descriptor.ValueAsDouble,
                descriptor.IsFormula && descriptor.Formula != null ? new ComFormula(descriptor.Formula.Definition) : null);
        }
    }
}
