/*
 * Declares a version-one project writer type that holds no state and has no members beyond its
 * constructor.
 */
using System.Xml;
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml
{
    internal class XmlProjectWriterV1
    {
        public XmlProjectWriterV1()
        {
        }
    }
}
