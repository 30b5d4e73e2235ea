/*
 * Binds each kind of work item cell to its value class and to the COM interfaces that expose it.
 * Every field keeps a Current and an Original value from WorkItemFieldBase, and the explicit
 * interface members all hand out those same two objects, so a COM caller that sets Current.Value
 * changes the field itself. Clone goes through the private copy constructor, which clones Current
 * and Original separately, so editing the copy's Current leaves the source untouched.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Domain
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkItemLevelField : WorkItemFieldBase<IntegerValue>, IWorkItemLevel
    {
        /// <summary>
        /// Current and Original start as separate IntegerValue objects: setting Current.Value from
        /// 2 to 3 makes IsModified true, and setting it back to 2 makes it false again, because
        /// values compare by content.
        /// </summary>
        public WorkItemLevelField(int level) : base(new IntegerValue(level))
        {
        }

        private WorkItemLevelField(WorkItemLevelField source) : base(source)
        {
        }

        public WorkItemLevelField Clone()
        {
            return new WorkItemLevelField(this);
        }

        IIntegerValue IWorkItemLevel.Current { get { return Current; } }
        IIntegerValue IWorkItemLevel.Original { get { return Original; } }
        IIntegerValue IWorkItemField<IIntegerValue>.Current { get { return Current; } }
        IIntegerValue IWorkItemField<IIntegerValue>.Original { get { return Original; } }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkItemParentField : WorkItemFieldBase<GroupItemValue>, IWorkItemParent
    {
        /// <summary>
        /// Cloning a GroupItemValue copies only the reference to the group, so Original and Current
        /// point at the same parent until Current.Value is replaced.
        /// </summary>
        public WorkItemParentField(ComGroupItemBase parent) : base(new GroupItemValue(parent))
        {
        }

        IGroupItemValue IWorkItemParent.Current { get { return Current; } }
        IGroupItemValue IWorkItemParent.Original { get { return Original; } }
        IGroupItemValue IWorkItemField<IGroupItemValue>.Current { get { return Current; } }
        IGroupItemValue IWorkItemField<IGroupItemValue>.Original { get { return Original; } }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkItemTypeField : WorkItemFieldBase<WorkItemTypeValue>, IWorkItemType
    {
        public WorkItemTypeField(ComWorkItemType type) : base(new WorkItemTypeValue(type))
        {
        }

        private WorkItemTypeField(WorkItemTypeField source) : base(source)
        {
        }

        public WorkItemTypeField Clone()
        {
            return new WorkItemTypeField(this);
        }

        IWorkItemTypeValue IWorkItemType.Current { get { return Current; } }
        IWorkItemTypeValue IWorkItemType.Original { get { return Original; } }
        IWorkItemTypeValue IWorkItemField<IWorkItemTypeValue>.Current { get { return Current; } }
        IWorkItemTypeValue IWorkItemField<IWorkItemTypeValue>.Original { get { return Original; } }
    }

    /// <summary>
    /// A numeric cell (quantity, unit price or amount) of a work item.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WorkItemNumericField : WorkItemFieldBase<ComNumericValue>, IWorkItemQuantity, IWorkItemUnitPrice, IWorkItemAmount
    {
        /// <summary>
        /// One class serves quantity, unit price and amount alike, so the four interface pairs
        /// below return the same Current and Original; a cloned value copies the number but shares
        /// the ComFormula object with its source.
        /// </summary>
        public WorkItemNumericField(ComNumericValue value) : base(value)
        {
        }

        private WorkItemNumericField(WorkItemNumericField source) : base(source)
        {
        }

        public WorkItemNumericField Clone()
        {
            return new WorkItemNumericField(this);
        }

        INumericValue IWorkItemQuantity.Current { get { return Current; } }
        INumericValue IWorkItemQuantity.Original { get { return Original; } }
        INumericValue IWorkItemUnitPrice.Current { get { return Current; } }
        INumericValue IWorkItemUnitPrice.Original { get { return Original; } }
        INumericValue IWorkItemAmount.Current { get { return Current; } }
        INumericValue IWorkItemAmount.Original { get { return Original; } }
        INumericValue IWorkItemField<INumericValue>.Current { get { return Current; } }
        INumericValue IWorkItemField<INumericValue>.Original { get { return Original; } }
    }
}
