/*
 * Reads a version-1 amount row. The shared work-item fields come from the base reader, then the
 * row's type code is mapped to an AmountType, and its amount text is read from the data entry
 * keyed by "MT".
 */
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
	internal class XmlAmountItemReaderV1 : XmlWorkItemReaderV1<AmountItem>
	{
		private const string AmountKey = "MT";
		private const string HTKey = "HT";
		private const string RecapitulatifKey = "REC";
		private const string ReportSTKey = "MT";
		private const string SousTotalKey = "ST";
		private const string TTCKey = "TTC";
		private const string TVAKey = "TVA";

		public XmlAmountItemReaderV1(XmlProjectReaderContext context) : base(context)
		{
		}

		protected override void DoDeserialize(AmountItem amountItem)
		{
			base.DoDeserialize(amountItem);

			amountItem.SubType = ReadSubType();
			ReadAmount(amountItem.Amount);
		}

		private void ReadAmount(NumericValueDescriptor amount)
		{
			// string.Format puts AmountKey into the XmlV1Res.ValWorkItemData pattern, and the
			// value found there is stored as raw text on the descriptor.
			amount.ValueAsString = Local.ReadString(string.Format(XmlV1Res.ValWorkItemData, AmountKey));
		}

		private AmountType ReadSubType()
		{
			string rawType = Local.ReadString(XmlV1Res.ValWorkItemType);

			switch (rawType)
			{
				case HTKey:
					return AmountType.HT;
				case RecapitulatifKey:
					return AmountType.Recapitulation;
				// Both "MT" and "ST" map to SousTotal, and any unlisted code, including null,
				// gives Undefined.
				case AmountKey:
				case SousTotalKey:
					return AmountType.SousTotal;
				case TTCKey:
					return AmountType.TTC;
				case TVAKey:
					return AmountType.TVA;
				default:
					return AmountType.Undefined;
			}
		}
	}
}
