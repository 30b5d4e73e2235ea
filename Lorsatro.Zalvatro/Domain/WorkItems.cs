using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Lorsatro.Collections;

namespace Lorsatro.Zalvatro.Domain
{
    /// <summary>
    /// Both spellings are used by the readers: the short names are aliases of the long ones.
    /// </summary>
    public enum WorkItemType
    {
        Undefined,
        ChapterItem,
        PriceItem,
        CommentItem,
        AmountItem,
        Chapter = ChapterItem,
        Price = PriceItem,
        Comment = CommentItem,
        Amount = AmountItem
    }

    public enum ChapterType
    {
        Chapter
    }

    public enum PriceType
    {
        Normal,
        ForMemory,
        Fixed
    }

    public enum AmountType
    {
        Undefined,
        HT,
        Recapitulation,
        SousTotal,
        TTC,
        TVA
    }

    /// <summary>
    /// One line of the bill of quantities. InternalId tells apart two items read from rows with
    /// the same price number.
    /// </summary>
    public abstract class WorkItemBase
    {
        protected WorkItemBase()
        {
            InternalId = Guid.NewGuid();
            Markings = new MarkingCollection<RowMarking>();
        }

        public Guid InternalId { get; private set; }

        /// <summary>
        /// The row id in the file, e.g. "P@12".
        /// </summary>
        public string SourceId { get; set; }

        public string Designation { get; set; }

        public string PriceNumber { get; set; }

        public MarkingCollection<RowMarking> Markings { get; private set; }

        public abstract WorkItemType ItemType { get; }
    }

    public abstract class GroupItemBase : WorkItemBase
    {
        protected GroupItemBase()
        {
            WorkItems = new WorkItemCollection();
        }

        public WorkItemCollection WorkItems { get; private set; }
    }

    /// <summary>
    /// The top of the tree, which holds the level 1 items.
    /// </summary>
    public class RootItem : GroupItemBase
    {
        public override WorkItemType ItemType
        {
            get { return WorkItemType.Undefined; }
        }
    }

    public class ChapterItem : GroupItemBase
    {
        public ChapterType SubType { get; set; }

        public override WorkItemType ItemType
        {
            get { return WorkItemType.ChapterItem; }
        }
    }

    /// <summary>
    /// The chapter that gathers the prices read at level 0.
    /// </summary>
    public class ChapterLevel0Item : ChapterItem
    {
    }

    public class PriceItem : WorkItemBase
    {
        public PriceItem()
        {
            Quantity = new NumericValueDescriptor();
            UnitPrice = new NumericValueDescriptor();
        }

        public NumericValueDescriptor Quantity { get; private set; }

        public NumericValueDescriptor UnitPrice { get; private set; }

        public string Unit { get; set; }

        /// <summary>
        /// The price this one repeats or is linked to, if any.
        /// </summary>
        public PriceItem ReferenceItem { get; set; }

        public PriceType SubType { get; set; }

        public override WorkItemType ItemType
        {
            get { return WorkItemType.PriceItem; }
        }
    }

    public class CommentItem : WorkItemBase
    {
        public override WorkItemType ItemType
        {
            get { return WorkItemType.CommentItem; }
        }
    }

    public class AmountItem : WorkItemBase
    {
        public AmountItem()
        {
            Amount = new NumericValueDescriptor();
        }

        public AmountType SubType { get; set; }

        public NumericValueDescriptor Amount { get; private set; }

        public override WorkItemType ItemType
        {
            get { return WorkItemType.AmountItem; }
        }
    }

    /// <summary>
    /// A number as the file writes it (invariant culture), with the formula behind it if any.
    /// </summary>
    public class NumericValueDescriptor
    {
        public string ValueAsString { get; set; }

        /// <summary>
        /// The text read as a number; 0 when it is empty or no number.
        /// </summary>
        public double ValueAsDouble
        {
            get
            {
                double value;
                return double.TryParse(ValueAsString, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
            set { ValueAsString = value.ToString(CultureInfo.InvariantCulture); }
        }

        public bool IsFormula { get; set; }

        public Formula Formula { get; set; }
    }

    public class Formula
    {
        public string Definition { get; set; }
    }

    /// <summary>
    /// Work items in order; adding or removing one raises CollectionChanged.
    /// </summary>
    public class WorkItemCollection : Collection<WorkItemBase>, INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected override void InsertItem(int index, WorkItemBase item)
        {
            base.InsertItem(index, item);
            OnCollectionChanged(NotifyCollectionChangedAction.Add, item);
        }

        protected override void RemoveItem(int index)
        {
            WorkItemBase item = Items[index];
            base.RemoveItem(index);
            OnCollectionChanged(NotifyCollectionChangedAction.Remove, item);
        }

        private void OnCollectionChanged(NotifyCollectionChangedAction action, WorkItemBase item)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(action, item));
            }
        }
    }

    /// <summary>
    /// Where a work item stands on a page of one of the project's documents.
    /// </summary>
    public abstract class MarkingBase
    {
        public Document Document { get; set; }

        public int PageNum { get; set; }

        public int Top { get; set; }
    }

    public class RowMarking : MarkingBase
    {
    }

    public class MarkingCollection<T> : Collection<T> where T : MarkingBase
    {
    }
}
