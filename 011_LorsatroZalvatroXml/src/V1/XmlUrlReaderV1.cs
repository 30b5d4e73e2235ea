using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Binds the base URL reader to the version-one context with no changes.
    /// </summary>
    internal class XmlUrlReaderV1 : XmlUrlReaderBase
    {
        public XmlUrlReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }
    }
}
