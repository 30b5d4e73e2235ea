/*
 * Reads and writes JSON entity files with the .osl extension in a fixed folder, naming each file
 * after the type and, optionally, an entity id. A read first loads the whole file into a token
 * tree and walks it, rejecting any "$type" entry whose type cannot be resolved or is not an
 * accepted entity type; only then does it deserialize with the shared settings. Both directions
 * log at debug level and rethrow failures.
 */
namespace Lorsatro.SELDATRA.Detection.Stub
{
    using System;
    using System.IO;
    using System.Reflection;
    using Infrastructure;
    using Logging;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json.Serialization;

    public static class Serializer
    {
        /// <summary>
        /// Computed once per process from the machine-wide application data folder, so every user
        /// on the machine reads and writes the same files.
        /// </summary>
        public static readonly string RootPath =
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Lorsatro\SELDATRA\demo\entities");

        /// <summary>
        /// For a type named Deal and id 7 the file is Deal_7.osl under RootPath. Only the simple
        /// type name is used, so same-named types from different namespaces share a file.
        /// </summary>
        public static T Deserialize<T>(int entityId)
        {
            string filePath = Path.Combine(RootPath, string.Format("{0}_{1}.osl", typeof(T).Name, entityId));
            return Deserialize<T>(filePath, true);
        }

        public static T Deserialize<T>()
        {
            string filePath = Path.Combine(RootPath, string.Format("{0}.osl", typeof(T).Name));
            return Deserialize<T>(filePath, true);
        }

        public static T Deserialize<T>(bool logError)
        {
            string filePath = Path.Combine(RootPath, string.Format("{0}.osl", typeof(T).Name));
            return Deserialize<T>(filePath, false);
        }

        /// <summary>
        /// A new serializer with identical settings is built on every call. Auto type handling
        /// writes "$type" only where the runtime type differs from the declared one, and those
        /// entries are what CheckTypeNames screens on read.
        /// </summary>
        public static JsonSerializer GetSerializer()
        {
            var settings = new JsonSerializerSettings
            {
                ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
                TypeNameHandling = TypeNameHandling.Auto,
                Formatting = Formatting.Indented,
                ContractResolver = new PrivateContractResolver()
            };

            return JsonSerializer.Create(settings);
        }

        public static void Serialize<T>(T obj)
        {
            string filePath = Path.Combine(RootPath, string.Format("{0}.osl", typeof(T).Name));
            Serialize(obj, filePath);
        }

        public static void Serialize<T>(T obj, int entityId)
        {
            string filePath = Path.Combine(RootPath, string.Format("{0}_{1}.osl", typeof(T).Name, entityId));
            Serialize(obj, filePath);
        }

        /// <summary>
        /// A missing file or invalid JSON throws from File.OpenText or ReadFrom and is rethrown
        /// after optional logging.
        /// </summary>
        private static T Deserialize<T>(string filePath, bool logError)
        {
            try
            {
                Log.Default.Debug("Deserializing instance of [{0}] from {1}", typeof(T).Name, filePath);

                using (StreamReader streamReader = File.OpenText(filePath))
                {
                    using (var reader = new JsonTextReader(streamReader))
                    {
                        JToken content = JToken.ReadFrom(reader);
                        // Must run before Deserialize, because once the serializer runs, Auto type
                        // handling creates whatever type the file names.
                        CheckTypeNames(content);

                        JsonSerializer serializer = GetSerializer();
                        return serializer.Deserialize<T>(content.CreateReader());
                    }
                }
            }
            catch (Exception ex)
            {
                if (logError)
                {
                    Log.Default.Error(ex.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// Depth-first walk over every token. A "$type" property whose value is not a string, names
        /// an unresolvable type, or names a type that IsEntityType rejects aborts the whole read
        /// with a JsonSerializationException.
        /// </summary>
        private static void CheckTypeNames(JToken token)
        {
            var property = token as JProperty;
            if (property != null && property.Name == "$type")
            {
                string typeName = property.Value.Type == JTokenType.String ? (string)property.Value : null;
                // throwOnError is false, so an unknown name gives null rather than an exception;
                // ResolveAssembly chooses the assembly, and the null type resolver leaves lookup
                // inside it to the default.
                Type type = typeName != null ? Type.GetType(typeName, ResolveAssembly, null, false) : null;
                if (type == null || !IsEntityType(type))
                    throw new JsonSerializationException(string.Format("Type {0} is not supported in {1}", typeName, RootPath));
            }

            foreach (JToken child in token.Children())
                CheckTypeNames(child);
        }

        /// <summary>
        /// Prefers an already loaded assembly whose simple name matches, ignoring case, so version,
        /// culture and key in the requested name are disregarded.
        /// </summary>
        private static Assembly ResolveAssembly(AssemblyName name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(assembly.GetName().Name, name.Name, StringComparison.OrdinalIgnoreCase))
                    return assembly;
            }

            // Reached only when no loaded assembly matches; loads by the full requested name.
            return Assembly.Load(name);
        }

        /// <summary>
        /// Accepted types: primitives, string, arrays of accepted types, core-library generics
        /// whose arguments are all accepted, and any type from an assembly named
        /// "Lorsatro.SELDATRA…".
        /// </summary>
        private static bool IsEntityType(Type type)
        {
            // For example, Deal[] is checked as Deal, and jagged arrays recurse one level at a
            // time.
            if (type.IsArray)
                return IsEntityType(type.GetElementType());

            if (type.IsPrimitive || type == typeof(string))
                return true;

            // For List<Deal> each argument is checked first. A core-library generic passes once
            // all its arguments pass, while a generic from another assembly still has to pass the
            // assembly-name test below.
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsEntityType(argument))
                        return false;
                }

                if (type.Assembly == typeof(object).Assembly)
                    return true;
            }

            // An ordinal, case-sensitive prefix test on the simple assembly name. Non-generic core
            // types such as DateTime fail it, so they are accepted only where no "$type" entry
            // names them.
            return type.Assembly.GetName().Name.StartsWith("Lorsatro.SELDATRA", StringComparison.Ordinal);
        }

        /// <summary>
        /// File.CreateText overwrites an existing file and throws if the folder is missing, since
        /// nothing here creates it.
        /// </summary>
        private static void Serialize<T>(T obj, string filePath)
        {
            try
            {
                Log.Default.Debug("Serializing instance of [{0}] into {1}", typeof(T).Name, filePath);

                using (var writer = File.CreateText(filePath))
                {
                    JsonSerializer serializer = GetSerializer();
                    serializer.Serialize(writer, obj);
                }
            }
            catch (Exception ex)
            {
                Log.Default.Error(ex.ToString());
                throw;
            }
        }
    }
}
