/*
 * Fills a BillOfQuantityProperties from XML by calling five abstract value readers that each
 * format version supplies, then copies the duplicates and links flags onto the shared reader
 * context.
 */
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
	internal abstract class XmlBillOfQuantityPropertiesReaderBase : XmlReaderBase<BillOfQuantityProperties>
	{
		protected XmlBillOfQuantityPropertiesReaderBase(XmlProjectReaderContext context) : base(context)
		{
		}

		protected abstract int ReadDecimalDigitsValue();

		protected abstract bool ReadHasDuplicatesValue();

		protected abstract bool ReadHasLinksValue();

		protected abstract bool ReadHasMultipleColumnsValue();

		protected abstract double ReadVatRateValue();

		protected override void DoDeserialize(BillOfQuantityProperties properties)
		{
			properties.DecimalDigits = ReadDecimalDigitsValue();
			properties.HasDuplicates = ReadHasDuplicatesValue();
			properties.HasLinks = ReadHasLinksValue();
			properties.VatRate = ReadVatRateValue();
			properties.HasMultipleColumns = ReadHasMultipleColumnsValue();

			// These flags are copied from the properties just read, so they depend on
			// ReadHasDuplicatesValue and ReadHasLinksValue having run above.
			Context.ProjectHasDuplicates = properties.HasDuplicates;
			Context.ProjectHasLinks = properties.HasLinks;
		}
	}
}
