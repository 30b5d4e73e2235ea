/*
 * Backs a store with a zip archive through SharpZipLib's ZipFile, opening the existing file or
 * creating a new archive when the path does not exist. The archive stays open for the life of the
 * store, is shared by each container and document handed out, and is closed by Dispose.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Lorsatro.SELDATRA.Storage.Zip
{
    [StoreName("Zip")]
    public class ZipStore : StoreBase, IDisposable
    {
        private readonly ZipFile _archive;

        #region IDisposable Members

        public void Dispose()
        {
            _archive.Close();
        }

        #endregion

        public ZipStore(string zipFilePath)
        {
            try
            {
                if (!System.IO.File.Exists(zipFilePath))
                {
                    _archive = ZipFile.Create(zipFilePath);
                }
                else
                {
                    _archive = new ZipFile(zipFilePath);
                }
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.StoreFactoryException, ex);
            }
        }

        protected override bool CheckIfExists(string id, ElementType elementType)
        {
            // FindEntry with ignoreCase true returns a non-negative index for an existing entry,
            // so names match regardless of case and elementType is not consulted.
            return (_archive.FindEntry(id, true) >= 0);
        }

        protected override IContainer GetContainerById(string id)
        {
            return new ZipContainer(_archive, id);
        }

        protected override IDocument GetDocumentById(string id)
        {
            // The document's container is built on the document's own id.
            var container = new ZipContainer(_archive, id);
            return new ZipDocument(container, id);
        }

        protected override ElementType GetElementType(string id)
        {
            if (_archive.GetEntry(id).IsDirectory)
            {
                return ElementType.Container;
            }
            return ElementType.Document;
        }

        protected override IContainer GetRootContainer()
        {
            return new ZipContainer(_archive, string.Empty);
        }
    }
}
