/*
 * Version 1.1 project reader: it reuses version 1 reading with the 1.1 factory and reports version
 * 1.1.
 */
using System;
using System.Xml.XPath;

namespace Lorsatro.Zalvatro.Xml.V11 {
    internal class XmlProjectReaderV11 : V1.XmlProjectReaderV1 {

        public XmlProjectReaderV11(XPathNavigator rootNav) : base(rootNav, new XmlFactoryV11()) {
        }

        protected override Version Getversion() {
            return new Version(1, 1);
        }
    }
}
