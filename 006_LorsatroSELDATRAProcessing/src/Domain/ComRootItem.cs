/*
 * Represents the top group of a work item tree, at level 0 with no parent and the Unknown item
 * type, whose designation comes from the bill's title. It answers to every filter bit. It offers
 * lookup of a row by its external id through a linear scan of the flat list. Clone ignores the
 * parent it is given, so a root copy is always parentless.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    /// <summary>
    /// The level 0 of a bill of quantities; its designation is the bill's title.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComRootItem : ComGroupItemBase, IRootItem
    {
        public ComRootItem(BillOfQuantity source)
            : base(source.RootItem, null, 0, ComWorkItemType.Unknown)
        {
            // Both original and current values are set, replacing whatever designation the tender
            // root row had.
            Designation.Current.Value = Designation.Original.Value = source.Title ?? string.Empty;
        }

        private ComRootItem(ComRootItem source)
            : base(source, null)
        {
        }

        internal override ComWorkItemFilter FilterFlag
        {
            get { return ComWorkItemFilter.All; }
        }

        public override ComWorkItemBase Clone(ComGroupItemBase parent)
        {
            // The parent argument is ignored: a root copy always has no parent.
            return new ComRootItem(this);
        }

        public ComWorkItemBase FindByExternalID(string externalId)
        {
            // Returns the first row in depth-first order with that id, or null when none matches;
            // the root itself is not checked.
            foreach (ComWorkItemBase item in GetFlatWorkItemList())
                if (item.ExternalId == externalId)
                    return item;
            return null;
        }

        public IWorkItem GetById(string id)
        {
            return FindByExternalID(id);
        }

        IWorkItemCollection IRootItem.WorkItems { get { return WorkItems; } }
        IWorkItemPriceNumber IRootItem.PriceNumber { get { return PriceNumber; } }
        IWorkItemDesignation IRootItem.Designation { get { return Designation; } }
        IWorkItemParent IRootItem.Parent { get { return Parent; } }
        IWorkItemLevel IRootItem.Level { get { return Level; } }
        IWorkItemType IRootItem.ItemType { get { return ItemType; } }
    }
}
