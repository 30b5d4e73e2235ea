/*
 * Builds the client application's context from command-line arguments. When no AppId is given, it
 * instead reads an XML file saved beside the executing assembly and then deletes that file, so a
 * saved context is read back only once. Save writes every public property through XmlSerializer,
 * including Token and the custom properties. SerializableStringDictionary supplies the XML for the
 * custom properties.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Lorsatro.IO;
using FenvoVik.Infrastructure;

namespace FenvoVik.Context
{
    /// <summary>
    /// The client application, as UpdaterLauncher passes it ("/AppId:..", "/Property:key=value" …). Save keeps it,
    /// with the server's token, in the updater's folder for the run after a self-update restart.
    /// </summary>
    public class ClientAppContext : IAppContext
    {
        /// <summary>
        /// Computed once from the executing assembly's folder, so Save and LoadSaved always use the
        /// same file.
        /// </summary>
        private static readonly string SavedContextFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ClientAppContext.xml");

        public ClientAppContext()
        {
            CustomProperties = new SerializableStringDictionary();
        }

        public string AppDirectory { get; set; }
        public string AppEvent { get; set; }
        public string AppId { get; set; }
        public string AppMainLib { get; set; }
        public SerializableStringDictionary CustomProperties { get; set; }
        public string PostExec { get; set; }
        public string PreExec { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// The explicit implementation returns the serializable dictionary itself, since that type
        /// derives from Dictionary&lt;string, string&gt;.
        /// </summary>
        Dictionary<string, string> IAppContext.CustomProperties { get { return CustomProperties; } }

        public static ClientAppContext Load(string[] args)
        {
            var parser = new CommandLineParser(args);
            var appId = parser.GetArgumentValue("AppId");
            // An AppId of length zero sends the run to the saved context instead of the arguments.
            if (appId.Length == 0) return LoadSaved();

            var context = new ClientAppContext
            {
                AppId = appId,
                AppDirectory = parser.GetArgumentValue("AppDirectory"),
                AppEvent = parser.GetArgumentValue("AppEvent"),
                AppMainLib = parser.GetArgumentValue("AppMainLib"),
                PreExec = parser.GetArgumentValue("PreExec"),
                PostExec = parser.GetArgumentValue("PostExec")
            };
            // Each Property value is split at its first '='. For "Region=EU=1" the key is "Region"
            // and the value is "EU=1". A repeated key keeps its last value.
            foreach (var property in parser.GetArgumentValues("Property"))
            {
                var separator = property.IndexOf('=');
                context.CustomProperties[property.Substring(0, separator)] = property.Substring(separator + 1);
            }
            return context;
        }

        public void Save()
        {
            using (var stream = File.Create(SavedContextFile))
            {
                new XmlSerializer(typeof(ClientAppContext)).Serialize(stream, this);
            }
        }

        private static ClientAppContext LoadSaved()
        {
            ClientAppContext context;
            using (var stream = File.OpenRead(SavedContextFile))
            {
                context = (ClientAppContext)new XmlSerializer(typeof(ClientAppContext)).Deserialize(stream);
            }
            // Deleting after the read means a later run without arguments finds no saved file, and
            // File.OpenRead then throws.
            File.Delete(SavedContextFile);
            return context;
        }
    }
}
