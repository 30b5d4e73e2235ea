/*
 * Exports a project. LoadData takes a document ID, Run returns the ExecResult, and Report holds
 * the resulting messages.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("feee5573-72cf-445f-8f5f-a324511cd481")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProjectExporter
    {
        void LoadData(string documentId);
        ExecResult Run();

        IReport Report { get; }
    }
}
