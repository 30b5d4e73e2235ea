/*
 * Entry point for COM. It gives access to global and user settings, the UI, the data folder and
 * utilities, loads projects by document id, imports and exports them, and returns the last error.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Correspond à <see cref="IProcessingEngine"/>.
    /// </summary>
    [Guid("d73ecb5a-e5ca-46e3-b164-84c50d7eff52")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProcessingEngine
    {
        [DispId(1)]
        IProcessingAppConfig GlobalSettings { get; }

        [DispId(2)]
        IProcessingUserConfig UserSettings { get; }

        [DispId(3)]
        Api.Processing.UI.IProcessingUI UI { get; }

        [DispId(4)]
        string DataFolder { get; }

        [DispId(5)]
        IProcessingUtils Utils { get; }

        [DispId(128)]
        IProject LoadProject(string documentId);

        /// <summary>
        /// MarshalAs IDispatch passes the project as an IDispatch pointer, so late-bound callers
        /// can pass the object returned by LoadProject.
        /// </summary>
        [DispId(129)]
        IProjectImporter ImportProject([MarshalAs(UnmanagedType.IDispatch)] IProject project);

        [DispId(130)]
        IProjectExporter ExportProject([MarshalAs(UnmanagedType.IDispatch)] IProject project);

        [DispId(131)]
        IError GetLastError();
    }
}
