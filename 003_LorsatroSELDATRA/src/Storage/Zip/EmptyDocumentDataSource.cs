/*
 * Supplies a new, empty in-memory stream as the content source for a zip entry.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Lorsatro.SELDATRA.Storage.Zip
{
    internal class EmptyDocumentDataSource : IStaticDataSource
    {
        public Stream GetSource()
        {
            return new MemoryStream();
        }
    }
}
