/*
 * An untyped reader contract with two overloads: one takes only a navigator, and the other also
 * takes an existing object.
 */
namespace Lorsatro.Zalvatro.Xml
{
    using System.Xml.XPath;

    internal interface IXmlReader
    {
        object Deserialize(XPathNavigator localNav);

        object Deserialize(XPathNavigator localNav, object obj);
    }
}
