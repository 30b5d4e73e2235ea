/*
 * COM IObjectSafety interface, imported by its GUID, through which a script host reads and sets an
 * object's safety options for each interface IID.
 */
namespace Lorsatro.SELDATRA.Integration.IE
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("cb5bdc81-93c1-11cf-8f20-00805f2cd064")]
    // ReSharper disable once InconsistentNaming
    public interface IObjectSafety
    {
        /// <summary>
        /// PreserveSig hands the status code back to the caller directly instead of raising an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        Int64 GetInterfaceSafetyOptions(ref Guid iid, out Int32 pdwSupportedOptions, out Int32 pdwEnabledOptions);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        Int64 SetInterfaceSafetyOptions(ref Guid iid, Int32 dwOptionSetMask, Int32 dwEnabledOptions);
    }
}
