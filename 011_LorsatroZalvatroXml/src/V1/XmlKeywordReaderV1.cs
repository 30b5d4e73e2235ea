using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    /// <summary>
    /// Binds the base keyword reader to the version-one context, reading keywords with no changes.
    /// </summary>
    internal class XmlKeywordReaderV1 : XmlKeywordReaderBase
    {
        public XmlKeywordReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }
    }
}
