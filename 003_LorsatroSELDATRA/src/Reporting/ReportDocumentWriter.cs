/*
 * Serializes a Report to UTF-8 XML indented with tabs, then rereads what it wrote to validate it
 * against the report schema. Writing opens the Report root with its title, creation time and
 * schema location. It then adds one Severity element for each level that has messages, in the
 * order Info, Warning, Error, and closes the root. Any failure other than a ReportException comes
 * out as a ReportException carrying the serialization message.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Lorsatro.IO;

namespace Lorsatro.SELDATRA.Reporting
{
    public class ReportDocumentWriter
    {
        private const string IdentChar = "\t";

        private const string Message = "Message";
        private const string MessageText = "text";
        private const string Report = "Report";
        private const string ReportCreated = "created";
        private const string ReportTitle = "title";
        private const string Severity = "Severity";
        private const string SeverityName = "name";

        public void WriteToXml(Stream output, Report report)
        {
            try
            {
                // Save the stream position
                long position = output.Position;

                // XmlWriterSettings.CloseOutput is false by default, so disposing the writer
                // leaves output open for the validation pass.
                using (XmlWriter writer = CreateWriter(output))
                {
                    BeginWrite(writer, report);
                    WriteMessagesBySeverity(writer, report, ReportSeverity.Info);
                    WriteMessagesBySeverity(writer, report, ReportSeverity.Warning);
                    WriteMessagesBySeverity(writer, report, ReportSeverity.Error);
                    EndWrite(writer);
                }

                // Restore the position of the stream and analyze xml 
                using (new RestoreStreamPosition(output))
                {
                    // The start position was captured before writing, and seeking back to it makes
                    // the validator read just this document, so output must support seeking.
                    output.Seek(position, SeekOrigin.Begin);
                    ReportValidator.ValidateXMLStream(output);
                }
            }
            catch (ReportException)
            {
                // Validation failures already arrive as ReportException and are rethrown
                // unwrapped.
                throw;
            }
            catch (Exception ex)
            {
                throw new ReportException(ReportRes.SerializationException, ex);
            }
        }


        private static void BeginWrite(XmlWriter writer, Report report)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement(Report);
            writer.WriteAttributeString(ReportTitle, report.Title);
            // "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss, with no time zone.
            writer.WriteAttributeString(ReportCreated, report.Created.ToString("s"));
            // Points the document at Report.xsd through the XML Schema instance namespace; the
            // root element stays open until EndWrite.
            writer.WriteAttributeString("xsi", "noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "Report.xsd");
        }

        private static XmlWriter CreateWriter(Stream output)
        {
            var settings = new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true, IndentChars = IdentChar };
            XmlWriter writer = XmlWriter.Create(output, settings);
            return writer;
        }

        private static void EndWrite(XmlWriter writer)
        {
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flush pushes buffered XML into output before the writer is disposed and the stream
            // is rewound.
            writer.Flush();
        }

        private static void WriteMessages(XmlWriter writer, System.Collections.Generic.IEnumerable<ReportMessage> messages)
        {
            foreach (ReportMessage message in messages)
            {
                writer.WriteStartElement(Message);
                writer.WriteAttributeString(MessageText, message.Text);
                // Only one level of details is written; details nested inside a detail message are
                // not visited.
                if (message.HasDetails)
                {
                    foreach (ReportMessage detail in message.Details)
                    {
                        writer.WriteStartElement(Message);
                        writer.WriteAttributeString(MessageText, detail.Text);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }

        private static void WriteMessagesBySeverity(XmlWriter writer, Report report, ReportSeverity severity)
        {
            var messages = report[severity];
            // An empty severity level writes no element, so a report with only warnings yields a
            // single Severity element.
            if (!messages.Any())
                return;

            writer.WriteStartElement(Severity);
            // The name attribute is the enum member name, e.g. "Warning".
            writer.WriteAttributeString(SeverityName, severity.ToString());
            WriteMessages(writer, messages);
            writer.WriteEndElement();
        }
    }
}
