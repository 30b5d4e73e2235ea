/*
 * Reads bill-of-quantity properties from a V1 file. Most values come from custom-property entries,
 * whose path is built by formatting one resource pattern with a key. Each of those reads passes
 * its own default.
 */
namespace Lorsatro.Zalvatro.Xml.V1
{
    using Lorsatro.Zalvatro.Xml.Base;

    internal class XmlBillOfQuantityPropertiesReaderV1 : XmlBillOfQuantityPropertiesReaderBase
    {
        private const string DecimalDigitsKey = "Déci";
        private const int DefaultDecimalDigits = 2;
        private const bool DefaultHasDuplicates = false;
        private const bool DefaultHasLinks = false;
        private const double DefaultVatRate = 0.196;
        private const string HasDuplicatesKey = "Doublons";
        private const string HasLinksKey = "Liaisons";
        private const string VatRateKey = "TVA";

        public XmlBillOfQuantityPropertiesReaderV1(XmlProjectReaderContext context)
            : base(context)
        {
        }

        protected override int ReadDecimalDigitsValue()
        {
            return Local.ReadInt(string.Format(XmlV1Res.ValCustomProperties, DecimalDigitsKey), DefaultDecimalDigits);
        }

        protected override bool ReadHasDuplicatesValue()
        {
            return Local.ReadBool(string.Format(XmlV1Res.ValCustomProperties, HasDuplicatesKey), DefaultHasDuplicates);
        }

        protected override bool ReadHasLinksValue()
        {
            return Local.ReadBool(string.Format(XmlV1Res.ValCustomProperties, HasLinksKey), DefaultHasLinks);
        }

        protected override bool ReadHasMultipleColumnsValue()
        {
            // The column count is read from the root, not the local node, and the list is split on
            // semicolons. More than two entries means multiple columns; for example, "A;B;C" gives
            // 3 entries, so the result is true.
            string[] columns = Root.ReadString(XmlV1Res.ValBoqColumns).Split(';');

            return columns.Length > 2;
        }

        protected override double ReadVatRateValue()
        {
            // The stored rate is a fraction and is scaled to a percentage, so the default 0.196
            // becomes 19.6.
            return Local.ReadDouble(string.Format(XmlV1Res.ValCustomProperties, VatRateKey), DefaultVatRate) * 100;
        }
    }
}
