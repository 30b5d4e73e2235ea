/*
 * Maps an interface to a concrete class and instantiates it. A lookup checks the cache, then scans
 * the assemblies already loaded in the current AppDomain, skipping GAC ones. Failing that, it
 * loads the lazily registered library names one by one until a match appears. The first public,
 * non-abstract class assignable to the interface wins, and the pair is cached so later calls skip
 * the scan. Resolve<T> then builds it with Activator, with or without constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lorsatro.SELDATRA
{
    internal class ComponentManager : IResolver
    {
        #region Fields

        private readonly AppDomain _appDomain;
        /// <summary>
        /// Interface type to the class chosen for it; entries are added only after a successful
        /// search and are never removed.
        /// </summary>
        private readonly Dictionary<Type, Type> _cache = new Dictionary<Type, Type>();
        /// <summary>
        /// Library names registered for deferred loading; each is removed as soon as a search loads
        /// it.
        /// </summary>
        private readonly IList<string> _lazyLoadedAssemblies = new List<string>();

        #endregion //Fields

        #region Ctor

        public ComponentManager()
        {
            _appDomain = AppDomain.CurrentDomain;
        }

        #endregion //Ctor

        #region Methods

        /// <summary>
        /// With lazyLoading the name is only queued, and it is loaded on the first resolution the
        /// eager scan cannot satisfy; otherwise it is loaded at once, and a missing library throws
        /// here.
        /// </summary>
        public void LoadLibrary(String libraryName, Boolean lazyLoading)
        {
            if (lazyLoading)
                _lazyLoadedAssemblies.Add(libraryName);
            else
                _appDomain.Load(libraryName);
        }

        #region IResolver
        #region Types

        private void AddTypeToCache(Type interfaceType, Type classType)
        {
            // Dictionary.Add throws on a duplicate key; this is only reached after a cache miss
            // for that interface.
            _cache.Add(interfaceType, classType);
        }

        private Type FindClassImplementing(Type interfaceType)
        {
            Type ctype;

            ctype = GetTypeFromCache(interfaceType);
            if (ctype != null)
                return ctype;

            foreach (Assembly assembly in _appDomain.GetAssemblies())
            {
                // Assemblies du Framework - on laisse passer
                if (assembly.GlobalAssemblyCache)
                    continue;

                Type[] types;

                // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot
                // load; the types that did load are still searched.
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                // The first match in GetTypes order is taken, and assembly order decides between
                // assemblies, so with two implementations the choice depends on load order.
                ctype = types.FirstOrDefault(t => t.IsClass
                                            && !t.IsAbstract
                                            && t.IsPublic
                                            && interfaceType.IsAssignableFrom(t));
                if (ctype != null)
                {
                    AddTypeToCache(interfaceType, ctype);
                    break;
                }
            }

            if (ctype == null)
                ctype = FindLazyClassImplementing(interfaceType);

            return ctype;
        }

        private Type FindLazyClassImplementing(Type interfaceType)
        {
            Type ctype = null;

            // A copy is iterated because the loop removes names from the list.
            string[] libNames = _lazyLoadedAssemblies.ToArray();

            foreach (string libName in libNames)
            {
                Assembly assembly = AppDomain.CurrentDomain.Load(libName);
                // The name is dropped before its types are searched, so a queued library is loaded
                // once whether or not it matches; names after a match stay queued.
                _lazyLoadedAssemblies.Remove(libName);

                // Unlike the eager scan, a ReflectionTypeLoadException from GetTypes is not caught
                // here.
                Type[] types = assembly.GetTypes();

                ctype = types.FirstOrDefault(t => t.IsClass
                                            && !t.IsAbstract
                                            && t.IsPublic
                                            && interfaceType.IsAssignableFrom(t));
                if (ctype != null)
                {
                    AddTypeToCache(interfaceType, ctype);
                    break;
                }
            }

            return ctype;
        }

        private Type GetTypeFromCache(Type interfaceType)
        {
            Type ctype;
            _cache.TryGetValue(interfaceType, out ctype);

            return ctype;
        }

        private Type ResolveType(Type interfaceType)
        {
            // Only interfaces are accepted; passing a class type throws NotSupportedException even
            // if it is concrete.
            if (!interfaceType.IsInterface)
                throw new NotSupportedException();

            Type ctype = FindClassImplementing(interfaceType);
            if (ctype == null)
                throw new TypeLoadException();

            return ctype;
        }
        #endregion //Types
        #region Membres de IResolver

        public T Resolve<T>() where T : class
        {
            Type ctype = ResolveType(typeof(T));

            // The class needs a public parameterless constructor, or Activator throws
            // MissingMethodException.
            return (T)Activator.CreateInstance(ctype);
        }

        public T Resolve<T>(params object[] args) where T : class
        {
            Type ctype = ResolveType(typeof(T));

            // Activator picks the constructor whose parameters fit the runtime types of args, e.g.
            // Resolve<IFoo>("a", 1) needs a (string, int) constructor.
            return (T)Activator.CreateInstance(ctype, args);
        }
        #endregion //Membres de IResolver
        #endregion //IResolver

        #endregion //Methods
    }
}
