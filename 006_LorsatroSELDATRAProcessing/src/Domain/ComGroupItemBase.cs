/*
 * Base for items that hold children, such as chapters and the root. It builds the child tree
 * either from tender rows through Create, one level deeper, or by cloning an existing group. It
 * keeps the parent and level of children consistent when an item is inserted. The flat list walks
 * the tree depth-first in document order, and the filtered variant keeps items whose filter bit
 * overlaps the requested flags.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class ComGroupItemBase : ComWorkItemBase, IGroupItem
    {
        protected ComGroupItemBase(GroupItemBase source, ComGroupItemBase parent, int level, ComWorkItemType type)
            : base(source, parent, level, type)
        {
            // Each tender child is wrapped with this as parent and level + 1, recursively for
            // nested groups; e.g. a root at 0 gives chapters at 1 and their rows at 2.
            WorkItems = new ComWorkItemCollection();
            foreach (WorkItemBase child in source.WorkItems)
                WorkItems.Add(Create(child, this, level + 1));
        }

        protected ComGroupItemBase(ComGroupItemBase source, ComGroupItemBase parent)
            : base(source, parent)
        {
            WorkItems = new ComWorkItemCollection();
            // Children are cloned with this as their new parent, so the copied subtree's parent
            // fields point into the new tree.
            foreach (ComWorkItemBase child in source.WorkItems)
                WorkItems.Add(child.Clone(this));
        }

        public ComWorkItemCollection WorkItems { get; private set; }

        public void DeleteChild(ComWorkItemBase workItem)
        {
            // Only detaches the item from this list; its Parent field still names this group.
            WorkItems.Remove(workItem);
        }

        internal void InsertChild(int index, ComWorkItemBase workItem)
        {
            // Reparents the item and renumbers its whole subtree from this group's current level;
            // e.g. inserting into a level 2 chapter puts the item at 3 and its children at 4. The
            // item is not removed from its former parent here.
            workItem.Parent.Current.Value = this;
            workItem.SetLevel(Level.Current.Value + 1);
            WorkItems.Insert(index, workItem);
        }

        internal override void SetLevel(int level)
        {
            // Recurses so that every descendant stays exactly one level below its parent.
            base.SetLevel(level);
            foreach (ComWorkItemBase child in WorkItems)
                child.SetLevel(level + 1);
        }

        /// <summary>
        /// Every item below this one, each before its children.
        /// </summary>
        public IEnumerable<ComWorkItemBase> GetFlatWorkItemList()
        {
            foreach (ComWorkItemBase child in WorkItems)
            {
                yield return child;
                var group = child as ComGroupItemBase;
                if (group != null)
                    foreach (ComWorkItemBase item in group.GetFlatWorkItemList())
                        yield return item;
            }
        }

        /// <summary>
        /// The items below this one whose kind is in filter (All: every item).
        /// </summary>
        public ComWorkItemCollection GetFlatWorkItemList(ComWorkItemFilter filter)
        {
            // A new collection is built on each call, so adding to or removing from the result
            // leaves the tree unchanged.
            var result = new ComWorkItemCollection();
            // The test is a bitwise overlap, so a filter combining several bits keeps any item
            // matching one of them; e.g. AmountVAT | PriceFixed keeps VAT lines and fixed price
            // lines.
            foreach (ComWorkItemBase item in GetFlatWorkItemList())
                if (filter == ComWorkItemFilter.All || (item.FilterFlag & filter) != 0)
                    result.Add(item);
            return result;
        }

        IWorkItemCollection IGroupItem.WorkItems { get { return WorkItems; } }
        IWorkItemCollection IGroupItem.GetFlatWorkItemList(ComWorkItemFilter filter) { return GetFlatWorkItemList(filter); }
        IWorkItemPriceNumber IGroupItem.PriceNumber { get { return PriceNumber; } }
        IWorkItemDesignation IGroupItem.Designation { get { return Designation; } }
        IWorkItemParent IGroupItem.Parent { get { return Parent; } }
        IWorkItemLevel IGroupItem.Level { get { return Level; } }
        IWorkItemType IGroupItem.ItemType { get { return ItemType; } }
    }
}
