/*
 * Generic base for all entity readers. Deserialize wraps the given node as Local and creates the
 * entity when none is supplied. It then hands the entity to the subclass's DoDeserialize. Helper
 * methods route nested entities and collections to readers obtained from the shared context. The
 * non-generic IXmlReader members let callers use a reader chosen by runtime type.
 */
using System;
using System.Collections;
using System.Xml.XPath;

namespace Lorsatro.Zalvatro.Xml.Base
{
    internal abstract class XmlReaderBase<TEntity> : IXmlReader
        where TEntity : class
    {
        #region public methods

        public TEntity Deserialize(XPathNavigator localNav)
        {
            return Deserialize(localNav, null);
        }

        public TEntity Deserialize(XPathNavigator localNav, TEntity entity)
        {
            if (localNav == null)
            {
                // A null node returns null and leaves any supplied entity as it was, so an absent
                // section does not clear an existing collection.
                return null;
            }

            // create local navigator
            Local = Context.CreateNavigator(localNav);

            // create entity
            if (entity == null)
            {
                entity = CreateEntity();
            }

            // do deserialization
            DoDeserialize(entity);

            return entity;
        }

        #endregion
        #region protected methods

        protected XmlReaderBase(XmlProjectReaderContext context)
        {
            Context = context;
        }

        protected abstract void DoDeserialize(TEntity entity);

        protected virtual TEntity CreateEntity()
        {
            try
            {
                ArrayList args = new ArrayList();
                GetConstructorParameters(args);

                // Activator picks the constructor that matches the arguments from
                // GetConstructorParameters; when none are added, TEntity needs a public
                // parameterless constructor.
                return Activator.CreateInstance(typeof(TEntity), args.ToArray()) as TEntity;
            }
            catch (Exception ex)
            {
                // Any creation failure is rethrown with the concrete reader's type name in the
                // message and the original exception as the inner one.
                throw new NotImplementedException(
                    string.Format(XmlRes.CreateEntityNotImplemented, GetType().FullName), ex);
            }
        }

        /// <summary>
        /// Overrides add constructor arguments in constructor order; the default adds none.
        /// </summary>
        protected virtual void GetConstructorParameters(IList parameters)
        {
        }

        protected XmlReaderBase<T> GetReader<T>()
            where T : class
        {
            return Context.GetReader<T>();
        }

        protected IXmlReader GetReader(Type entityType)
        {
            return Context.GetReader(entityType, Context);
        }

        /// <summary>
        /// Passes the existing collection to the two-argument Deserialize, so CreateEntity is not
        /// called and the collection is filled in place.
        /// </summary>
        protected void ReadCollection<T>(T collection, XPathNavigator navigator)
            where T : class
        {
            GetReader<T>().Deserialize(navigator, collection);
        }

        protected T ReadEntity<T>(XPathNavigator navigator) where T : class
        {
            return GetReader<T>().Deserialize(navigator);
        }

        #endregion
        #region protected properties

        protected XmlProjectReaderContext Context { get; set; }
        protected XPathSimpleNavigator Local { get; private set; }
        protected XPathSimpleNavigator Root { get { return Context.Root; } }

        #endregion
        #region IXmlReader Members

        object IXmlReader.Deserialize(XPathNavigator localNav)
        {
            return Deserialize(localNav);
        }

        /// <summary>
        /// Casts obj to TEntity: a null obj leads to a new entity, and an object of another type
        /// throws InvalidCastException.
        /// </summary>
        public object Deserialize(XPathNavigator localNav, object obj)
        {
            return Deserialize(localNav, (TEntity)obj);
        }

        #endregion
    }
}
