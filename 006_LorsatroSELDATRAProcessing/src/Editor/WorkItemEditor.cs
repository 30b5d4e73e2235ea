using System;
using Lorsatro.SELDATRA.Processing.Domain;

namespace Lorsatro.SELDATRA.Processing.Editor
{
    /// <summary>
    /// Changes the cells every work item has, and records each change in its history.
    /// </summary>
    public class WorkItemEditor
    {
        public void SetDesignation(ComWorkItemBase workItem, string newDesignation, IChangeProvider changeProvider)
        {
            workItem.History.Add(changeProvider.Name, HistoryActionType.Update, WorkItemFieldType.Designation, workItem.Designation.Current.Value, newDesignation);
            workItem.Designation.Current.Value = newDesignation;
        }

        public void SetPriceNumber(ComWorkItemBase workItem, string newPriceNumber, IChangeProvider changeProvider)
        {
            workItem.History.Add(changeProvider.Name, HistoryActionType.Update, WorkItemFieldType.PriceNumber, workItem.PriceNumber.Current.Value, newPriceNumber);
            workItem.PriceNumber.Current.Value = newPriceNumber;
        }

        /// <summary>
        /// Puts the same item under another type (convert makes it) in the place of workItem.
        /// </summary>
        public void ChangeType(ComWorkItemBase workItem, Func<ComWorkItemBase, ComWorkItemBase> convert, IChangeProvider changeProvider)
        {
            string oldType = workItem.ItemType.Current.Value.ToString();
            ComWorkItemBase replacement = convert(workItem);
            workItem.History.Add(changeProvider.Name, HistoryActionType.Update, WorkItemFieldType.ItemType, oldType, replacement.ItemType.Current.Value.ToString());
            ComGroupItemBase parent = workItem.Parent.Current.Value;
            parent.WorkItems[parent.WorkItems.IndexOf(workItem)] = replacement;
        }

        public void Delete(ComWorkItemBase workItem)
        {
            workItem.Parent.Current.Value.DeleteChild(workItem);
        }

        /// <summary>
        /// Moves workItem (with its children) under newParent, at index; the levels follow.
        /// </summary>
        public void Move(ComWorkItemBase workItem, ComGroupItemBase newParent, int index)
        {
            workItem.Parent.Current.Value.DeleteChild(workItem);
            newParent.InsertChild(index, workItem);
        }
    }

    public interface IPriceItemEditor
    {
        void ChangeQuantity(ComPriceItem workItem, double newQuantity, IChangeProvider changeProvider);
        void ChangeUnit(ComPriceItem workItem, string newUnit, IChangeProvider changeProvider);
        void ChangeUnitPrice(ComPriceItem workItem, double newUnitPrice, IChangeProvider changeProvider);
    }

    /// <summary>
    /// Who makes a change (a format rule, or a COM caller); its name goes into the history.
    /// </summary>
    public interface IChangeProvider
    {
        string Name { get; }
    }

    /// <summary>
    /// A change asked for by a COM caller (IPriceItem.SetQuantity / SetUnitPrice).
    /// </summary>
    internal class ManualChangeProvider : IChangeProvider
    {
        public static readonly ManualChangeProvider Instance = new ManualChangeProvider();

        public string Name
        {
            get { return API.Processing.ModificationSource.Manual.ToString(); }
        }
    }

    public static class EditorFactory
    {
        public static WorkItemEditor EditWorkItem()
        {
            return new WorkItemEditor();
        }

        public static PriceItemEditor EditPriceItem()
        {
            return new PriceItemEditor();
        }
    }
}
