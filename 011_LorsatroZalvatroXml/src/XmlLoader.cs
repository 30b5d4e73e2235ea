/*
 * Parses a stream into an XPath document and returns a navigator on its root. The schemas of the
 * configured version are loaded first. If any are loaded, every validation event the reader
 * reports is turned into a ZalvatroException. Parse errors are wrapped in the same way.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace Lorsatro.Zalvatro.Xml
{
    /// <summary>
    /// Loads a tender file, checked against the schemas of its version when the source gives any,
    /// and returns a navigator on the document node.
    /// </summary>
    public class XmlLoader
    {
        public XmlLoader(Version version, IXmlSchemaSource schemaSource)
        {
            _version = version;
            _schemaSource = schemaSource;
        }

        public XPathNavigator GetNavigator(Stream stream)
        {
            var settings = new XmlReaderSettings();
            _schemaSource.LoadSchemas(_version, settings.Schemas);
            // With no schemas, ValidationType stays None and the document is only checked for
            // being well-formed.
            if (settings.Schemas.Count > 0)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationEventHandler += (sender, e) =>
                {
                    throw new ZalvatroException(string.Format(XmlRes.XmlValidationError, e.Message), e.Exception);
                };
            }

            try
            {
                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    // XPathDocument loads the whole document before the reader is disposed, so the
                    // navigator stays usable after the using block.
                    return new XPathDocument(reader).CreateNavigator();
                }
            }
            catch (XmlException ex)
            {
                throw new ZalvatroException(string.Format(XmlRes.XmlLoadError, ex.Message), ex);
            }
        }

        private readonly IXmlSchemaSource _schemaSource;
        private readonly Version _version;
    }
}
