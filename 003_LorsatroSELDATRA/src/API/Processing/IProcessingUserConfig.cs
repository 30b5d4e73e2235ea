using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Processing
{
    /// <summary>
    /// Expose quelques propriétés de configuration du module Processing,
    /// Ces propriétés de configuration sont accessible par l'utilisateur depuis la boite de settings global
    /// </summary>
    [ComVisible(true)]
    [Guid("355fda9d-b6ef-4ff5-b9bd-22e5753fc18e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProcessingUserConfig
    {
        [DispId(1)]
        String DefaultStorageFolder { get; set; }

        [DispId(2)]
        Boolean DoMergePriceNumberOnChange { get; set; }

        [DispId(3)]
        Boolean DoActivateLinkedWorkitemsByDefault { get; set; }

        /// <summary>
        /// Save takes DispId 128, the first method id, which leaves 1 to 127 for properties.
        /// Scripts bind by these ids, so keep them unchanged.
        /// </summary>
        [DispId(128)]
        void Save();
    }
}
