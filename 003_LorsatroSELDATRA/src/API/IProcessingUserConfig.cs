/*
 * Holds per-user processing settings that COM callers may change: a storage folder and a
 * price-number merge flag. Save sits at dispatch ID 128.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Api
{
    [ComVisible(true)]
    [Guid("355fda9d-b6ef-4ff5-b9bd-22e5753fc18e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProcessingUserConfig
    {
        [DispId(1)]
        string DefaultStorageFolder { get; set; }

        [DispId(2)]
        bool DoMergePriceNumberOnChange { get; set; }

        [DispId(128)]
        void Save();
    }
}
