/*
 * Holds the shared state for one project read. AddWorkItem passes each item to a flat list and,
 * with its level, to a tree builder. Adding to the flat list raises a change event that indexes
 * the item by price number, so duplicates can be checked. After all items are added, BuildTree
 * turns the recorded levels into a hierarchy under the bill of quantity's root item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorsatro.Collections;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro
{
    internal abstract class ProjectReadContextBase
    {
        public DocumentCollection ProjectDocuments { get; set; }

        public bool ProjectHasDuplicates { get; set; }

        public bool ProjectHasLinks { get; set; }

        public string ProjectName { get; set; }

        /// <summary>
        /// Maps each non-empty price number to every work item added with it, kept in step with
        /// _flatWorkItems by FlatWorkItemsChanged.
        /// </summary>
        private readonly Dictionary<string, ICollection<WorkItemBase>> _duplicatedItems;
        private readonly WorkItemCollection _flatWorkItems;
        private readonly WorkItemTreeBuilder _treeBuilder;

        protected ProjectReadContextBase()
        {
            _flatWorkItems = new WorkItemCollection();
            _flatWorkItems.CollectionChanged += FlatWorkItemsChanged;
            _duplicatedItems = new Dictionary<string, ICollection<WorkItemBase>>();
            _treeBuilder = new WorkItemTreeBuilder();
        }

        public void AddWorkItem(WorkItemBase workItem, int level)
        {
            _flatWorkItems.Add(workItem);
            _treeBuilder.Add(workItem, level);
        }

        public void BuildTree(BillOfQuantity boq)
        {
            // Build returns the top-level items, with level-0 price items gathered under one
            // chapter at the end, and each one is appended to the root's existing items.
            foreach (WorkItemBase workItem in _treeBuilder.Build())
            {
                boq.RootItem.WorkItems.Add(workItem);
            }
        }

        /// <summary>
        /// Retrouve un object PriceItem en fonction de son SourceId.
        /// </summary>
        /// <returns>Retourne l'objet PriceItem si trouvé, sinon nulle.</returns>
        public PriceItem FindPriceItemById(string refId)
        {
            // This is a linear scan in insertion order, so the first price item with a matching
            // SourceId wins.
            foreach (WorkItemBase workItem in _flatWorkItems)
            {
                var priceItem = workItem as PriceItem;
                if (priceItem != null && priceItem.SourceId == refId)
                {
                    return priceItem;
                }
            }
            return null;
        }

        public bool IsPriceItemDuplicated(PriceItem priceItem)
        {
            ICollection<WorkItemBase> items;
            // The result is true only when another item, with a different InternalId, is indexed
            // under the same price number. Two items numbered 1.2 each see the other, while a lone
            // item sees only itself and gets false.
            return priceItem.PriceNumber != null &&
                   _duplicatedItems.TryGetValue(priceItem.PriceNumber, out items) &&
                   items.Any(wi => wi.InternalId != priceItem.InternalId);
        }

        private void FlatWorkItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (WorkItemBase item in e.NewItems)
                    {
                        // Null or empty price numbers are not indexed, so such items never count
                        // as duplicates.
                        if (!string.IsNullOrEmpty(item.PriceNumber))
                        {
                            ICollection<WorkItemBase> items = GetDuplicatedItems(item.PriceNumber);
                            items.Add(item);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (WorkItemBase item in e.NewItems)
                    {
                        if (!string.IsNullOrEmpty(item.PriceNumber))
                        {
                            ICollection<WorkItemBase> items = GetDuplicatedItems(item.PriceNumber);
                            items.Remove(item);
                        }
                    }
                    break;
            }
        }

        private ICollection<WorkItemBase> GetDuplicatedItems(string priceNumber)
        {
            ICollection<WorkItemBase> items;
            if (!_duplicatedItems.TryGetValue(priceNumber, out items))
            {
                // The list is created on first use of a price number, so the caller can always add
                // to it.
                items = new List<WorkItemBase>();
                _duplicatedItems.Add(priceNumber, items);
            }
            return items;
        }
    }
}
