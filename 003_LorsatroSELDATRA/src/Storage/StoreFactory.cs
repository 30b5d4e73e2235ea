/*
 * Creates stores and store browsers by name, looking the name up in registries filled by
 * reflection over loaded assemblies whose names start with Lorsatro. Store types are registered
 * once, in the static constructor. Browser types are registered on the first GetBrowser call made
 * after Resolver is initialized. Keys are lower-cased StoreNameAttribute names and lookups
 * lower-case their input, so names match regardless of case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Lorsatro.IO;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.Logging;
using Log = Lorsatro.SELDATRA.Infrastructure.Log;

namespace Lorsatro.SELDATRA.Storage
{
    public class StoreFactory
    {
        private static readonly Dictionary<string, Type> BrowserFactories;
        private static readonly Dictionary<string, Type> StoreFactories;

        static StoreFactory()
        {
            BrowserFactories = new Dictionary<string, Type>();
            StoreFactories = new Dictionary<string, Type>();

            RegisterElement(StoreFactories, typeof(IStore));
        }

        #region Public Methods

        public IStoreBrowser GetBrowser(string storeName)
        {
            ForceBrowserRegistration();

            try
            {
                Type type;
                if (BrowserFactories.TryGetValue(storeName.ToLowerInvariant(), out type))
                {
                    // The browser is constructed around a store of the same name, which is created
                    // without constructor arguments.
                    return Activator.CreateInstance(type, GetStore(storeName)) as IStoreBrowser;
                }
                throw new Exception("The browser name passed as parameter doesn't exist");
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.StoreFactoryException, ex);
            }
        }
        /// <summary>
        /// args go to Activator.CreateInstance, which picks the constructor matching them; a null
        /// storeName, an unknown name or a failing constructor all come out as StoreException.
        /// </summary>
        public IStore GetStore(string storeName, params object[] args)
        {
            try
            {
                Type type;
                if (StoreFactories.TryGetValue(storeName.ToLowerInvariant(), out type))
                {
                    return Activator.CreateInstance(type, args) as IStore;
                }
                throw new Exception("The store name key passed as parameter doesn't exist");
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.StoreFactoryException, ex);
            }
        }

        /// <summary>
        /// An existing file ending in .zip, in any case, opens as a Zip store on that file.
        /// Otherwise the directory derived by FileHelper.GetDirectoryName opens as a File store if
        /// it exists, and null is returned if it does not.
        /// </summary>
        public IStore GetStoreFromPath(string path, params object[] args)
        {
            if (System.IO.File.Exists(path) && Regex.IsMatch(path, ".zip$", RegexOptions.IgnoreCase))
            {
                return GetStore("Zip", path);
            }

            string directoryPath = FileHelper.GetDirectoryName(path);
            if (Directory.Exists(directoryPath))
            {
                return GetStore("File", directoryPath);
            }
            return null;
        }
        #endregion

        #region Private Members

        private static void Register(IDictionary<string, Type> factories, string key, Type type)
        {
            factories.Add(key.ToLowerInvariant(), type);
        }

        /// <summary>
        /// Scans only assemblies already loaded into the AppDomain, skipping those in the global
        /// assembly cache, for public non-abstract classes assignable to wantedType. A matching
        /// class without StoreNameAttribute, or two classes with the same name (Dictionary.Add
        /// throws), stops the scan with a StoreException; when this is thrown from the static
        /// constructor, the type's initializer fails.
        /// </summary>
        private static void RegisterElement(IDictionary<string, Type> factoriesDictionary, Type wantedType)
        {
            IEnumerable<Assembly> assemblies =
                from a in AppDomain.CurrentDomain.GetAssemblies()
                where a.GetName().Name.StartsWith("Lorsatro")
                select a;

            try
            {
                foreach (Assembly assembly in assemblies)
                {
                    Log.Default.Debug(
                        "Searching types implementing [{0}] in assembly [{1}]",
                        wantedType.Name,
                        assembly.GetName().Name
                    );

                    if (assembly.GlobalAssemblyCache) continue;

                    IEnumerable<Type> types =
                        from t in assembly.GetTypes()
                        where t.IsClass && t.IsPublic && !t.IsAbstract
                        where wantedType.IsAssignableFrom(t)
                        select t;
                    foreach (Type type in types)
                    {
                        if (type.GetCustomAttributes(typeof(StoreNameAttribute), true).Length == 0)
                        {
                            string message = "The class [" + type.FullName + "] does not contain a StoreNameAttribute flag";
                            throw new Exception(message);
                        }
                        Register(factoriesDictionary, ((StoreNameAttribute)type.GetCustomAttributes(typeof(StoreNameAttribute), true)[0]).Name.ToLowerInvariant(), type);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.StoreFactoryException, ex);
            }
        }
        /// <summary>
        /// Static, so browser registration runs at most once per process; the flag stays true until
        /// a call finds Resolver initialized.
        /// </summary>
        private static bool DoRegisterBrowser = true;

        private void ForceBrowserRegistration()
        {
            if (DoRegisterBrowser && Resolver.IsInitialized)
            {
                // Resolving a browser makes sure the assembly that provides it is loaded, which
                // matters because RegisterElement only sees loaded assemblies.
                Resolver.Resolve<IStoreBrowser>((object)null); // Force instanciation of the browser
                RegisterElement(BrowserFactories, typeof(IStoreBrowser));
                DoRegisterBrowser = false;
            }
        }

        #endregion
    }
}
