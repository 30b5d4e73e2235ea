namespace Lorsatro.SELDATRA.Detection.Services
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Xml;
    using API;
    using API.Detection;
    using Infrastructure;
    using Internal;
    using Logging;
    using Storage.Zip;

    /// <summary>
    /// Provides methods for download dealIn engagement
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("84a39a66-b62f-4f17-a1ee-03c9b37e36be")]
    public class DIEDownloader : IDIEDownloader, IInternalDIEDownloader
    {
        /// <summary>
        /// The context is captured on the creating thread so the download thread later works with
        /// the same context as the caller.
        /// </summary>
        private readonly ExecContext _context;
        private readonly int _dealId;
        /// <summary>
        /// Written by Cancel on the caller's thread and read on the download thread and in the
        /// progress handler. Start clears it.
        /// </summary>
        private bool _doCancel;
        /// <summary>
        /// Whether the service stopped the transfer; set by its completion.
        /// </summary>
        private bool _serviceCancelled;
        private DIEDownloadEventProvider _eventProvider;

        internal DIEDownloader(int dealId)
        {
            _dealId = dealId;
            _context = ExecContext.Current;
        }

        #region IProject Members

        /// <summary>
        /// Cancel the DIE downloading process.
        /// </summary>
        public void Cancel()
        {
            _doCancel = true;
        }

        /// <summary>
        /// Gets the Deal id.
        /// </summary>
        public int DealId
        {
            get { return _dealId; }
        }

        /// <summary>
        /// Event provider related to the <see cref="IDIEDownloader"/> instance.
        /// </summary>
        public DIEDownloadEventProvider Events
        {
            // Created on first access and kept, so handlers attached before Start receive this
            // download's events.
            get { return _eventProvider ?? (_eventProvider = new DIEDownloadEventProvider()); }
        }

        /// <summary>
        /// Start the DIE downloading process.
        /// </summary>
        public bool Start()
        {
            return Start(() =>
            {
                var mgr = new DealProcessManager(_context);
                return mgr.Process(_dealId, ActionType.DIEImport);
            });
        }

        /// <summary>
        /// Start the DIE downloading process if the condition is true.
        /// </summary>
        public bool Start(Func<bool> condition)
        {
            // Errors from an earlier attempt are cleared first, so the error manager reflects only
            // this attempt.
            _context.DetectionErrorManager.Reset();
            _doCancel = false;

            // Existence
            if (!_context.InternalDetectionEngine.IsDIEAvailable(_dealId))
            {
                _context.DetectionErrorManager.Notify(ErrorCodes.DIENotAvailable, string.Format("Le DIE du deal {0} n'est pas disponible", _dealId));
                return false;
            }

            // A null condition means the download starts without any extra check.
            if (condition != null)
            {
                // Placer la vérification juste ici pour éviter de faire plusieurs interrogations
                // inutiles pour le cas où le DIE n'est pas disponible ...
                var result = condition();
                // When the condition fails, no thread starts and no completion event is raised.
                if (!result)
                    return false;
            }

            // Start returns true once the thread is launched. The outcome arrives only through
            // Events.OnDownloadCompleted, also when storing or unpacking the package fails.
            var thread = new Thread(() =>
            {
                try
                {
                    StartDownload(_dealId);
                }
                catch (Exception ex)
                {
                    _context.DetectionErrorManager.Notify(ErrorCodes.DIEDownloadError, ex.Message);
                    NotifyCompleted(ExecResult.Failed, string.Empty);
                }
            });

            // STA apartment for the worker thread. Marking it background means an unfinished
            // download does not keep the process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        #endregion

        #region Private and protected members

        /// <summary>
        /// Gets the project path by looking for the DIEWorkbook file.
        /// </summary>
        /// <remarks>
        /// Le dossier passé en argument doit être le dossier d'accueil des fichiers décompréssés.
        /// </remarks>
        /// <param name="folderpath">Dossier d'accueil pour fichiers décompréssés.</param>
        /// <returns>Le chemin complet vers le fichier xml zalvatro.</returns>
        private static string GetProjectPath(string folderpath)
        {
            // Only top-level *.xml files are inspected, and the first one whose root element is
            // Workbook wins. If none matches, an empty string is returned.
            var folder = new System.IO.DirectoryInfo(folderpath);
            var files = folder.GetFiles("*.xml");

            foreach (var file in files)
            {
                var xml = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by unpacked files are
                // not fetched while loading.
                xml.XmlResolver = null;

                try
                {
                    xml.Load(file.FullName);

                    if (xml.DocumentElement != null && xml.DocumentElement.Name == "Workbook")
                        return file.FullName;
                }
                catch (Exception)
                {
                    // An unreadable file is logged and skipped instead of aborting the search.
                    Log.Default.Warning("Le fichier xml {0} n'a pas pu être chargé", file.FullName);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// For deal 42 this gives &lt;ZalvatroDossiersPath&gt;\die_42. The invariant culture keeps
        /// the number in plain digits whatever the user locale.
        /// </summary>
        private static string GetUnzipFolderPath(int dealId)
        {
            // Va se placer dans le dossier des projets zalvatro, dans un sous-dossier die_XX où XX
            // correspond à l'Id du deal ...
            return System.IO.Path.Combine(LocalData.ZalvatroDossiersPath, string.Format("die_{0}", dealId.ToString(CultureInfo.InvariantCulture)));
        }

        private static string GetZipFileDestinationPath(int dealId)
        {
            // Va se placer dans le bon dossier pour le deal afin d'y déposer le fichier zip ...
            return System.IO.Path.Combine(
                LocalData.GetDIEStoragePath(dealId),
                string.Format("die_{0}.zip", dealId.ToString(CultureInfo.InvariantCulture)));
        }

        private static string UnzipProject(string filepath, int dealId)
        {
            string destination = GetUnzipFolderPath(dealId);

            ZipHelper.ExtractZipToFolder(filepath, destination);

            return GetProjectPath(destination);
        }

        private void NotifyCompleted(ExecResult status, string projectPath)
        {
            Events.OnDownloadCompleted(this, new DownloadCompletedEventArgs { Status = status, ProjectPath = projectPath });
        }

        private void StartDownload(int dealId)
        {
            // FileMode.Create truncates any earlier package for the same deal.
            string filepath = GetZipFileDestinationPath(dealId);

            using (var fs = new System.IO.FileStream(filepath, System.IO.FileMode.Create))
            {
                // Attention: Le webservice placera des valeurs sur le stream
                // provenant d'un autre thread, il est donc indispensable d'abonner
                // les évènements nécessaires avant de déclancher le webservice.
                _context.InternalDetectionEngine.ServiceWrapperEvents.DownloadDIEProgressChanged += Wrapper_OnDIEDownloadProgress;
                _context.InternalDetectionEngine.ServiceWrapperEvents.DownloadDIECompleted += Wrapper_OnDIEDownloadCompleted;

                try
                {
                    _context.InternalDetectionEngine.DownloadDIE(dealId, fs);
                }
                catch (Exception ex)
                {
                    // On failure the error is reported, a Failed completion with an empty path is
                    // raised, and nothing is unpacked.
                    _context.DetectionErrorManager.Notify(ErrorCodes.DIEDownloadError, ex.Message);
                    NotifyCompleted(ExecResult.Failed, string.Empty);
                    return;
                }
                finally
                {
                    // Handlers are removed on every path, so later downloads through the same
                    // engine events do not call back into this instance.
                    _context.InternalDetectionEngine.ServiceWrapperEvents.DownloadDIEProgressChanged -= Wrapper_OnDIEDownloadProgress;
                    _context.InternalDetectionEngine.ServiceWrapperEvents.DownloadDIECompleted -= Wrapper_OnDIEDownloadCompleted;
                }
            }

            // A cancelled download is not unpacked and raises no Succeeded completion here. A cancel
            // that came after the service's last progress callback is reported here.
            if (!_doCancel)
            {
                string project = UnzipProject(filepath, dealId);
                NotifyCompleted(ExecResult.Completed, project);
            }
            else if (!_serviceCancelled)
            {
                NotifyCompleted(ExecResult.Cancelled, string.Empty);
            }

        }

        #endregion

        #region Event members

        /// <summary>
        /// Only cancellation is forwarded here. Success and failure are reported by StartDownload
        /// after the service call returns.
        /// </summary>
        private void Wrapper_OnDIEDownloadCompleted(object sender, DIECompletedWrapperEventArgs e)
        {
            _serviceCancelled = e.Cancelled;
            if (e.Cancelled)
            {
                Events.OnDownloadCompleted(this, new DownloadCompletedEventArgs { Status = ExecResult.Cancelled, ProjectPath = string.Empty });
            }
        }

        private void Wrapper_OnDIEDownloadProgress(object sender, DIEProgressWrapperEventArgs e)
        {
            Events.OnDownloadProgressChanged(this, new DownloadProgressEventArgs { TotalBytes = e.TotalBytes, DownloadedBytes = e.DownloadedBytes });

            // Gestion de l'annulation
            if (_doCancel)
            {
                // Cancellation reaches the service only through this flag, so it takes effect at
                // this progress callback, also when a progress handler asked for it.
                e.Cancel = true;
            }
        }

        #endregion
    }
}
