/*
 * Adds nothing to the given schema set, whatever version is asked for; XmlProjectUpdater's
 * parameterless constructor uses it.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Lorsatro.Zalvatro.Xml
{
    public class EmptySchemaSource : IXmlSchemaSource
    {
        #region IXmlSchemaSource Members

        public void LoadSchemas(Version version, XmlSchemaSet schemas)
        {
        }

        #endregion
    }
}
