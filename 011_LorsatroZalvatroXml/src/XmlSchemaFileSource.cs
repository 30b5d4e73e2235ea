/*
 * Loads XML schemas for a format version from disk: every .xsd file in a subfolder named after the
 * version is added to the given schema set.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Lorsatro.Zalvatro.Properties;

namespace Lorsatro.Zalvatro.Xml
{
    public class XmlSchemaFileSource : IXmlSchemaSource
    {
        public XmlSchemaFileSource(string rootPath)
        {
            _rootPath = rootPath;
        }

        public void LoadSchemas(Version version, XmlSchemaSet schemas)
        {
            Enforce.NotNull(version);
            Enforce.NotNull(schemas);

            // Example: root "schemas" and version 1.0 give the folder schemas/1.0, joined with the
            // platform's path separator.
            var fullSchemaPath = Path.Combine(_rootPath, version.ToString());
            string[] files = Directory.GetFiles(fullSchemaPath, FileMask);
            foreach (string filename in files)
            {
                var xmlReader = XmlReader.Create(filename);
                schemas.Add(null, xmlReader);
            }
        }
        
        const string FileMask = "*.xsd";
        readonly string _rootPath;
    }
}
