/*
 * Applies an XSLT stylesheet read from one stream to an XML document read from another, and writes
 * the result to the output stream; a failure while loading, parsing or transforming is rethrown as
 * a ReportException wrapping the cause.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Lorsatro.SELDATRA.Reporting
{
    internal class ReportGenerator
    {
        public static void GenerateFromXslt(Stream input, Stream output, Stream xslt)
        {
            try
            {
                var compiledXslt = new XslCompiledTransform();
                compiledXslt.Load(XmlReader.Create(xslt));

                var doc = new XPathDocument(XmlReader.Create(input));
                compiledXslt.Transform(doc, null, output);
            }
            catch (Exception ex)
            {
                throw new ReportException(ReportRes.GenerationException, ex);
            }
        }
    }
}
