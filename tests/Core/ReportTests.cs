/*
 * Builds one import report of four entries over three severities, two of them sharing a summary
 * template. It checks the report as XML from ReportDocumentWriter and as XHTML from ToHtmlString.
 * The XML check reads the title, the order of the severity elements, and the warnings' summary
 * message with their lines nested inside it. The HTML check reads the first text of every list
 * item in document order. A second test expects ReportException both from schema validation of an
 * unknown severity and from writing to a stream that cannot seek.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Lorsatro.SELDATRA.Reporting;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// An import report written to XML (checked against Report.xsd) and to XHTML.
    /// </summary>
    public class ReportTests
    {
        private static Report ImportReport()
        {
            var report = new Report("Import du dossier");
            report.Add(new ReportData("Import terminé", ReportSeverity.Info));
            // Both warnings share a template and differ in their last argument, A and B; the
            // expected summary is 2 lignes dans 2 groupes, so for these two entries #count# and
            // #groupCount# each come to 2.
            report.Add("Ligne 12 ignorée", ReportSeverity.Warning, "#count# lignes dans #groupCount# groupes", "A");
            report.Add("Ligne 14 ignorée", ReportSeverity.Warning, "#count# lignes dans #groupCount# groupes", "B");
            // With no template, the error entry is expected to appear only as its own line.
            report.Add("Prix 3.2 sans quantité", ReportSeverity.Error, null, null);
            return report;
        }

        [Fact]
        public void Report_IsWrittenToValidXmlAndToXhtml()
        {
            var xml = new MemoryStream();
            new ReportDocumentWriter().WriteToXml(xml, ImportReport());

            // Encoding.GetString keeps a byte order mark as the character U+FEFF, which is trimmed
            // off before parsing.
            XElement root = XDocument.Parse(Encoding.UTF8.GetString(xml.ToArray()).TrimStart('\uFEFF')).Root;
            Assert.Equal("Import du dossier", (string)root.Attribute("title"));
            Assert.Equal(new[] { "Info", "Warning", "Error" }, root.Elements("Severity").Select(s => (string)s.Attribute("name")));
            XElement summary = root.Elements("Severity").ElementAt(1).Element("Message");
            Assert.Equal("2 lignes dans 2 groupes", (string)summary.Attribute("text"));
            Assert.Equal(new[] { "Ligne 12 ignorée", "Ligne 14 ignorée" }, summary.Elements("Message").Select(m => (string)m.Attribute("text")));

            XElement html = XElement.Parse(ImportReport().ToHtmlString());
            XNamespace x = "http://www.w3.org/1999/xhtml";
            Assert.Equal(x + "html", html.Name);
            // Only the trimmed first text node of each li is taken, which leaves out the text of
            // lists nested in it; the expected order puts the summary before its two lines.
            string[] items = html.Descendants(x + "li").Select(li => li.Nodes().OfType<XText>().First().Value.Trim()).ToArray();
            Assert.Equal(new[] { "Import terminé", "2 lignes dans 2 groupes", "Ligne 12 ignorée", "Ligne 14 ignorée", "Prix 3.2 sans quantité" }, items);
        }

        [Fact]
        public void Schema_RejectsAnUnknownSeverity_AndTheWriterNeedsASeekableStream()
        {
            var bad = new MemoryStream(Encoding.UTF8.GetBytes(
                "<Report title='t' created='2024-03-05T14:07:00'><Severity name='Debug'><Message text='m' /></Severity></Report>"));
            Assert.Throws<ReportException>(() => ReportValidator.ValidateXMLStream(bad));

            var output = new NonSeekableStream();
            // Assert.Throws needs exactly ReportException here, so the writer must report the
            // unseekable stream in its own exception type, not as the NotSupportedException that
            // Position throws.
            Assert.Throws<ReportException>(() => new ReportDocumentWriter().WriteToXml(output, ImportReport()));
        }

        private class NonSeekableStream : MemoryStream
        {
            public override bool CanSeek => false;

            public override long Position
            {
                get => throw new NotSupportedException();
                set => throw new NotSupportedException();
            }
        }
    }
}
