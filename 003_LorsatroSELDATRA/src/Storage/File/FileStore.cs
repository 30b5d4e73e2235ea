/*
 * Store over the local file system in which container and document ids are plain paths. Each open
 * call checks that the directory or file exists and returns a new FileContainer or FileDocument
 * named after the last path segment. A document is tied to its parent directory, which is opened
 * as a container. Every failure, including a missing path, leaves as a StoreException with the
 * invalid-path message.
 */
using System;
using System.IO;

namespace Lorsatro.SELDATRA.Storage.File
{
    [StoreName("File")]
    public class FileStore : IStore
    {
        public FileStore() : this("C:\\")
        {
            
        }

        public FileStore(string rootPath)
        {
            try
            {
                if (!(new DirectoryInfo(rootPath).Exists))
                    throw new Exception("The provided path : " + rootPath + " cannot be found");

                // Path.GetFileName takes the last segment, so "C:\data\in" gives the Name "in".
                Root = new FileContainer { Id = rootPath, Name = Path.GetFileName(rootPath) };
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.InvalidPathException, ex);
            }
        }

        public IContainer Root { get; set; }

        public IContainer OpenContainer(string containerId)
        {
            try
            {
                if (!(new DirectoryInfo(containerId).Exists))
                    throw new Exception("The provided path : " + containerId + " cannot be found");

                return new FileContainer { Id = containerId, Name = Path.GetFileName(containerId) };
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.InvalidPathException, ex);
            }
        }

        public IDocument OpenDocument(string documentId)
        {
            try
            {
                if (!(new FileInfo(documentId).Exists))
                    throw new Exception("The provided path : " + documentId + " cannot be found");

                // If the parent directory cannot be opened, its StoreException is caught below and
                // wrapped in a second StoreException.
                var container = OpenContainer(Path.GetDirectoryName(documentId));

                return new FileDocument(container as FileContainer) { Id = documentId, Name = Path.GetFileName(documentId) };
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.InvalidPathException, ex);
            }
        }
    }
}
