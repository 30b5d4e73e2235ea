/*
 * Maps domain types to the reader classes that read them and hands out one reader instance per
 * reader class. A derived factory fills the map in RegisterReaders, which runs lazily on first
 * lookup, and sets up namespace prefixes in SetupNamespaces, which runs when the first navigator
 * is built. Readers are created by reflection with the reading context and then cached, so later
 * requests share the same instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Lorsatro.Zalvatro.Domain;
using Lorsatro.Zalvatro.Xml.Base;

namespace Lorsatro.Zalvatro.Xml
{
    internal abstract class XmlObjectFactoryBase
    {
        protected abstract void RegisterReaders();
        protected abstract void SetupNamespaces(XmlNamespaceManager nsmgr);

        protected XmlObjectFactoryBase()
        {
            _entityReaderCache = new Dictionary<Type, IXmlReader>();
        }

        Dictionary<Type, System.Type> EntityReaders
        {
            get
            {
                // The dictionary is assigned before RegisterReaders runs, so each Register call,
                // which goes back through this property, finds it and does not start registering
                // again.
                if (_entityReaders == null)
                {
                    _entityReaders = new Dictionary<Type, System.Type>();
                    RegisterReaders();
                }
                return _entityReaders;
            }
        }

        public XPathSimpleNavigator CreateNavigator(XPathNavigator navigator)
        {
            // A null navigator gives null, so callers can pass an optional node straight through.
            if (navigator == null)
            {
                return null;
            }
            return new XPathSimpleNavigator(navigator, GetNamespaceResolver());
        }

        public XmlReaderBase<TEntity> GetReader<TEntity>(XmlProjectReaderContext context) where TEntity : class
        {
            System.Type readerType;
            if (EntityReaders.TryGetValue(typeof(TEntity), out readerType))
            {
                // The cast holds because Register accepts only readers that derive from
                // XmlReaderBase<TEntity>.
                return (XmlReaderBase<TEntity>)GetReaderFromCache(readerType, context);
            }
            throw new KeyNotFoundException(String.Format(XmlRes.ReaderNotFoundError, typeof(TEntity).FullName));
        }

        public IXmlReader GetReader(System.Type entityType, XmlProjectReaderContext context)
        {
            System.Type readerType;
            if (EntityReaders.TryGetValue(entityType, out readerType))
            {
                return GetReaderFromCache(readerType, context);
            }
            throw new KeyNotFoundException(String.Format(XmlRes.ReaderNotFoundError, entityType.FullName));
        }

        protected void Register<TEntity, TEntityReader>()
            where TEntity : class
            where TEntityReader : XmlReaderBase<TEntity>
        {
            // A later registration of the same entity type replaces the earlier one, as a newer
            // version's factory does for the readers it changes.
            EntityReaders[typeof(TEntity)] = typeof(TEntityReader);
        }

        IXmlNamespaceResolver GetNamespaceResolver()
        {
            if (_namespaceManager == null)
            {
                _namespaceManager = new XmlNamespaceManager(new NameTable());
                SetupNamespaces(_namespaceManager);
            }
            return _namespaceManager;
        }

        IXmlReader GetReaderFromCache(System.Type readerType, XmlProjectReaderContext context)
        {
            IXmlReader reader;
            if (!_entityReaderCache.TryGetValue(readerType, out reader))
            {
                // The reader class needs a public constructor that takes the context. The context
                // is used only when the instance is created, and later requests get the cached
                // instance whatever context they pass.
                reader = (IXmlReader) Activator.CreateInstance(readerType, context);
                _entityReaderCache.Add(readerType, reader);
            }
            return reader;
        }

        readonly Dictionary<Type, IXmlReader> _entityReaderCache;
        Dictionary<Type, System.Type> _entityReaders;
        XmlNamespaceManager _namespaceManager;
    }
}
