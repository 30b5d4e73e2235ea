/*
 * Extends the V1 work-item reader to fill a price item: quantity and unit price as numeric
 * descriptors, the unit, a reference to another price item, and a subtype. Each numeric value is
 * read from a keyed data entry plus a formula entry, with a second formula entry as fallback. If
 * the data entry is empty but the formula holds "=" followed by a number, that number becomes the
 * value. After the subtype is read, a Normal item whose unit-price formula holds such a number is
 * reclassified as Fixed.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Xml.XPath;

    using Lorsatro.Zalvatro.Domain;
    using Lorsatro.Zalvatro.Xml.Base;

    internal class XmlPriceItemReaderV1 : XmlWorkItemReaderV1<PriceItem>
    {
        private const string PriceFixedKey = "PF";
        private const string PriceForMemoryKey = "PM";
        private const string QuantityKey = "Qté";
        private const string RefItemPrefix = "P";
        /// <summary>
        /// Captures the first number after an equals sign, allowing one dot or comma as the
        /// separator; in "=12,5" the group is "12,5".
        /// </summary>
        private const string RegexNumericValue = "=(\\d+[.,]?\\d*)";
        private const string UnitKey = "Unit";
        private const string UnitPriceKey = "PU";

        public XmlPriceItemReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override void DoDeserialize(PriceItem workItem)
        {
            // Base work-item fields are read first, then the price-specific ones.
            base.DoDeserialize(workItem);

            ReadQuantity(workItem.Quantity);
            ReadUnitPrice(workItem.UnitPrice);

            workItem.Unit = ReadUnit();
            // The lookup depends on the context's project flags and on the price items the context
            // can already find by id.
            workItem.ReferenceItem = GetReferenceItem();
            workItem.SubType = ReadSubType();

            // This must run after ReadSubType, because it only changes a subtype that is still
            // Normal.
            OverrideSubType(workItem);
        }

        protected virtual void OverrideSubType(PriceItem workItem)
        {
            double value;

            // For example, a Normal item whose unit-price formula is "=150" becomes Fixed, while
            // ForMemory and explicit Fixed items are left as they are. The parsed value is
            // discarded here.
            if (workItem.SubType == PriceType.Normal && TryParseFormula(workItem.UnitPrice.Formula, out value))
            {
                workItem.SubType = PriceType.Fixed;
            }
        }

        private static bool TryParseFormula(Formula formula, out double value)
        {
            if (formula != null)
            {
                Match match = Regex.Match(formula.Definition, RegexNumericValue);

                if (match.Success)
                {
                    // The comma becomes a dot so that invariant-culture parsing works: "12,5"
                    // gives 12.5. Only the first match in the definition is used.
                    value = double.Parse(match.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                    return true;
                }
            }

            value = 0;
            return false;
        }

        private PriceItem GetReferenceItem()
        {
            // Without duplicates or links in the project, the reference entry is not read at all.
            if (!Context.ProjectHasDuplicates && !Context.ProjectHasLinks)
            {
                return null;
            }

            string refId = Local.ReadString(XmlV1Res.ValWorkItemNameRef);

            if (string.IsNullOrEmpty(refId))
            {
                return null;
            }

            // The stored name is turned into an id with the "P" prefix before the lookup in the
            // context.
            refId = XmlHelperV1.BuildId(RefItemPrefix, refId);

            return Context.FindPriceItemById(refId);
        }

        private Formula ReadFormula(string key)
        {
            string formulaDef = Local.ReadString(string.Format(XmlV1Res.ValWorkItemFormula, key));

            // If the first formula entry is empty, the alternative formula entry for the same key
            // is tried.
            if (string.IsNullOrEmpty(formulaDef))
            {
                formulaDef = Local.ReadString(string.Format(XmlV1Res.ValWorkItemXLFormula, key));
            }

            // Null is returned when neither entry holds text.
            if (!string.IsNullOrEmpty(formulaDef))
            {
                return new Formula { Definition = formulaDef };
            }

            return null;
        }

        private void ReadNumericValue(NumericValueDescriptor numValue, string key)
        {
            numValue.ValueAsString = Local.ReadString(string.Format(XmlV1Res.ValWorkItemData, key));
            numValue.Formula = ReadFormula(key);

            double value;

            // A formula value is used only when no plain value was stored. The string stays empty,
            // and the descriptor is marked as a formula. If the formula holds no number, nothing
            // more is set.
            if (string.IsNullOrEmpty(numValue.ValueAsString) && TryParseFormula(numValue.Formula, out value))
            {
                numValue.ValueAsDouble = value;
                numValue.IsFormula = true;
            }
        }

        private void ReadQuantity(NumericValueDescriptor quantity)
        {
            ReadNumericValue(quantity, QuantityKey);
        }

        private PriceType ReadSubType()
        {
            // The comparison is done in upper case, so "pm" and "PM" both give ForMemory; any
            // other text gives Normal.
            switch (Local.ReadString(XmlV1Res.ValWorkItemSubType).ToUpper())
            {
                case PriceForMemoryKey:
                    return PriceType.ForMemory;
                case PriceFixedKey:
                    return PriceType.Fixed;
            }

            return PriceType.Normal;
        }

        private string ReadUnit()
        {
            return Local.ReadString(string.Format(XmlV1Res.ValWorkItemData, UnitKey));
        }

        private void ReadUnitPrice(NumericValueDescriptor unitPrice)
        {
            ReadNumericValue(unitPrice, UnitPriceKey);
        }
    }
}
