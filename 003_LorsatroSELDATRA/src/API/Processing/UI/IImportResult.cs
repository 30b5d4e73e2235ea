/*
 * Result of an import through IProcessingUI, holding the execution result, the imported project
 * and the import file name.
 */
using System;
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Processing;

namespace Lorsatro.SELDATRA.Api.Processing.UI
{
    [Guid("a6b2dba7-9e8f-4b28-af64-6bce9096b977")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IImportResult
    {
        /// <summary>
        /// The Api namespace differs in case from API, so these types are reached through the API
        /// qualifier.
        /// </summary>
        [DispId(1)]
        API.ExecResult ExecResult { get; }

        [DispId(2)]
        API.Processing.IProject Project { get; }

        [DispId(3)]
        String ImportFilename { get; }
    }
}
