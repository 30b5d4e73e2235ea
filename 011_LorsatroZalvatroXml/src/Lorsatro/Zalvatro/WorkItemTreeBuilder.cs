/*
 * Turns work items tagged with outline levels into a tree. Build walks the recorded items in the
 * dictionary's enumeration order and hangs each one under the last group seen one level up.
 */
using System;
using System.Collections.Generic;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Properties;

namespace Lorsatro.Zalvatro
{
    public class WorkItemTreeBuilder
    {
        public const int MaxLevel = 99;

        /// <summary>
        /// Keyed by the item itself, so adding the same item twice makes Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<WorkItemBase, int> _list;

        public WorkItemTreeBuilder()
        {
            _list = new Dictionary<WorkItemBase, int>();
        }

        public void Add(WorkItemBase workItem, int level)
        {
            _list.Add(workItem, level);
        }
        
        public WorkItemCollection Build()
        {
            var workItems = new WorkItemCollection();
            // levels[n] holds the most recent group seen at level n, for n from 0 to MaxLevel - 1.
            var levels = new GroupItemBase[MaxLevel];
            ChapterLevel0Item level0Chapter = null;

            foreach (KeyValuePair<WorkItemBase, int> info in _list)
            {
                WorkItemBase workItem = info.Key;
                int workItemLevel = info.Value;

                // Example: chapter A at level 1, chapter B at 2, price C at 3 and price D at 2
                // give A at the top with B and D under it, and C under B. Level-0 price items are
                // gathered into one ChapterLevel0Item, added after all top-level items.
                if (workItemLevel == 0 && IsWorkItemAllowedInLevel0Chapter(workItem))
                {
                    if (level0Chapter == null)
                    {
                        level0Chapter = new ChapterLevel0Item();
                    }
                    level0Chapter.WorkItems.Add(workItem);
                }
                else if (workItemLevel == 1)
                {
                    workItems.Add(workItem);
                }
                else if (workItemLevel > 1)
                {
                    var parent = levels[workItemLevel - 1];
                    if (parent == null)
                    {
                        // This is reached when no group has been seen at the level just above, for
                        // example a level-3 item that comes before any level-2 group.
                        throw new ZalvatroException(
                            String.Format(
                                Resources.IncorrectWorkItemLevelException, workItem.SourceId, workItemLevel));
                    }
                    parent.WorkItems.Add(workItem);
                }

                var group = workItem as GroupItemBase;
                if (group != null)
                {
                    levels[workItemLevel] = group;
                }
            }
            if (level0Chapter != null)
            {
                workItems.Add(level0Chapter);
            }
            return workItems;
        }

        private static bool IsWorkItemAllowedInLevel0Chapter(WorkItemBase workItem)
        {
            return workItem.ItemType == WorkItemType.PriceItem;
        }
    }
}
