/*
 * Opens the processing dialogs for COM callers: import and export wizards, ShowBPX for a work item
 * and document type, the two settings dialogs and about. All of them except the import wizard
 * return only an ExecResult.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("d4ed8c67-1284-40a6-b7d9-2405aa1cc744")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProcessingUI
    {
        [DispId(128)]
        IImportResult ShowImportWizard(IProject project, bool generateImportFile);

        [DispId(129)]
        ExecResult ShowExportWizard(IProject project, string exportFilePath);

        [DispId(130)]
        ExecResult ShowBPX(IProject project, string workItemId, ComDocumentType docType);

        [DispId(131)]
        ExecResult ShowGlobalSettings();

        [DispId(132)]
        ExecResult ShowUserSettings();

        [DispId(133)]
        ExecResult ShowAbout();
    }
}
