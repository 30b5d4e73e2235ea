namespace Lorsatro.SELDATRA.Processing.Serialization
{
    /// <summary>
    /// The element and attribute names of the XML import file (BillOfQuantityXmlWriter). The
    /// resource was missing; the names are the plainest ones its keys give. QuantityName and
    /// UnitPriceName are also attribute names of the original-values element.
    /// </summary>
    internal static class XmlSerializationRes
    {
        public const string RootElement = "BillOfQuantity";
        public const string WorkItemElement = "WorkItem";
        public const string WorkItemOriginalElement = "Original";
        public const string WorkItemTypeAttribute = "type";
        public const string WorkItemInternalIdAttribute = "internalId";
        public const string WorkItemSourceIdAttribute = "sourceId";
        public const string WorkItemExternalIdAttribute = "id";
        public const string WorkItemPriceNumberAttribute = "priceNumber";
        public const string WorkItemDesignationAttribute = "designation";
        public const string UnitAttribute = "unit";
        public const string IsPMAttribute = "isPM";
        public const string IsFixedAttribute = "isFixed";
        public const string NumericElement = "Numeric";
        public const string NumericNameAttribute = "name";
        public const string NumericValueAttribute = "value";
        public const string FormulaElement = "Formula";
        public const string FormulaDefinitionAttribute = "definition";
        public const string QuantityName = "quantity";
        public const string UnitPriceName = "unitPrice";
        public const string HistoryElement = "History";
        public const string HistoryEntryElement = "Entry";
        public const string HistoryFieldTypeAttribute = "field";
        public const string HistorySourceAttribute = "source";
        public const string HistoryActionAttribute = "action";
    }
}
