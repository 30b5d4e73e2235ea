/*
 * Version 1.1 reader factory: keeps all version 1 registrations, then registers the 1.1 price item
 * reader.
 */
using Lorsatro.Zalvatro.Domain;

namespace Lorsatro.Zalvatro.Xml.V11 {
    internal class XmlFactoryV11 : Lorsatro.Zalvatro.Xml.V1.XmlFactoryV1 {

        protected override void RegisterReaders() {
            base.RegisterReaders();

            Register<PriceItem, XmlPriceItemReaderV11>();
        }

    }
}
