/*
 * Holds read-only application settings for detection: whether to use a stub, and which service URL
 * to call.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("cabeee57-810b-4256-8c99-a7674bee996d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionAppConfig
    {
        [DispId(1)]
        bool UseStub { get; }

        [DispId(2)]
        string ServiceUrl { get; }
    }
}
