/*
 * Checks a report XML stream against the schema text held in ReportRes.Schema, reading from the
 * stream's current position to its end. Errors and warnings raised during validation, and any
 * other failure such as malformed XML, surface as a ReportException with the validation message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Lorsatro.SELDATRA.Reporting
{
    internal class ReportValidator
    {
        public static void ValidateXMLStream(Stream input)
        {
            try
            {
                using (var schemaStream = new MemoryStream(Encoding.UTF8.GetBytes(ReportRes.Schema)))
                {

                    var settings = new XmlReaderSettings();
                    settings.Schemas.Add(null, XmlReader.Create(schemaStream));
                    settings.ValidationType = ValidationType.Schema;
                    settings.ValidationEventHandler += XMLReaderSettingsValidationEventHandler;

                    var xmlReader = XmlReader.Create(input, settings);
                    // The loop reads every node only so the validating reader checks the whole
                    // document.
                    while (xmlReader.Read()) { }
                }
            }
            catch (Exception ex)
            {
                throw new ReportException(ReportRes.ValidationException, ex);
            }
        }

        private static void XMLReaderSettingsValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs e)
        {
            try
            {
                // Both errors and warnings fail validation; the handler's ReportException is then
                // wrapped again by the catch in ValidateXMLStream.
                if (e.Severity == System.Xml.Schema.XmlSeverityType.Error || e.Severity == System.Xml.Schema.XmlSeverityType.Warning)
                    throw new Exception(e.Severity + " : a validation exception occured : " + e.Message);
            }
            catch (Exception ex)
            {
                throw new ReportException(ReportRes.ValidationException, ex);
            }
        }
    }
}
