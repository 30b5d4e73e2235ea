namespace Lorsatro.SELDATRA.Integration.IE
{
    using System;

    // ReSharper disable once ArrangeTypeMemberModifiers, InconsistentNaming
    [Flags]
    // ReSharper disable IdentifierTypo
    internal enum ObjectSafetyOptions
    {
        /// <summary>
        /// Bit flags of the IObjectSafety contract. Combine them with OR, and keep the values as
        /// they are defined there.
        /// </summary>
        INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001,
        INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002,
        INTERFACE_USES_DISPEX = 0x00000004,
        INTERFACE_USES_SECURITY_MANAGER = 0x00000008
    }
    // ReSharper restore IdentifierTypo
}
