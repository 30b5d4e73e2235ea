/*
 * Fills a Column from XML. The version-specific subclass supplies the name, width, left offset,
 * print flag and decimal digits, and the font is read as a nested FontInfo entity through the
 * navigator that the subclass returns.
 */
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.Base
{
	internal abstract class XmlColumnReaderBase : XmlReaderBase<Column>
	{
		protected XmlColumnReaderBase(XmlProjectReaderContext context) : base(context)
		{
		}

		protected abstract int GetDecimalDigitsValue();

		protected abstract XPathNavigator GetFontNavigator();

		protected abstract bool GetIsPrintedValue();

		protected abstract int GetLeftValue();

		protected abstract string GetNameValue();

		protected abstract int GetWidthValue();

		protected override void DoDeserialize(Column column)
		{
			column.Name = GetNameValue();
			column.Width = GetWidthValue();
			column.Left = GetLeftValue();
			column.IsPrinted = GetIsPrintedValue();
			column.DecimalDigits = GetDecimalDigitsValue();
			column.Font = ReadEntity<FontInfo>(GetFontNavigator());
		}
	}
}
