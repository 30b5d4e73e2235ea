/*
 * Abstract base for keyword readers; its deserialization step leaves the keyword untouched, adding
 * no reading of its own.
 */
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml.Base {
    internal abstract class XmlKeywordReaderBase : XmlReaderBase<Keyword> {

        protected XmlKeywordReaderBase(XmlProjectReaderContext context) : base(context) {
        }

        protected override void DoDeserialize(Keyword keyword) {
        }
    }
}
