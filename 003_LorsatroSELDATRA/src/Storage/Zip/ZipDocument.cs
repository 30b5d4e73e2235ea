/*
 * Reads and writes one entry of the container's shared ZipFile by its path. Read copies the entry
 * into memory, so the returned stream outlives the entry stream. Write buffers the incoming stream
 * and adds it under the same name inside an update. A failure in either method becomes a
 * StoreException.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Lorsatro.SELDATRA.Storage.Zip
{
    /// <summary>
    /// An entry of the archive; Read gives a seekable copy of its content and Write replaces it.
    /// </summary>
    internal class ZipDocument : IDocument
    {
        private readonly ZipContainer _container;

        public ZipDocument(ZipContainer container, string path)
        {
            _container = container;
            Id = path;
            Name = ZipHelper.ExtractName(path);
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public ElementType Type
        {
            get { return ElementType.Document; }
        }

        public IContainer Container
        {
            get { return _container; }
        }

        public Stream Read()
        {
            try
            {
                ZipFile archive = _container.Archive;
                // The copy is returned open, and the caller disposes it.
                var copy = new MemoryStream();
                using (Stream input = archive.GetInputStream(archive.GetEntry(Id)))
                {
                    input.CopyTo(copy);
                }
                copy.Position = 0;
                return copy;
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.ReadDocumentException, ex);
            }
        }

        public void Write(Stream stream)
        {
            var content = new MemoryStream();
            // The input is buffered into memory and rewound, so the data source handed to the
            // archive starts at position 0 whatever the caller's stream position was.
            stream.CopyTo(content);
            content.Position = 0;

            ZipFile archive = _container.Archive;
            try
            {
                archive.BeginUpdate();
                try
                {
                    archive.Add(new StreamDataSource(content), Id);
                }
                finally
                {
                    // CommitUpdate sits in the finally block so the update begun above is always
                    // ended, even when Add throws; an exception from either call then becomes a
                    // StoreException.
                    archive.CommitUpdate();
                }
            }
            catch (Exception ex)
            {
                throw new StoreException(StoreRes.WriteDocumentException, ex);
            }
        }

        private class StreamDataSource : IStaticDataSource
        {
            private readonly Stream _stream;

            public StreamDataSource(Stream stream)
            {
                _stream = stream;
            }

            public Stream GetSource()
            {
                return _stream;
            }
        }
    }
}
