/*
 * Serializes a bill of quantities tree into a caller-supplied XmlWriter. Write emits the root
 * element and hands each top-level item to WriteWorkItem. WriteWorkItem recurses through
 * WriteChildren for group items, so the XML nesting mirrors the item tree. Each work item element
 * carries its current values as attributes, then its price numerics, then an original-values
 * snapshot, then its history, then its children. Element and attribute names come from
 * XmlSerializationRes. This class never starts the document, flushes or closes the writer; that
 * stays with the caller.
 */
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Processing.Serialization
{
  class BillOfQuantityXmlWriter
  {
    private readonly XmlWriter _writer;

    public BillOfQuantityXmlWriter(XmlWriter writer)
    {
      _writer = Enforce.NotNull(writer);
    }

    public void Write(Domain.ComRootItem root)
    {
      // The root's "name" attribute is a literal string, unlike the other names, which come from
      // XmlSerializationRes.
      _writer.WriteStartElement(XmlSerializationRes.RootElement);

      _writer.WriteAttributeString("name", root.Designation.Current.Value);

      foreach (var item in root.WorkItems)
        WriteWorkItem(item);

      _writer.WriteEndElement();
    }

    private void WriteChildren(Domain.ComGroupItemBase groupItem)
    {
      foreach (var item in groupItem.WorkItems)
        WriteWorkItem(item);
    }

    private void WriteHistory(Domain.WorkItemHistory history)
    {      
      // An empty history writes no element at all, so a missing history element means there are no
      // entries.
      if (!history.Any())
        return;

      _writer.WriteStartElement(XmlSerializationRes.HistoryElement);

      foreach (var entry in history)
        WriteHistoryEntry(entry);
      
      _writer.WriteEndElement();
    }

    private void WriteHistoryEntry(Domain.WorkItemHistoryEntry entry)
    {
      _writer.WriteStartElement(XmlSerializationRes.HistoryEntryElement);

      _writer.WriteAttributeString(XmlSerializationRes.HistoryFieldTypeAttribute, entry.FieldType.ToString());
      _writer.WriteAttributeString(XmlSerializationRes.HistorySourceAttribute, entry.SourceName);
      _writer.WriteAttributeString(XmlSerializationRes.HistoryActionAttribute, entry.Action.ToString());
      
      _writer.WriteEndElement();
    }

    private void WriteNumeric(Domain.ComNumericValue numeric, string name)
    {
      _writer.WriteStartElement(XmlSerializationRes.NumericElement);

      _writer.WriteAttributeString(XmlSerializationRes.NumericNameAttribute, name);
      // The invariant culture keeps the decimal separator as a dot whatever the thread culture is.
      // For example, 2.5 is written as "2.5", never "2,5".
      _writer.WriteAttributeString(XmlSerializationRes.NumericValueAttribute, numeric.Value.ToString(CultureInfo.InvariantCulture));

      // The formula child is only written after both attributes, because an XmlWriter cannot add
      // attributes to an element once its content has started.
      if (numeric.IsFormula)
      {
        _writer.WriteStartElement(XmlSerializationRes.FormulaElement);
        _writer.WriteAttributeString(XmlSerializationRes.FormulaDefinitionAttribute, numeric.Formula.Definition);
        _writer.WriteEndElement();
      }
      
      _writer.WriteEndElement();
    }

    private void WriteOriginalPriceItemData(Domain.ComPriceItem priceItem)
    {
      // Quantity and unit price go onto the original element as plain attributes, with no numeric
      // child element or formula. They must be written while that element is still open and has no
      // content.
      _writer.WriteAttributeString(XmlSerializationRes.QuantityName, priceItem.Quantity.Original.Value.ToString(CultureInfo.InvariantCulture));
      _writer.WriteAttributeString(XmlSerializationRes.UnitPriceName, priceItem.UnitPrice.Original.Value.ToString(CultureInfo.InvariantCulture));
      _writer.WriteAttributeString(XmlSerializationRes.UnitAttribute, priceItem.Unit.Original.Value);
    }

    private void WriteOriginalWorkItem(Domain.ComWorkItemBase workItem)
    {
      _writer.WriteStartElement(XmlSerializationRes.WorkItemOriginalElement);

      _writer.WriteAttributeString(XmlSerializationRes.WorkItemDesignationAttribute, workItem.Designation.Original.Value);
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemPriceNumberAttribute, workItem.PriceNumber.Original.Value);
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemTypeAttribute, workItem.ItemType.Original.Value.ToString());

      // This branch tests the original item type, while WriteWorkItem tests the current one.
      // Either test relies on a Price-typed item being a ComPriceItem; otherwise the as-cast gives
      // null and the member access throws.
      if (workItem.ItemType.Original.Value == ComWorkItemType.Price)
        WriteOriginalPriceItemData(workItem as Domain.ComPriceItem);

      _writer.WriteEndElement();
    }

    private void WritePriceItemData(Domain.ComPriceItem priceItem)
    {
      _writer.WriteAttributeString(XmlSerializationRes.UnitAttribute, priceItem.Unit.Current.Value);
      // Boolean ToString writes "True" or "False", capitalized, not the XML schema forms "true" or
      // "false".
      _writer.WriteAttributeString(XmlSerializationRes.IsPMAttribute, priceItem.IsPM.ToString());
      _writer.WriteAttributeString(XmlSerializationRes.IsFixedAttribute, priceItem.IsFixed.ToString());

      // The unit and flag attributes above must come before these numeric child elements, which
      // start the element's content.
      WriteNumeric(priceItem.Quantity.Current, XmlSerializationRes.QuantityName);
      WriteNumeric(priceItem.UnitPrice.Current, XmlSerializationRes.UnitPriceName);      
    }

    private void WriteWorkItem(Domain.ComWorkItemBase workItem)
    {
      _writer.WriteStartElement(XmlSerializationRes.WorkItemElement);

      // Enum values are written by name through ToString.
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemTypeAttribute, workItem.ItemType.Current.Value.ToString());
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemInternalIdAttribute, workItem.InternalId.ToString());
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemSourceIdAttribute, workItem.SourceId);
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemExternalIdAttribute, workItem.ExternalId);
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemPriceNumberAttribute, workItem.PriceNumber.Current.Value);
      _writer.WriteAttributeString(XmlSerializationRes.WorkItemDesignationAttribute, workItem.Designation.Current.Value);

      if (workItem.ItemType.Current.Value == ComWorkItemType.Price)
        WritePriceItemData(workItem as Domain.ComPriceItem);

      // The original snapshot and the history are nested inside the item element and written
      // before the children. A reader expecting this order would break if the calls were
      // reordered.
      WriteOriginalWorkItem(workItem);
      WriteHistory(workItem.History);

      // Groups are detected by runtime type, not by ItemType, so any ComGroupItemBase has its
      // children written whatever its type value is.
      var group = workItem as Domain.ComGroupItemBase;

      if (group != null)
        WriteChildren(group);

      _writer.WriteEndElement();
    }
  }
}
