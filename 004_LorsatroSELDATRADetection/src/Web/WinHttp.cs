/*
 * P/Invoke declarations for the WinHTTP proxy lookup. A session handle from WinHttpOpen is passed
 * to WinHttpGetProxyForUrl together with the target URL and an autoproxy options struct, and the
 * call fills WINHTTP_PROXY_INFO. The handle must then be released with WinHttpCloseHandle.
 * SetLastError lets the caller read the failure code through Marshal.GetLastWin32Error.
 */
namespace Lorsatro.SELDATRA.Detection.Web
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// winhttp.dll functions used by ProxyProvider to resolve a proxy through a PAC file.
    /// </summary>
    internal static class WinHttp
    {
        public const int WINHTTP_ACCESS_TYPE_NO_PROXY = 1;
        /// <summary>
        /// Value for dwFlags: take the PAC script from lpszAutoConfigUrl instead of using
        /// auto-detection.
        /// </summary>
        public const int WINHTTP_AUTOPROXY_CONFIG_URL = 2;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_AUTOPROXY_OPTIONS
        {
            public int dwFlags;
            public int dwAutoDetectFlags;
            public string lpszAutoConfigUrl;
            public IntPtr lpvReserved;
            public int dwReserved;
            /// <summary>
            /// bool marshals by default as a 4-byte Win32 BOOL, which matches the native field.
            /// </summary>
            public bool fAutoLogonIfChallenged;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WINHTTP_PROXY_INFO
        {
            public int dwAccessType;
            public string lpszProxy;
            public string lpszProxyBypass;
        }

        [DllImport("winhttp.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr WinHttpOpen(string pwszUserAgent, int dwAccessType, IntPtr pwszProxyName, IntPtr pwszProxyBypass, int dwFlags);

        [DllImport("winhttp.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool WinHttpGetProxyForUrl(IntPtr hSession, string lpcwszUrl, ref WINHTTP_AUTOPROXY_OPTIONS pAutoProxyOptions, ref WINHTTP_PROXY_INFO pProxyInfo);

        [DllImport("winhttp.dll", SetLastError = true)]
        public static extern bool WinHttpCloseHandle(IntPtr hInternet);
    }
}
