/*
 * Finds and creates concrete classes for interface types by scanning the assemblies loaded in the
 * current AppDomain. Libraries can be loaded at once, or only registered by name for lazy loading.
 * Resolve asks ResolveType, which checks the interface cache, then scans non-GAC loaded
 * assemblies, and only then loads the registered lazy assemblies one by one. The first match is
 * cached, so later requests for the same interface skip the scan. Failures are logged at Critical
 * level; Resolve rethrows them, while an eager LoadLibrary swallows them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA
{
    public class ComponentManager
    {
        #region Fields

        private readonly AppDomain _appDomain;
        /// <summary>
        /// Maps each resolved interface to the first concrete class found for it. An entry is added
        /// only after a cache miss, so the same key is never added twice in single-threaded use.
        /// </summary>
        private readonly Dictionary<Type, Type> _cache = new Dictionary<Type, Type>();
        /// <summary>
        /// Names registered with lazyLoading set to true. Each name is removed when
        /// FindLazyClassImplementing loads it, so the name is loaded through this list at most
        /// once.
        /// </summary>
        private readonly IList<string> _lazyLoadedAssemblies = new List<string>();

        #endregion

        #region Constructors

        public ComponentManager()
        {
            _appDomain = AppDomain.CurrentDomain;
        }

        #endregion

        #region Methods

        public void LoadLibrary(string libraryName)
        {
            LoadLibrary(libraryName, false);
        }

        /// <summary>
        /// With lazyLoading the name is only stored and not checked, so a bad name fails later,
        /// during a Resolve. Without it, a load failure is logged and not thrown, and the caller
        /// gets no signal.
        /// </summary>
        public void LoadLibrary(string libraryName, bool lazyLoading)
        {
            if (lazyLoading)
            {
                Log.Default.Debug("Register assembly [{0}]", libraryName);
                _lazyLoadedAssemblies.Add(libraryName);
                return;
            }

            Log.Default.Debug("Load assembly [{0}]", libraryName);
            try
            {
                _appDomain.Load(libraryName);
            }
            catch (Exception exception)
            {
                Log.Default.Critical(exception.ToString());
            }
        }

        public T Resolve<T>(params object[] args) where T : class
        {
            Log.Default.Debug("Resolving type [{0}]", typeof(T).Name);

            try
            {
                Type type = ResolveType(typeof (T));
                // CreateInstance with an argument array matches public constructors only, so args
                // must fit a public constructor of the class found.
                return (T) Activator.CreateInstance(type, args);
            }
            catch (Exception exception)
            {
                Log.Default.Critical(exception.ToString());
                throw;
            }
        }

        public T Resolve<T>() where T : class
        {
            Log.Default.Debug("Resolving type [{0}]", typeof(T).Name);
            
            Type foundType;
            try
            {
                foundType = ResolveType(typeof (T));
                // Passing true allows non-public parameterless constructors, so classes with only
                // an internal constructor, such as AccountData or ComponentVersion, can still be
                // created here.
                return (T) Activator.CreateInstance(foundType, true);
            }
            catch (Exception exception)
            {
                Log.Default.Critical(exception.ToString());
                throw;
            }
        }

        private static bool FindConcreteClass(Type interfaceType, Type concreteType)
        {
            // Only a non-abstract class that can be assigned to the interface counts; other
            // interfaces, structs and abstract classes are skipped.
            return concreteType.IsClass && !concreteType.IsAbstract && interfaceType.IsAssignableFrom(concreteType);
        }

        private void AddTypeToCache(Type interfaceType, Type classType)
        {
            _cache.Add(interfaceType, classType);
        }

        private Type FindClassImplementing(Type interfaceType)
        {
            Type foundType = GetTypeFromCache(interfaceType);
            if (foundType != default(Type))
            {
                return foundType;
            }
            // Assemblies are scanned in the order GetAssemblies returns them, so when two classes
            // implement the interface, the one in the earlier assembly wins.
            foreach (var assembly in _appDomain.GetAssemblies())
            {
                if (assembly.GlobalAssemblyCache)
                {
                    continue;
                }
                try
                {
                    // If GetTypes throws ReflectionTypeLoadException, the loader errors are logged
                    // and the whole assembly is skipped; foundType is still null there because
                    // earlier iterations only continued on null.
                    Type[] types = assembly.GetTypes();
                    foundType = types.FirstOrDefault(t => FindConcreteClass(interfaceType, t));
                }
                catch (ReflectionTypeLoadException exception)
                {
                    foreach (var loadException in exception.LoaderExceptions)
                    {
                        Log.Default.Critical(loadException.ToString());
                    }
                }
                if (foundType == null)
                {
                    continue;
                }
                AddTypeToCache(interfaceType, foundType);
                break;
            }
            if (foundType == null)
            {
                // Reached only when no loaded assembly matched. Lazy assemblies loaded by that
                // step join the AppDomain, so later scans find them through GetAssemblies.
                foundType = FindLazyClassImplementing(interfaceType);
            }
            return foundType;
        }

        private Type FindLazyClassImplementing(Type interfaceType)
        {
            Type foundType = null;
            // The list is copied first because the loop removes names from it while it iterates.
            string[] lazyAssemblies = _lazyLoadedAssemblies.ToArray();
            foreach (string lazyAssembly in lazyAssemblies)
            {
                Assembly loadedAssembly = _appDomain.Load(lazyAssembly);
                // The name is removed even when the assembly holds no match. A later request for
                // another interface then finds that assembly's types in the normal scan instead.
                _lazyLoadedAssemblies.Remove(lazyAssembly);
                Type[] types = loadedAssembly.GetTypes();
                foundType = types.FirstOrDefault(t => FindConcreteClass(interfaceType, t));
                if (foundType == null)
                {
                    continue;
                }
                AddTypeToCache(interfaceType, foundType);
                break;
            }
            return foundType;
        }

        private Type GetTypeFromCache(Type interfaceType)
        {
            Type foundType;
            _cache.TryGetValue(interfaceType, out foundType);
            return foundType;
        }

        private Type ResolveType(Type interfaceType)
        {
            if (interfaceType.IsInterface)
            {
                // Example: Resolve<IVersion>() checks the cache, then the loaded assemblies, then
                // the lazy ones; if all three find nothing, a TypeLoadException is thrown.
                Type foundType = FindClassImplementing(interfaceType);
                if (foundType == null)
                {
                    throw new TypeLoadException();
                }
                return foundType;
            }
            Log.Default.Critical("Type to resolve must be an interface: [{0}]", interfaceType);
            throw new NotSupportedException("Can only resolve interfaces !");
        }

        #endregion
    }
}
