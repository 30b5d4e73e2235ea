/*
 * Gives access, for one deal, to DCE files chosen by DCEFileType.
 */
namespace Lorsatro.SELDATRA.Internal
{
    using Storage;
    using API.Detection;

    public interface IDCEFileManager
    {
        int DealId { get; }

        System.IO.FileInfo GetDCEFile(DCEFileType dceFileType);
    }
}
