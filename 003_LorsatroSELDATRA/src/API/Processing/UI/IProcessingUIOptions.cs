/*
 * Read-write options of the processing UI, reached through IProcessingUI.Options and exposed to
 * scripts as DispIds 1 and 2.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api.Processing.UI
{
    [Guid("95560364-14e3-4352-b1f7-9ffb1d9b38c0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IProcessingUIOptions
    {
        [DispId(1)]
        bool GenerateImportFile { get; set; }

        [DispId(2)]
        bool UseScribe { get; set; }
    }
}
