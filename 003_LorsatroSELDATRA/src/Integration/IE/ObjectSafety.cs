using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Lorsatro.SELDATRA.Integration.IE
{
    /// <summary>
    /// Implementation of the IObjectSafety interface to declare safe-for-scripting
    /// and safe-for-initializing for untrusted caller (access from net).
    /// Without this interface, the control cannot be activated by Internet Explorer.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
    public class ObjectSafety : IObjectSafety
    {
        /// <summary>
        /// For every interface id, the supported mask and the enabled mask both report these same
        /// two flags.
        /// </summary>
        const ObjectSafetyOptions Options = ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_CALLER 
                                         | ObjectSafetyOptions.INTERFACESAFE_FOR_UNTRUSTED_DATA;

        public long GetInterfaceSafetyOptions(ref Guid iid,
            out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = (int)(Options);
            pdwEnabledOptions = (int)(Options);
            return 0; //S_OK
        }

        /// <summary>
        ///     Enables the requested options
        /// </summary>
        public long SetInterfaceSafetyOptions(ref Guid iid, int dwOptionSetMask,
            int dwEnabledOptions)
        {
            // Returns S_OK for any mask; the options reported by GetInterfaceSafetyOptions stay
            // constant.
            return 0; //S_OK
        }
    }


}
