/*
 * Gives COM callers access to processing. It exposes both settings objects, the UI, a data folder
 * and utilities. It loads a project by document ID, and hands a project to an importer or an
 * exporter.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("d73ecb5a-e5ca-46e3-b164-84c50d7eff52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProcessingEngine
    {
        [DispId(1)]
        IProcessingAppConfig GlobalSettings { get; }

        [DispId(2)]
        IProcessingUserConfig UserSettings { get; }

        [DispId(3)]
        IProcessingUI UI { get; }

        [DispId(4)]
        string DataFolder { get; }

        [DispId(5)]
        IProcessingUtils Utils { get; }

        [DispId(128)]
        IProject LoadProject(string documentId);

        [DispId(129)]
        IProjectImporter ImportProject(IProject project);

        [DispId(130)]
        IProjectExporter ExportProject(IProject project);
    }
}
