/*
 * Extends the shared read state with what the XML readers need: the document root wrapped as a
 * simple navigator, and access to the factory's namespaces and readers, with this context passed
 * along.
 */
using System.Xml;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml
{
    internal class XmlProjectReaderContext : ProjectReadContextBase
    {
        public XPathSimpleNavigator Root
        {
            get
            {
                // The root is built on first use, so the namespace manager is set up only when the
                // root is first read, and a null root navigator gives null each time.
                if (_root == null)
                {
                    _root = CreateNavigator(_innerRoot);
                }
                return _root;
            }
        }

        public XmlProjectReaderContext(XPathNavigator rootNav, XmlObjectFactoryBase factory)
        {
            _factory = factory;
            _innerRoot = rootNav;
        }

        public XPathSimpleNavigator CreateNavigator(XPathNavigator navigator)
        {
            return _factory.CreateNavigator(navigator);
        }

        public XmlReaderBase<TEntity> GetReader<TEntity>() where TEntity : class
        {
            return _factory.GetReader<TEntity>(this);
        }

        public IXmlReader GetReader(System.Type entityType, XmlProjectReaderContext context)
        {
            // Passes this context to the factory in place of the one given.
            return _factory.GetReader(entityType, this);
        }

        private readonly XmlObjectFactoryBase _factory;
        private readonly XPathNavigator _innerRoot;
        private XPathSimpleNavigator _root;
    }
}
