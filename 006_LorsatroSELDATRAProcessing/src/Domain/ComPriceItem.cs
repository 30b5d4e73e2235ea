/*
 * Represents a price row as a COM work item. It holds quantity, unit price and unit fields, plus
 * the tender subtype and the id of the row it repeats or links to. Reference lookups search the
 * whole tree from its root on each call, by climbing parent fields and then walking the flat list,
 * so they follow the tree the item currently sits in. Quantity and unit price changes go through
 * the editor returned by EditorFactory instead of being written to the fields here.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Processing.Editor;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComPriceItem : ComWorkItemBase, IPriceItem
    {
        /// <summary>
        /// Holds the referenced row's InternalId rather than the object, so a cloned tree resolves
        /// it against its own copy of that row.
        /// </summary>
        private readonly Guid? _referenceId;
        /// <summary>
        /// Not set by the type-change constructor, which leaves it at the enum's default value.
        /// </summary>
        private readonly PriceType _subType;

        public ComPriceItem(PriceItem source, ComGroupItemBase parent, int level)
            : base(source, parent, level, ComWorkItemType.Price)
        {
            Quantity = new WorkItemNumericField(ToValue(source.Quantity));
            UnitPrice = new WorkItemNumericField(ToValue(source.UnitPrice));
            Unit = new WorkItemUnitField(source.Unit ?? string.Empty);
            _subType = source.SubType;
            // Only the referenced row's id is kept; no reference gives null, which makes
            // IsDuplicated false.
            _referenceId = source.ReferenceItem == null ? (Guid?)null : source.ReferenceItem.InternalId;
        }

        private ComPriceItem(ComPriceItem source, ComGroupItemBase parent)
            : base(source, parent)
        {
            Quantity = source.Quantity.Clone();
            UnitPrice = source.UnitPrice.Clone();
            Unit = source.Unit.Clone();
            _subType = source._subType;
            _referenceId = source._referenceId;
        }

        /// <summary>
        /// A comment changed into a price line, with the default quantity and unit.
        /// </summary>
        internal ComPriceItem(ComWorkItemBase source, double quantity, string unit)
            : base(source, ComWorkItemType.Price)
        {
            // No formula is attached: the quantity starts as the given plain value and the unit
            // price at 0.
            Quantity = new WorkItemNumericField(new ComNumericValue(quantity, null));
            UnitPrice = new WorkItemNumericField(new ComNumericValue(0, null));
            Unit = new WorkItemUnitField(unit ?? string.Empty);
        }

        public WorkItemNumericField Quantity { get; private set; }

        public WorkItemNumericField UnitPrice { get; private set; }

        public WorkItemUnitField Unit { get; private set; }

        public bool IsPM
        {
            get { return _subType == PriceType.ForMemory; }
        }

        public bool IsFixed
        {
            get { return _subType == PriceType.Fixed; }
        }

        /// <summary>
        /// The price row this one repeats or is linked to (tender files with Doublons or Liaisons).
        /// </summary>
        public ComPriceItem ReferenceItem
        {
            // Returns null both when there is no reference and when no price row of this tree has
            // the referenced id.
            get { return _referenceId == null ? null : FindInTree(item => item.InternalId == _referenceId.Value); }
        }

        public bool IsDuplicated
        {
            get { return _referenceId != null; }
        }

        public bool IsLinked
        {
            // Same test as IsDuplicated: one stored reference stands for both a duplicate and a
            // link.
            get { return IsDuplicated; }
        }

        public bool IsReference
        {
            // Scans the price rows of the tree on each call, so its cost grows with the size of
            // the bill.
            get { return FindInTree(item => item._referenceId == InternalId) != null; }
        }

        internal override ComWorkItemFilter FilterFlag
        {
            get
            {
                // For-memory is tested before fixed, so exactly one of the three price bits
                // applies.
                return IsPM ? ComWorkItemFilter.PriceForMemory
                    : IsFixed ? ComWorkItemFilter.PriceFixed : ComWorkItemFilter.PriceStandard;
            }
        }

        public override ComWorkItemBase Clone(ComGroupItemBase parent)
        {
            return new ComPriceItem(this, parent);
        }

        /// <summary>
        /// The price rows that repeat or link to this one.
        /// </summary>
        public IWorkItemCollection GetDuplicatedItems()
        {
            var result = new ComWorkItemCollection();
            // Walks the whole tree from the root and collects every price row whose stored
            // reference is this row, unlike FindInTree, which stops at the first match.
            foreach (ComWorkItemBase item in GetRoot().GetFlatWorkItemList())
            {
                var price = item as ComPriceItem;
                if (price != null && price._referenceId == InternalId)
                    result.Add(price);
            }
            return result;
        }

        public IWorkItemCollection GetLinkedItems()
        {
            return GetDuplicatedItems();
        }

        public void SetUnitPrice(double value)
        {
            // The editor applies the change, with ManualChangeProvider.Instance passed as its
            // source.
            EditorFactory.EditPriceItem().ChangeUnitPrice(this, value, ManualChangeProvider.Instance);
        }

        public void SetQuantity(double value)
        {
            EditorFactory.EditPriceItem().ChangeQuantity(this, value, ManualChangeProvider.Instance);
        }

        private ComGroupItemBase GetRoot()
        {
            // Starts from the parent, so the item must be attached to a group; the loop climbs
            // until a group with no parent, the root of the current tree.
            ComGroupItemBase root = Parent.Current.Value;
            while (root.Parent.Current.Value != null)
                root = root.Parent.Current.Value;
            return root;
        }

        private ComPriceItem FindInTree(Func<ComPriceItem, bool> predicate)
        {
            // Returns the first match in depth-first order, or null.
            foreach (ComWorkItemBase item in GetRoot().GetFlatWorkItemList())
            {
                var price = item as ComPriceItem;
                if (price != null && predicate(price))
                    return price;
            }
            return null;
        }

        IWorkItemQuantity IPriceItem.Quantity { get { return Quantity; } }
        IWorkItemUnitPrice IPriceItem.UnitPrice { get { return UnitPrice; } }
        IWorkItemUnit IPriceItem.Unit { get { return Unit; } }
        IPriceItem IPriceItem.ReferenceItem { get { return ReferenceItem; } }
        IWorkItemPriceNumber IPriceItem.PriceNumber { get { return PriceNumber; } }
        IWorkItemDesignation IPriceItem.Designation { get { return Designation; } }
        IWorkItemParent IPriceItem.Parent { get { return Parent; } }
        IWorkItemLevel IPriceItem.Level { get { return Level; } }
        IWorkItemType IPriceItem.ItemType { get { return ItemType; } }
    }
}
