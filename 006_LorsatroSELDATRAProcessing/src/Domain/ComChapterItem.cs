/*
 * Represents a tender chapter as a COM group item. The public constructor wraps a tender chapter
 * and, through the base class, its children one level deeper. The private constructor serves Clone
 * to copy an existing chapter under a new parent. Its filter bit is always ChapterStandard, and
 * the IChapterItem members forward to the inherited fields.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ComChapterItem : ComGroupItemBase, IChapterItem
    {
        public ComChapterItem(ChapterItem source, ComGroupItemBase parent, int level)
            : base(source, parent, level, ComWorkItemType.Chapter)
        {
        }

        /// <summary>
        /// Used only by Clone: the base constructor copies the fields and clones each child under
        /// this new item.
        /// </summary>
        private ComChapterItem(ComChapterItem source, ComGroupItemBase parent)
            : base(source, parent)
        {
        }

        /// <summary>
        /// Tender chapters have one kind only.
        /// </summary>
        public ComChapterType ItemSubType
        {
            get { return ComChapterType.Standard; }
        }

        internal override ComWorkItemFilter FilterFlag
        {
            // Matches ItemSubType: a chapter answers to the ChapterStandard bit only.
            get { return ComWorkItemFilter.ChapterStandard; }
        }

        public override ComWorkItemBase Clone(ComGroupItemBase parent)
        {
            return new ComChapterItem(this, parent);
        }

        IWorkItemCollection IChapterItem.WorkItems { get { return WorkItems; } }
        IWorkItemCollection IChapterItem.GetFlatWorkItemList(ComWorkItemFilter filter) { return GetFlatWorkItemList(filter); }
        IWorkItemPriceNumber IChapterItem.PriceNumber { get { return PriceNumber; } }
        IWorkItemDesignation IChapterItem.Designation { get { return Designation; } }
        IWorkItemParent IChapterItem.Parent { get { return Parent; } }
        IWorkItemLevel IChapterItem.Level { get { return Level; } }
        IWorkItemType IChapterItem.ItemType { get { return ItemType; } }
    }
}
