/*
 * Supplies the fixed context the updater uses when it updates itself. It gives app id "UPDATER",
 * the directory of its own assembly, no event name, no pre- or post-update commands and no custom
 * properties. Only Token can change, and the update client writes it after each feed request.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using FenvoVik.Infrastructure;

namespace FenvoVik.Context
{
    public class UpdaterContext : IAppContext
    {
        private const string UpdaterAppId = "UPDATER";

        /// <summary>
        /// One static instance shared by every UpdaterContext, so a change made through
        /// CustomProperties is seen by all of them.
        /// </summary>
        private static readonly SerializableStringDictionary EmptyCustomProperties = new SerializableStringDictionary();

        public string AppDirectory { get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); } }
        public string AppEvent { get { return string.Empty; } }
        public string AppId { get { return UpdaterAppId; } }
        public string AppMainLib { get { return Path.GetFileName(Assembly.GetEntryAssembly().Location); } }
        public Dictionary<string, string> CustomProperties { get { return EmptyCustomProperties; } }
        public string PostExec { get { return string.Empty; } }
        public string PreExec { get { return string.Empty; } }
        public string Token { get; set; }
    }
}
