/*
 * Collects report lines in insertion order and folds lines that share a summary text into one
 * ReportSummary, placed where that text first appeared. The severity indexer walks this order to
 * produce messages, which Infos, Warnings and Errors wrap in collections. The HTML methods write
 * the whole report to XML and transform it with the XSLT held in the resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lorsatro.SELDATRA.API;

namespace Lorsatro.SELDATRA.Reporting
{
    /// <summary>
    /// The report of an import. A line added with a summary text is listed under that summary
    /// (one message per severity, its lines as details); a line without one stands alone.
    /// </summary>
    public class Report : IReport, IReportBuilder
    {
        /// <summary>
        /// Holds ReportDetail and ReportSummary objects mixed together in the order they were first
        /// added; the indexer tells them apart by type.
        /// </summary>
        private readonly List<object> _entries = new List<object>();
        /// <summary>
        /// Maps a summary text to its entry, so later lines with the same text join that entry
        /// instead of creating another.
        /// </summary>
        private readonly Dictionary<string, ReportSummary> _summaries = new Dictionary<string, ReportSummary>();

        public Report(string title)
        {
            Title = title;
            Created = DateTime.Now;
        }

        public string Title { get; private set; }

        public DateTime Created { get; private set; }

        public IEnumerable<ReportMessage> this[ReportSeverity severity]
        {
            get
            {
                foreach (object entry in _entries)
                {
                    var summary = entry as ReportSummary;
                    if (summary == null)
                    {
                        var detail = (ReportDetail)entry;
                        if (detail.Severity == severity)
                            yield return new ReportMessage(detail);
                    }
                    else if (summary.Any(d => d.Severity == severity))
                    {
                        // A summary yields one message for each severity that any of its lines
                        // has. For example, a summary holding two warnings and one error appears
                        // once among the warnings and once among the errors.
                        yield return new ReportMessage(summary, severity);
                    }
                }
            }
        }

        public IReportMessageCollection Infos
        {
            get { return new ReportMessageCollection(this[ReportSeverity.Info]); }
        }

        public IReportMessageCollection Warnings
        {
            get { return new ReportMessageCollection(this[ReportSeverity.Warning]); }
        }

        public IReportMessageCollection Errors
        {
            get { return new ReportMessageCollection(this[ReportSeverity.Error]); }
        }

        public void Add(ReportData data)
        {
            Add(data.Message, data.Severity, data.SummaryText, data.GroupBy);
        }

        public void Add(string format, ReportSeverity reportSeverity, string summaryText, string groupBy)
        {
            var detail = new ReportDetail { Message = format, Severity = reportSeverity, GroupBy = groupBy };
            if (string.IsNullOrEmpty(summaryText))
            {
                _entries.Add(detail);
                return;
            }

            ReportSummary summary;
            if (!_summaries.TryGetValue(summaryText, out summary))
            {
                // The first argument is the number of summaries created before this one, so the
                // first summary gets 0 and the second gets 1.
                summary = new ReportSummary(_summaries.Count, summaryText, 0);
                _summaries.Add(summaryText, summary);
                _entries.Add(summary);
            }
            summary.Add(detail);
        }

        /// <summary>
        /// Writes the report as XML (checked against the schema), then transforms it to XHTML.
        /// </summary>
        public void ToHtmlStream(Stream output)
        {
            using (var xml = new MemoryStream())
            using (var xslt = new MemoryStream(Encoding.UTF8.GetBytes(ReportRes.XHTML)))
            {
                new ReportDocumentWriter().WriteToXml(xml, this);
                // Rewinds the written XML so the transform reads it from the start.
                xml.Position = 0;
                ReportGenerator.GenerateFromXslt(xml, output, xslt);
            }
        }

        public string ToHtmlString()
        {
            using (var output = new MemoryStream())
            {
                ToHtmlStream(output);
                // Rewinds again before the transformed output is read back as UTF-8 text.
                output.Position = 0;
                return new StreamReader(output, Encoding.UTF8).ReadToEnd();
            }
        }
    }
}
