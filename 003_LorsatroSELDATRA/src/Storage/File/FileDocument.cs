/*
 * A document of a file store whose Id is used directly as the file path. Read and Write open that
 * file and turn any failure into a StoreException that keeps the original exception as its inner
 * exception.
 */
using System;
using System.IO;

namespace Lorsatro.SELDATRA.Storage.File
{
    public class FileDocument : FileStorageObject, IDocument
    {
        private readonly FileContainer _container;

        public FileDocument(FileContainer container)
        {
            _container = container;
        }

        public IContainer Container
        {
            get { return _container; }
        }

        public ElementType Type
        {
            get { return ElementType.Document; }
        }

        public Stream Read()
        {
            try
            {
                // The caller owns the returned stream and must dispose it to release the file.
                return System.IO.File.OpenRead(Id);
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.ReadDocumentException, ex);
            }
        }

        public void Write(Stream stream)
        {
            try
            {
                using (var file = System.IO.File.Create(Id))
                {
                    stream.CopyTo(file);
                }
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.WriteDocumentException, ex);
            }
        }
    }
}
