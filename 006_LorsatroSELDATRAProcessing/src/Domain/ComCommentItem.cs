/*
 * Defines two leaf work items with no children. A comment item wraps any tender row that Create
 * does not map to a chapter, price or amount. It can also be made from an existing item whose type
 * is changing. An amount item is a total line whose tender subtype is mapped to a COM amount type,
 * which in turn picks the filter bit used when listing items. Both follow the same pattern: a
 * constructor from the tender row, a private copy constructor used by Clone, and explicit
 * interface members that forward to base fields.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComCommentItem : ComWorkItemBase, ICommentItem
    {
        /// <summary>
        /// Takes the general WorkItemBase rather than a specific row type, so it accepts any row
        /// kind that Create falls back on.
        /// </summary>
        public ComCommentItem(WorkItemBase source, ComGroupItemBase parent, int level)
            : base(source, parent, level, ComWorkItemType.Comment)
        {
        }

        /// <summary>
        /// Used only by Clone; the base copies the cells and gives the copy the new parent.
        /// </summary>
        private ComCommentItem(ComCommentItem source, ComGroupItemBase parent)
            : base(source, parent)
        {
        }

        /// <summary>
        /// A chapter changed into a comment.
        /// </summary>
        internal ComCommentItem(ComWorkItemBase source)
            : base(source, ComWorkItemType.Comment)
        {
        }

        internal override ComWorkItemFilter FilterFlag
        {
            get { return ComWorkItemFilter.Comment; }
        }

        public override ComWorkItemBase Clone(ComGroupItemBase parent)
        {
            return new ComCommentItem(this, parent);
        }

        IWorkItemPriceNumber ICommentItem.PriceNumber { get { return PriceNumber; } }
        IWorkItemDesignation ICommentItem.Designation { get { return Designation; } }
        IWorkItemParent ICommentItem.Parent { get { return Parent; } }
        IWorkItemLevel ICommentItem.Level { get { return Level; } }
        IWorkItemType ICommentItem.ItemType { get { return ItemType; } }
    }

    /// <summary>
    /// A total line (HT, TVA, TTC, sub-total, summary) of a bill of quantities.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComAmountItem : ComWorkItemBase, IAmountItem
    {
        public ComAmountItem(AmountItem source, ComGroupItemBase parent, int level)
            : base(source, parent, level, ComWorkItemType.Amount)
        {
            // The tender amount is turned into a numeric value, with its formula if it has one, by
            // ToValue in the base class.
            Amount = new WorkItemNumericField(ToValue(source.Amount));
            ItemSubType = ToComAmountType(source.SubType);
        }

        private ComAmountItem(ComAmountItem source, ComGroupItemBase parent)
            : base(source, parent)
        {
            // The copy gets its own cloned amount field rather than the source's instance.
            Amount = source.Amount.Clone();
            ItemSubType = source.ItemSubType;
        }

        public WorkItemNumericField Amount { get; private set; }

        public ComAmountType ItemSubType { get; private set; }

        internal override ComWorkItemFilter FilterFlag
        {
            get
            {
                // Follows ToComAmountType: ExcludingTaxes, VAT, IncludingTaxes and SubTotal have
                // their own bits, while Summary and Unknown both fall to AmountSummary; e.g. a
                // tender Recapitulation row becomes Summary and answers to AmountSummary.
                switch (ItemSubType)
                {
                    case ComAmountType.ExcludingTaxes: return ComWorkItemFilter.AmountExcludingTaxes;
                    case ComAmountType.VAT: return ComWorkItemFilter.AmountVAT;
                    case ComAmountType.IncludingTaxes: return ComWorkItemFilter.AmountIncludingTaxes;
                    case ComAmountType.SubTotal: return ComWorkItemFilter.AmountSubTotal;
                    default: return ComWorkItemFilter.AmountSummary;
                }
            }
        }

        public override ComWorkItemBase Clone(ComGroupItemBase parent)
        {
            return new ComAmountItem(this, parent);
        }

        /// <summary>
        /// Any tender subtype outside the five listed becomes Unknown instead of throwing.
        /// </summary>
        private static ComAmountType ToComAmountType(AmountType type)
        {
            switch (type)
            {
                case AmountType.HT: return ComAmountType.ExcludingTaxes;
                case AmountType.TVA: return ComAmountType.VAT;
                case AmountType.TTC: return ComAmountType.IncludingTaxes;
                case AmountType.SousTotal: return ComAmountType.SubTotal;
                case AmountType.Recapitulation: return ComAmountType.Summary;
                default: return ComAmountType.Unknown;
            }
        }

        IWorkItemAmount IAmountItem.Amount { get { return Amount; } }
    }
}
