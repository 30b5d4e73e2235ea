/*
 * Edits a price item's quantity, unit or unit price. Each method first adds a history entry with
 * the change provider's name, the update action, the field, the old value and the new value, and
 * only then overwrites the current value. This order matters: the old value is read before the
 * assignment replaces it.
 */
using Lorsatro.SELDATRA.Processing.Domain;

namespace Lorsatro.SELDATRA.Processing.Editor
{
    public class PriceItemEditor : WorkItemEditor, IPriceItemEditor
    {
        #region Implementation of IPriceItemEditor

        public void ChangeQuantity(ComPriceItem workItem, double newQuantity, IChangeProvider changeProvider)
        {
            // Both numbers are logged as text formatted with the current culture.
            workItem.History.Add(changeProvider.Name, HistoryActionType.Update, WorkItemFieldType.Quantity, workItem.Quantity.Current.Value.ToString(), newQuantity.ToString());
            workItem.Quantity.Current.Value = newQuantity;
        }

        public void ChangeUnit(ComPriceItem workItem, string newUnit, IChangeProvider changeProvider)
        {
            workItem.History.Add(changeProvider.Name, HistoryActionType.Update, WorkItemFieldType.Unit, workItem.Unit.Current.Value, newUnit);
            workItem.Unit.Current.Value = newUnit;
        }

        public void ChangeUnitPrice(ComPriceItem workItem, double newUnitPrice, IChangeProvider changeProvider)
        {
            workItem.History.Add(changeProvider.Name, HistoryActionType.Update, WorkItemFieldType.UnitPrice, workItem.UnitPrice.Current.Value.ToString(), newUnitPrice.ToString());
            workItem.UnitPrice.Current.Value = newUnitPrice;
        }

        #endregion
    }
}
