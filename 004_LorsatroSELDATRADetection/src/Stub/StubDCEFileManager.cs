using System.IO;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Internal;

namespace Lorsatro.SELDATRA.Detection.Stub
{
    /// <summary>
    /// DCE documents of the offline service: it has no document server, so a document is the file
    /// &lt;type&gt;.pdf (e.g. RC.pdf) among its files (LocalData.StubFilesPath), or none.
    /// </summary>
    internal class StubDCEFileManager : IDCEFileManager
    {
        public StubDCEFileManager(int dealId, ExecContext context)
        {
            DealId = dealId;
        }

        public int DealId { get; private set; }

        public FileInfo GetDCEFile(DCEFileType dceFileType)
        {
            var file = new FileInfo(Path.Combine(LocalData.StubFilesPath, Path.ChangeExtension(dceFileType.ToString(), "pdf")));
            return file.Exists ? file : null;
        }
    }
}
