/*
 * Writes the prices of a costed text file back into a project's tender document and reports each
 * step. LoadData comes first: it parses the file into _rows, which Run matches by external ID
 * against the project's bill of quantity before rewriting the stored document through an XML
 * project updater. Both entry points go through the engine's SafeInvoke.
 */
namespace Lorsatro.SELDATRA.Processing.Export
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;

    using Lorsatro.SELDATRA.API;
    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Reporting;
    using Lorsatro.SELDATRA.Storage;
    using Lorsatro.Zalvatro.Serialization;
    using Lorsatro.Zalvatro.Xml;

    /// <summary>
    /// Exports the prices of the estimating software into the tender: LoadData reads its costed
    /// file (TXT, rows mapped by ExportTxtRowMapping, e.g. "Id;Quantity;UnitPrice"), Run writes
    /// each row's quantity and unit price into the project's tender file and reports them.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProjectExporter : IProjectExporter
    {
        private readonly ProcessingEngine _engine;
        private readonly ComProject _project;
        private readonly Report _report;
        /// <summary>
        /// Run on an empty list updates no price and warns about every price item.
        /// </summary>
        private List<ExportDataRow> _rows = new List<ExportDataRow>();

        public ProjectExporter(ProcessingEngine engine, ComProject project)
        {
            _engine = engine;
            _project = Enforce.NotNull(project);
            _report = new Report(string.Format(ExportRes.ReportTitle, project.Name));
        }

        public IReport Report
        {
            get { return _report; }
        }

        public void LoadData(string documentId)
        {
            // The assignment happens only after ReadRows returns, so a failing read leaves the
            // rows of an earlier load in place.
            _engine.SafeInvoke(() => _rows = ReadRows(documentId));
        }

        public ExecResult Run()
        {
            return _engine.SafeInvoke(() => { UpdateProject(); return ExecResult.Completed; }, ExecResult.Failed);
        }

        /// <summary>
        /// No PDF producer exists: the generation fails and gives no file.
        /// </summary>
        public IPDFGeneration GeneratePDFFiles(string folder)
        {
            return new PDFGeneration(ExecResult.Failed, new StringCollection(new string[0]));
        }

        private List<ExportDataRow> ReadRows(string path)
        {
            IProcessingAppConfig config = _engine.Config.AppConfig;
            // Columns are named by position in the ';'-separated mapping, trimmed: " UnitPrice ;
            // Id ;Quantity" gives UnitPrice 0, Id 1 and Quantity 2, and other names take up a
            // position without being read.
            string[] mapping = config.ExportTxtRowMapping.Split(';').Select(f => f.Trim()).ToArray();
            int idIndex = GetColumn(mapping, "Id"), quantityIndex = GetColumn(mapping, "Quantity"), unitPriceIndex = GetColumn(mapping, "UnitPrice");
            string[] lines = File.ReadAllLines(path);
            if (config.ExportTxtSkippedRows > 0)
                _report.Add(string.Format(ExportRes.FirstLinesNotRead, config.ExportTxtSkippedRows), ReportSeverity.Info, null, null);

            var rows = new List<ExportDataRow>();
            // Skipped rows are counted from the top of the file and i stays the file index, so
            // error messages give i + 1 as the line number in the file.
            for (int i = config.ExportTxtSkippedRows; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                // The separator is a whole string and empty fields are kept, so "A1;;12" with ';'
                // yields three fields, the middle one empty, which then fails to parse as a
                // number.
                string[] fields = lines[i].Split(new[] { config.ExportTxtFieldSeparator }, StringSplitOptions.None);
                rows.Add(new ExportDataRow
                    {
                        Id = GetField(fields, idIndex, i).Trim(),
                        Quantity = ToDouble(GetField(fields, quantityIndex, i), i),
                        UnitPrice = ToDouble(GetField(fields, unitPriceIndex, i), i)
                    });
            }
            return rows;
        }

        private void UpdateProject()
        {
            IStore store = _engine.OpenStore(_project.Id);
            try
            {
                IDocument document = ProcessingEngine.FindProjectDocument(store, _project.Id);
                var input = new MemoryStream();
                using (Stream stream = document.Read())
                    stream.CopyTo(input);
                input.Position = 0;
                IProjectUpdater updater = new XmlProjectUpdater().GetUpdater(_project.Name, input, _project.Path);

                // Rows are matched against OriginalRoot; a row whose ID finds no ComPriceItem
                // there gives a warning and is skipped.
                ComRootItem root = _project.BillOfQuantity.OriginalRoot;
                var exported = new HashSet<string>();
                foreach (ExportDataRow row in _rows)
                {
                    var item = root.FindByExternalID(row.Id) as ComPriceItem;
                    if (item == null)
                    {
                        Add(ExportRes.ReportIdNotFound, ExportRes.ReportIdNotFoundSummary, ReportSeverity.Warning, row.Id);
                        continue;
                    }
                    exported.Add(row.Id);
                    // Exact double comparison with the original quantity: only a differing
                    // quantity is written and reported with old and new values, whereas the unit
                    // price is always written.
                    if (row.Quantity != item.Quantity.Original.Value)
                    {
                        updater.UpdateQuantity(row.Id, row.Quantity);
                        Add(ExportRes.ReportQuantityUpdated, ExportRes.ReportQuantityUpdatedSummary, ReportSeverity.Info, row.Id, item.Quantity.Original.Value, row.Quantity);
                    }
                    updater.UpdateUnitPrice(row.Id, row.UnitPrice);
                    Add(ExportRes.ReportUnitPriceUpdated, ExportRes.ReportUnitPriceUpdatedSummary, ReportSeverity.Info, row.Id, row.UnitPrice);
                    if (row.UnitPrice == 0)
                        Add(ExportRes.ReportUnitPriceZero, ExportRes.ReportUnitPriceZeroSummary, ReportSeverity.Warning, row.Id);
                }
                // Afterwards every price item whose Id is not among the exported row IDs gets a
                // warning with its designation.
                foreach (ComPriceItem item in root.GetFlatWorkItemList().OfType<ComPriceItem>().Where(p => !exported.Contains(p.Id)))
                    Add(ExportRes.ReportPriceItemNotExported, ExportRes.ReportPriceItemNotExportedSummary, ReportSeverity.Warning, item.Id, item.Designation.Current.Value);

                // The document is written only after all rows went through, so an exception
                // earlier leaves it as it was; a store that is IDisposable is disposed in every
                // case.
                var output = new MemoryStream();
                updater.WriteTo(output);
                output.Position = 0;
                document.Write(output);
            }
            finally
            {
                var disposable = store as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        private void Add(string format, string summary, ReportSeverity severity, params object[] args)
        {
            // args[0] is the row or item ID in every call here and becomes the report key, so at
            // least one argument is needed.
            _report.Add(string.Format(format, args), severity, summary, args[0].ToString());
        }

        private static int GetColumn(string[] mapping, string name)
        {
            // Names match exactly and case-sensitively: "Id;Id;Quantity;UnitPrice" throws the
            // twice-defined error, and a mapping lacking "UnitPrice" throws the not-defined error.
            int count = mapping.Count(f => f == name);
            if (count == 0)
                throw new ExportException(string.Format(ExportRes.MsgExportDataNotDefinedException, name));
            if (count > 1)
                throw new ExportException(string.Format(ExportRes.MsgExportDataTwiceDefinedException, name));
            return Array.IndexOf(mapping, name);
        }

        private static string GetField(string[] fields, int index, int line)
        {
            if (index >= fields.Length)
                throw new ExportException(string.Format(ExportRes.ConversionError, string.Empty, line + 1));
            return fields[index];
        }

        private static double ToDouble(string text, int line)
        {
            double value;
            // A comma turns into a dot before invariant parsing, so "12,5" reads as 12.5, while
            // "1.234,5" becomes "1.234.5" and throws; an empty field throws too.
            if (!double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new ExportException(string.Format(ExportRes.ConversionError, text, line + 1));
            return value;
        }
    }
}
