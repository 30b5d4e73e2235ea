/*
 * Binds the base company reader to the version-one context without changing any of its reading.
 */
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.V1
{
    internal class XmlCompanyReaderV1 : XmlCompanyReaderBase
    {
        public XmlCompanyReaderV1(XmlProjectReaderContext context) : base(context)
        {
        }
    }
}
