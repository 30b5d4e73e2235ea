/*
 * Declares the standard COM IObjectSafety interface and its option flags, through which a host
 * queries and sets a control's scripting options per interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.Integration.IE {
[Flags]
enum ObjectSafetyOptions {
   /// <summary>
   /// These are bit flags that combine with OR, so 0x1 | 0x2 gives 3.
   /// </summary>
   INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001,
   INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002,
   INTERFACE_USES_DISPEX = 0x00000004,
   INTERFACE_USES_SECURITY_MANAGER = 0x00000008
}

[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
public interface IObjectSafety
{
   /// <summary>
   /// PreserveSig returns the raw HRESULT to the caller instead of turning a failure into an
   /// exception.
   /// </summary>
   [PreserveSig]
   long GetInterfaceSafetyOptions(
        ref Guid iid,
        out int pdwSupportedOptions,
        out int pdwEnabledOptions);

   [PreserveSig]
   long SetInterfaceSafetyOptions(
        ref Guid iid,
        int dwOptionSetMask,
		int dwEnabledOptions);
	
}

}
