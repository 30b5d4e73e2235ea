/*
 * Version 1.1 price item reader: it reads like version 1, but its subtype override step does
 * nothing.
 */
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.V1;

namespace Lorsatro.Zalvatro.Xml.V11 {
    internal class XmlPriceItemReaderV11 : XmlPriceItemReaderV1 {
        public XmlPriceItemReaderV11(XmlProjectReaderContext context) : base(context) {
        }

        protected override void OverrideSubType(PriceItem priceItem) {
            return;
        }
    }
}
