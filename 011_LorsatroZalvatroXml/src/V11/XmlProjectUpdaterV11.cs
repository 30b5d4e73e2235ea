/*
 * Handles version-1.1 edits: both quantity and unit-price edits write the value, set the cell's
 * sc:iCell print flag and give its sc:iFont a white BackColor. Unlike version 1, it leaves the
 * det.cnf and det.xnf files alone.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Xml.V1;

namespace Lorsatro.Zalvatro.Xml.V11
{
	internal sealed class XmlProjectUpdaterV11 : XmlProjectUpdaterV1
	{
		private const string CellXPath =
			"ss:Workbook/ss:Worksheet[@ss:Name='{0}']/ss:Table/ss:Row[sc:ILM/@sc:Type='{1}' and sc:ILM/@sc:Name='{2}']/ss:Cell[ss:NamedCell/@ss:Name='Qté']/sc:iCell";

		private const string BackColorAttribute = "BackColor";
		private const string QualifiedFontElement = "sc:iFont";
		private const string WhiteColor = "16777215";

		public XmlProjectUpdaterV11(string projectName, Stream input, string rootPath) : base(projectName, input, rootPath)
		{
		}

		protected override void DoUpdateQuantity(string rowId, double value)
		{
			// MarkCellAsOpaque expects sc:iCell to exist, and MarkCellAsPrintable, listed before
			// it, creates that element when it is missing, so this order matters.
			ForeachExcelCell(rowId, "Qté", nav => SetDataValue(nav, value.ToString(CultureInfo.InvariantCulture)),
			                 MarkCellAsPrintable,
			                 MarkCellAsOpaque);
		}

		protected override void DoUpdateUnitPrice(string rowId, double value)
		{
			ForeachExcelCell(rowId, "PU", nav => SetDataValue(nav, value.ToString(CultureInfo.InvariantCulture)),
			                 MarkCellAsPrintable,
			                 MarkCellAsOpaque);
		}

		private void MarkCellAsOpaque(XPathSimpleNavigator cellNavigator)
		{
			string scIPrintXpath = ScribePrefix + ':' + Scribe.CellElement;

			XPathSimpleNavigator scCellNav = GetLocalNavigator(cellNavigator.SelectSingleNode(scIPrintXpath));

			XPathSimpleNavigator scFont = GetLocalNavigator(scCellNav.SelectSingleNode(QualifiedFontElement));

			if (scFont == null)
			{
				// "sc:iFont" splits into the prefix "sc" and the local name "iFont" for
				// AddElement.
				string[] tokens = QualifiedFontElement.Split(':');

				scCellNav.AddElement(tokens[0], tokens[1]);

				scFont = GetLocalNavigator(scCellNav.SelectSingleNode(QualifiedFontElement));
			}

			// An existing BackColor attribute in the sc namespace is overwritten; otherwise a new
			// one is created on sc:iFont with that element's prefix and namespace.
			if (scFont.InnerNavigator.MoveToAttribute(BackColorAttribute,
			                                          scFont.InnerNavigator.LookupNamespace(ScribePrefix)))
			{
				scFont.InnerNavigator.SetValue(WhiteColor);
			}
			else
			{
				string prefix = scFont.InnerNavigator.Prefix;
				string ns = scFont.InnerNavigator.LookupNamespace(prefix);

				scFont.InnerNavigator.CreateAttribute(prefix, BackColorAttribute, ns, WhiteColor);
			}

			scFont.InnerNavigator.MoveToNext();
		}
	}
}
