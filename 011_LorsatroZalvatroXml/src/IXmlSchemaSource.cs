using System;
using System.Xml.Schema;

namespace Lorsatro.Zalvatro.Xml
{
    /// <summary>
    /// Supplies the schemas a file of the given format version is checked against.
    /// </summary>
    public interface IXmlSchemaSource
    {
        void LoadSchemas(Version version, XmlSchemaSet schemas);
    }
}
