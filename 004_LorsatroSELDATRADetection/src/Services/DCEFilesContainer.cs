/*
 * Gives access to the DCE documents of one deal. It looks up the deal's file manager and records
 * which document types the deal summary reports as available. Each document is opened only when
 * its property is first read, then cached in its own field. A missing file or a failed open yields
 * null, which is not cached, so the next read asks the manager again.
 */
using System;
using System.IO;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Infrastructure;
using Lorsatro.SELDATRA.Internal;
using Lorsatro.SELDATRA.Storage;
using Lorsatro.Logging;

namespace Lorsatro.SELDATRA.Detection.Services
{
    public class DCEFilesContainer : IDCEFilesContainer
    {
        private readonly IDCEFileManager _manager;

        private IDocument _avisDocument;
        private IDocument _avisRectifDocument;
        private IDocument _bpuDocument;
        private IDocument _ccDocument;
        private IDocument _detDocument;
        private IDocument _rcDocument;

        public DCEFilesContainer(IDealSummary deal)
        {
            // The manager is taken from ExecContext.Current when the container is built, so a
            // current context must exist at that point.
            _manager = ExecContext.Current.InternalDetectionEngine.GetDCEFileManager(deal.Id);

            // These flags come from the deal summary at construction. They can be true even when
            // the matching document property later returns null because the file is absent or
            // fails to open.
            HasAvisDocument = deal.IsDCEDocumentAvailable(DCEFileType.Avis);
            HasAvisRectificatifDocument = deal.IsDCEDocumentAvailable(DCEFileType.AvisRectificatif);
            HasDETDocument = deal.IsDCEDocumentAvailable(DCEFileType.DET);
            HasBPUDocument = deal.IsDCEDocumentAvailable(DCEFileType.BPU);
            HasRCDocument = deal.IsDCEDocumentAvailable(DCEFileType.RC);
            HasCCDocument = deal.IsDCEDocumentAvailable(DCEFileType.CC);
        }

        /// <summary>
        /// Opens the file through the store that covers its directory. It returns null for a null
        /// FileInfo, and it logs the exception and returns null if the store lookup or the open
        /// throws.
        /// </summary>
        private static IDocument GetDocumentFromFile(FileInfo fileInfo)
        {
            if (fileInfo == null) return null;

            try
            {
                var store = new StoreFactory().GetStoreFromPath(fileInfo.DirectoryName);
                return store.OpenDocument(fileInfo.FullName);
            }
            catch (Exception exception)
            {
                Log.Default.Error(exception);
                return null;
            }
        }

        #region IDCEFilesContainer Members

        public IDocument AvisDocument
        {
            get
            {
                // Only a non-null document counts as cached. For example, if the first read
                // returns null, the second read calls GetDCEFile again. The other document
                // properties follow the same pattern.
                if (_avisDocument != null) return _avisDocument;
                FileInfo fileinfo = _manager.GetDCEFile(DCEFileType.Avis);
                return _avisDocument = GetDocumentFromFile(fileinfo);
            }
        }

        public IDocument AvisRectificatifDocument
        {
            get
            {
                if (_avisRectifDocument != null) return _avisRectifDocument;
                FileInfo fileinfo = _manager.GetDCEFile(DCEFileType.AvisRectificatif);
                return _avisRectifDocument = GetDocumentFromFile(fileinfo);
            }
        }

        public IDocument BPUDocument
        {
            get
            {
                if (_bpuDocument != null) return _bpuDocument;
                FileInfo fileinfo = _manager.GetDCEFile(DCEFileType.BPU);
                return _bpuDocument = GetDocumentFromFile(fileinfo);
            }
        }

        public IDocument CCDocument
        {
            get
            {
                if (_ccDocument != null) return _ccDocument;
                FileInfo fileinfo = _manager.GetDCEFile(DCEFileType.CC);
                return _ccDocument = GetDocumentFromFile(fileinfo);
            }
        }

        public IDocument DETDocument
        {
            get
            {
                if (_detDocument != null) return _detDocument;
                FileInfo fileinfo = _manager.GetDCEFile(DCEFileType.DET);
                return _detDocument = GetDocumentFromFile(fileinfo);
            }
        }

        /// <summary>
        /// Read from the manager, not from the deal passed to the constructor.
        /// </summary>
        public int DealId    { get { return _manager.DealId; } }

        public bool HasAvisDocument { get; private set; }

        public bool HasAvisRectificatifDocument { get; private set; }

        public bool HasBPUDocument { get; private set; }

        public bool HasCCDocument { get; private set; }

        public bool HasDETDocument { get; private set; }

        public bool HasRCDocument { get; private set; }

        public IDocument RCDocument
        {
            get
            {
                if (_rcDocument != null) return _rcDocument;
                FileInfo fileinfo = _manager.GetDCEFile(DCEFileType.RC);
                return _rcDocument = GetDocumentFromFile(fileinfo);
            }
        }

        #endregion
    }
}
