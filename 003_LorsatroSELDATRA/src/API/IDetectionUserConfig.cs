/*
 * Holds per-user detection settings that COM callers can change: account credentials, alert
 * options and a storage folder. Proxy settings are reached through a get-only property.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.Api.Detection;
using Lorsatro.SELDATRA.Api.Detection.Services;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("8915e454-fba0-45b9-8b29-4c8c398288f2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDetectionUserConfig
    {
        [DispId(1)]
        string ZalvatroAccount { get; set; }

        [DispId(2)]
        string ZalvatroUserId { get; set; }

        [DispId(3)]
        string ZalvatroPassword { get; set; }

        [DispId(4)]
        IProxySettings ProxySettings { get; }

        [DispId(5)]
        AlertFrequency AlertFrequency { get; set; }

        [DispId(6)]
        bool DisplayAlerts { get; set; }

        [DispId(7)]
        string DefaultStorageFolder { get; set; }

        /// <summary>
        /// Save is the only method here and takes dispatch ID 128, as methods do across these
        /// interfaces.
        /// </summary>
        [DispId(128)]
        void Save();
    }
}
