namespace Lorsatro.SELDATRA.Processing
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Xml;

    using Lorsatro.SELDATRA.API;
    using Lorsatro.SELDATRA.API.Processing;
    using Lorsatro.SELDATRA.Api.Processing.UI;
    using Lorsatro.SELDATRA.Processing.Configuration;
    using Lorsatro.SELDATRA.Processing.Domain;
    using Lorsatro.SELDATRA.Processing.Export;
    using Lorsatro.SELDATRA.Processing.Import;
    using Lorsatro.SELDATRA.Storage;
    using Lorsatro.SELDATRA.Storage.Zip;
    using Lorsatro.Zalvatro.Domain;
    using Lorsatro.Zalvatro.Xml;

    /// <summary>
    /// The processing engine that ZalvatroLoader.Processing hands to COM callers: it loads tender
    /// projects (a folder or a zip holding the tender file, or the tender file itself), and gives
    /// their importer and exporter. Errors are kept for GetLastError.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProcessingEngine : EngineBase, IProcessingEngine, IProcessingUtils
    {
        private IProcessingUI _ui;

        public ProcessingEngine(ExecContext context)
            : base(context)
        {
            Config = new ProcessingConfig();
        }

        public ProcessingConfig Config { get; private set; }

        public IProcessingAppConfig GlobalSettings
        {
            get { return Config.AppConfig; }
        }

        public IProcessingUserConfig UserSettings
        {
            get { return Config.UserConfig; }
        }

        /// <summary>
        /// The wizards and viewers, from the processing UI assembly.
        /// </summary>
        public IProcessingUI UI
        {
            get { return _ui ?? (_ui = SafeInvoke(() => Resolver.Resolve<IProcessingUI>(Context, this), null)); }
        }

        public string DataFolder
        {
            get { return Config.UserConfig.DefaultStorageFolder; }
        }

        public IProcessingUtils Utils
        {
            get { return this; }
        }

        /// <summary>
        /// An empty project, for the callers that must pass one.
        /// </summary>
        public IProject NullProject
        {
            get { return new ComProject(new Project(), string.Empty, string.Empty); }
        }

        public IProject LoadProject(string documentId)
        {
            return SafeInvoke(() => (IProject)OpenProject(documentId), null);
        }

        public IProjectImporter ImportProject(IProject project)
        {
            return SafeInvoke(() => (IProjectImporter)new ProjectImporter(this, Enforce.Is<ComProject>(project)), null);
        }

        public IProjectExporter ExportProject(IProject project)
        {
            return SafeInvoke(() => (IProjectExporter)new ProjectExporter(this, Enforce.Is<ComProject>(project)), null);
        }

        public IError GetLastError()
        {
            return ErrorManager.GetLastError();
        }

        internal ComProject OpenProject(string documentId)
        {
            IStore store = OpenStore(documentId);
            try
            {
                Project project;
                using (Stream stream = FindProjectDocument(store, documentId).Read())
                {
                    project = new XmlProjectSerializer().Deserialize(stream);
                }
                string path = store is ZipStore || !Directory.Exists(documentId) ? System.IO.Path.GetDirectoryName(documentId) : documentId;
                return new ComProject(project, documentId, path);
            }
            finally
            {
                var disposable = store as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        /// <summary>
        /// The store of a project: its folder, or its zip.
        /// </summary>
        internal IStore OpenStore(string documentId)
        {
            var factory = new StoreFactory();
            IStore store = Directory.Exists(documentId)
                ? factory.GetStore(Config.AppConfig.DefaultStoreName, documentId)
                : factory.GetStoreFromPath(documentId);
            if (store == null)
                throw new FileNotFoundException(string.Format("Dossier introuvable : {0}", documentId), documentId);
            return store;
        }

        /// <summary>
        /// The tender file of a project: the file named, or in a folder or zip the top-level .xml
        /// file whose root element is a Workbook. A file named that does not exist is not found.
        /// </summary>
        internal static IDocument FindProjectDocument(IStore store, string documentId)
        {
            if (!Directory.Exists(documentId) && !(store is ZipStore) && !System.IO.File.Exists(documentId))
                throw new FileNotFoundException(string.Format("Fichier introuvable : {0}", documentId), documentId);
            if (System.IO.File.Exists(documentId) && !(store is ZipStore))
                return store.OpenDocument(documentId);
            IDocument document = store.Root.EnumElements().OfType<IDocument>()
                .FirstOrDefault(d => d.Name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && IsWorkbook(d));
            if (document == null)
                throw new FileNotFoundException(string.Format("Aucun fichier d'appel d'offres dans {0}", documentId), documentId);
            return document;
        }

        private static bool IsWorkbook(IDocument document)
        {
            try
            {
                using (Stream stream = document.Read())
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    return reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Workbook";
                }
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
