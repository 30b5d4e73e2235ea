/*
 * Applies quantity and unit-price edits to a version-1 project workbook held as
 * SpreadsheetML-style XML. A row id is decoded into two parts that, together with the project name
 * as the worksheet name, select the matching named cells, and each selected cell gets a list of
 * actions applied in order. Quantity edits also rewrite the project's det.cnf and det.xnf text
 * files, which are loaded once, kept in memory and written back only when changes are saved.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.XPath;

namespace Lorsatro.Zalvatro.Xml.V1
{
	internal class XmlProjectUpdaterV1 : XmlProjectUpdaterBase
	{
		protected const string ScribePrefix = "sc";

		private const string CnfIsPrintableValue = "-1";
		private const string CnfPriceNumberVar = "$PN$";
		/// <summary>
		/// After $PN$ is replaced by the element name, this matches a c&lt;digits&gt;= line
		/// containing |&lt;name&gt;_Qté, then 15 pipe-separated fields and a trailing |0. The
		/// replacement keeps the data group and turns that final 0 into -1.
		/// </summary>
		private const string CnfPrintReplaceRegex = @"(?<data>c\d+=.*\|$PN$_Qté(?:\|[^|]*){15}\|)0";
		private const string CnfPrintReplaceValue = "${data}-1";
		private const string XmlIsPrintableValue = "1";
		private string m_detCnfContent;
		private string m_detCnfFileName;
		private string m_detXnfContent;
		private string m_detXnfFileName;
		private bool m_markingFilesLoaded;

		public XmlProjectUpdaterV1(string projectName, Stream input, string rootPath) : base(projectName, input, rootPath)
		{
		}

		protected override XmlObjectFactoryBase CreateNavigatorFactory()
		{
			return new XmlFactoryV1();
		}

		protected override void DoUpdateQuantity(string rowId, double value)
		{
			// The marking files are updated before the cells, and only for quantity edits, not for
			// unit prices.
			UpdateMarkingFiles(rowId);

			// The value is written with invariant culture, so 2.5 becomes "2.5" whatever the
			// machine's locale.
			ForeachExcelCell(rowId, "Qté",
			                 nav => SetDataValue(nav, value.ToString(CultureInfo.InvariantCulture)),
			                 MarkCellAsPrintable);
		}

		protected override void DoUpdateUnitPrice(string rowId, double value)
		{
			ForeachExcelCell(rowId, "PU", nav => SetDataValue(nav, value.ToString(CultureInfo.InvariantCulture)));
		}

		protected void ForeachExcelCell(string id, string cellName, params Action<XPathSimpleNavigator>[] actions)
		{
			string projectId;
			string elementName;

			XmlHelperV1.DecodeId(id, out projectId, out elementName);

			// {0} is the worksheet name, {1} and {2} are the decoded parts matched against sc:ILM
			// Type and Name, and {3} is the named cell. If nothing matches, nothing is changed.
			string xpath =
				string.Format(Excel.CellIteratorXPath, ProjectName, projectId, elementName, cellName);

			XPathNodeIterator cellIterator = GlobalNavigator.SelectNodes(xpath);

			while (cellIterator.MoveNext())
			{
				XPathSimpleNavigator innerCellNav = GetLocalNavigator(cellIterator.Current);

				foreach (var action in actions)
				{
					action(innerCellNav);
				}
			}
		}

		protected void MarkCellAsPrintable(XPathSimpleNavigator cellNavigator)
		{
			string scIPrintXpath = ScribePrefix + ':' + Scribe.CellElement;

			XPathSimpleNavigator scCellNav = GetLocalNavigator(cellNavigator.SelectSingleNode(scIPrintXpath));

			// A missing sc:iCell child is created and then selected again, so the attribute step
			// below has a navigator on it.
			if (scCellNav == null)
			{
				cellNavigator.AddElement(ScribePrefix, Scribe.CellElement);

				scCellNav = GetLocalNavigator(cellNavigator.SelectSingleNode(scIPrintXpath));
			}

			if (scCellNav.InnerNavigator.MoveToAttribute(Scribe.PrintAttribute,
			                                             scCellNav.InnerNavigator.LookupNamespace(ScribePrefix)))
			{
				scCellNav.InnerNavigator.SetValue(XmlIsPrintableValue);
			}
			else
			{
				// MoveToAttribute failed here, so the navigator is still on sc:iCell, and the new
				// attribute takes that element's prefix and namespace.
				string prefix = scCellNav.InnerNavigator.Prefix;
				string ns = scCellNav.InnerNavigator.LookupNamespace(prefix);

				scCellNav.InnerNavigator.CreateAttribute(prefix, Scribe.PrintAttribute, ns, XmlIsPrintableValue);
			}

			scCellNav.InnerNavigator.MoveToNext();
		}

		protected override void OnSaveChanges()
		{
			base.OnSaveChanges();

			// A null name means the file was absent or never loaded, so nothing is written for it.
			if (!String.IsNullOrEmpty(m_detCnfFileName))
			{
				File.WriteAllText(m_detCnfFileName, m_detCnfContent, Encoding.Default);
			}

			if (!String.IsNullOrEmpty(m_detXnfFileName))
			{
				File.WriteAllText(m_detXnfFileName, m_detXnfContent, Encoding.Default);
			}
		}

		protected void SetDataValue(XPathSimpleNavigator cellNavigator, string value)
		{
			XPathNodeIterator dataIterator = cellNavigator.SelectNodes(Excel.DataElementXPath);

			while (dataIterator.MoveNext())
			{
				XPathSimpleNavigator innerDataNav = GetLocalNavigator(dataIterator.Current);

				innerDataNav.InnerNavigator.SetValue(value);
			}
		}

		private void LoadMarkingFiles()
		{
			if (m_markingFilesLoaded)
			{
				return;
			}

			// For project name P the path is RootPath/Pdet.cnf. A missing file leaves its name
			// null, and later steps skip it.
			string cnf = Path.Combine(RootPath, String.Format("{0}det.cnf", ProjectName));

			if (File.Exists(cnf))
			{
				m_detCnfFileName = cnf;
				m_detCnfContent = File.ReadAllText(m_detCnfFileName, Encoding.Default);
			}

			string xnf = Path.Combine(RootPath, String.Format("{0}det.xnf", ProjectName));

			if (File.Exists(xnf))
			{
				m_detXnfFileName = xnf;
				m_detXnfContent = File.ReadAllText(m_detXnfFileName, Encoding.Default);
			}

			m_markingFilesLoaded = true;
		}

		private void UpdateMarkingFiles(string id)
		{
			LoadMarkingFiles();

			string projectId;
			string elementName;

			XmlHelperV1.DecodeId(id, out projectId, out elementName);

			string cnfRegex = CnfPrintReplaceRegex.Replace(CnfPriceNumberVar, elementName);
			var cnfPrintRegEx = new Regex(cnfRegex);

			if (!String.IsNullOrEmpty(m_detCnfFileName))
			{
				m_detCnfContent = cnfPrintRegEx.Replace(m_detCnfContent, CnfPrintReplaceValue);
			}

			if (!String.IsNullOrEmpty(m_detXnfFileName))
			{
				m_detXnfContent = cnfPrintRegEx.Replace(m_detXnfContent, CnfPrintReplaceValue);
			}
		}

		protected static class Excel
		{
			public const string CellIteratorXPath =
				"ss:Workbook/ss:Worksheet[@ss:Name='{0}']/ss:Table/ss:Row[sc:ILM/@sc:Type='{1}' and sc:ILM/@sc:Name='{2}']/ss:Cell[ss:NamedCell/@ss:Name='{3}']";

			public const string DataElementXPath = "ss:Data";
		}

		protected static class Scribe
		{
			public const string CellElement = "iCell";
			public const string PrintAttribute = "iPrint";
		}
	}
}
