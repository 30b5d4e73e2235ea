/*
 * Returns the outcome of the import wizard: the execution result, the project, and the name of the
 * import file.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("a6b2dba7-9e8f-4b28-af64-6bce9096b977")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IImportResult
    {
        [DispId(1)]
        ExecResult ExecResult { get; }

        [DispId(2)]
        IProject Project { get; }

        [DispId(3)]
        string ImportFilename { get; }
    }
}
