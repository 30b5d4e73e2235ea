using System.Xml;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Writes the Project object with the V1 XML syntax
    /// </summary>
    internal class XmlProjectWriterV1
    {
        /// <summary>
        /// Creates a new <see cref="XmlProjectWriterV1"/>
        /// </summary>
        public XmlProjectWriterV1()
        {
        }
    }
}
