/*
 * Builds an IWebProxy for one destination URL in one of three ways: from a PAC file evaluated
 * through WinHTTP, from a manual address and port, or from the system settings. Each builder then
 * logs which proxy the destination will use. SetCredentials is a separate step to apply to the
 * returned proxy. Null stands for no proxy throughout.
 */
namespace Lorsatro.SELDATRA.Detection.Web
{
    using System;
    using System.Net;
    using System.Runtime.InteropServices;
    using Logging;

    public class ProxyProvider
    {
        private readonly Uri _destinationUri;
        private readonly ILogger _logger;

        public ProxyProvider(string destinationUrl, ILogger logger)
        {
            _logger = Enforce.NotNull(logger);
            // A null, relative or malformed URL throws here, so a bad destination fails at
            // construction rather than on first use.
            _destinationUri = new Uri(destinationUrl);
        }

        public IWebProxy GetAutoConfigProxy(string pacFileAddress)
        {
            _logger.Info("Configuring auto-config proxy: file=\"{0}\") ...", pacFileAddress);

            IWebProxy proxy = null;
            // An empty PAC address returns null without calling WinHTTP.
            if (!string.IsNullOrEmpty(pacFileAddress))
            {
                string proxyAddress = GetProxyUsingPAC(_destinationUri.AbsoluteUri, pacFileAddress);
                if (proxyAddress != null)
                {
                    // Only the first entry of a semicolon list is used: "proxy1:8080;proxy2:3128"
                    // gives host proxy1 and port 8080, while "proxy1" or a non-numeric port passes
                    // the host alone.
                    string[] addressParts = proxyAddress.Split(new[] { ';' })[0].Split(new[] { ':' });
                    int port;
                    if ((addressParts.Length > 1) && int.TryParse(addressParts[1], out port))
                        proxy = new WebProxy(addressParts[0], port);
                    else
                        proxy = new WebProxy(addressParts[0]);
                }
            }

            LogProxyInfo(proxy);
            return proxy;
        }

        public IWebProxy GetManualProxy(string proxyAddress, int proxyPort)
        {
            _logger.Info("Configuring manual proxy: address={0}, port={1} ...", proxyAddress, proxyPort);

            IWebProxy proxy = null;
            // An empty or null address yields no proxy, whatever the port.
            if (!string.IsNullOrEmpty(proxyAddress))
                proxy = new WebProxy(proxyAddress, proxyPort);

            LogProxyInfo(proxy);
            return proxy;
        }

        public IWebProxy GetSystemProxy()
        {
            _logger.Info("Configuring system proxy ...");
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            LogProxyInfo(proxy);
            return proxy;
        }

        public void SetCredentials(IWebProxy proxy, string login, string password, Func<bool> testProxy)
        {
            if (proxy == null)
                return;

            if (!string.IsNullOrEmpty(login))
            {
                _logger.Debug("[Proxy] Using specified credentials: login={0}", login);
                // The password is passed as given, even when null or empty; only an empty login
                // leads to the fallback path.
                proxy.Credentials = new NetworkCredential(login, password);
            }
            else
            {
                // Credentials are cleared first and, for a WebProxy, default credentials are
                // switched off, so the test measures an anonymous connection; if it succeeds, the
                // proxy is left in that state.
                if (testProxy != null)
                {
                    proxy.Credentials = null;
                    var webProxy = proxy as WebProxy;
                    if (webProxy != null)
                        webProxy.UseDefaultCredentials = false;

                    bool connected = testProxy();
                    if (connected)
                        return;

                    // Reached only when the anonymous test failed; execution then falls through to
                    // the default credentials.
                    _logger.Debug("[Proxy] No credentials used");
                }

                _logger.Debug("[Proxy] Using default credentials");
                proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
        }

        private string GetProxyUsingPAC(string destinationUrl, string pacUri)
        {
            // The session itself uses no proxy, so WinHTTP fetches and evaluates the PAC file
            // directly; the handle is closed in the finally block once the result is read.
            IntPtr hSession = WinHttp.WinHttpOpen("User", WinHttp.WINHTTP_ACCESS_TYPE_NO_PROXY, IntPtr.Zero, IntPtr.Zero, 0);

            var autoProxyOptions = new WinHttp.WINHTTP_AUTOPROXY_OPTIONS();
            var proxyInfo = new WinHttp.WINHTTP_PROXY_INFO();

            // Only the explicit PAC URL is used and automatic discovery is not requested, so an
            // unreachable PAC file makes the lookup fail.
            autoProxyOptions.dwFlags = WinHttp.WINHTTP_AUTOPROXY_CONFIG_URL;
            autoProxyOptions.lpszAutoConfigUrl = pacUri;
            bool result = WinHttp.WinHttpGetProxyForUrl(hSession, destinationUrl, ref autoProxyOptions, ref proxyInfo);

            try
            {
                if (result)
                    return proxyInfo.lpszProxy;

                // The error is logged and null is returned, which GetAutoConfigProxy turns into no
                // proxy.
                int err = Marshal.GetLastWin32Error();
                _logger.Error("WinHttpGetProxyForUrl() returns error: {0}", err);

                return null;
            }
            finally
            {
                WinHttp.WinHttpCloseHandle(hSession);
            }
        }

        private void LogProxyInfo(IWebProxy proxy)
        {
            // A bypassed destination is logged as "No proxy used" even though the proxy object is
            // still returned.
            if (proxy != null && !proxy.IsBypassed(_destinationUri))
            {
                Uri resolvedProxyUri = proxy.GetProxy(_destinationUri);
                _logger.Info("Using proxy {0}", resolvedProxyUri.AbsoluteUri);
            }
            else
            {
                _logger.Info("No proxy used");
            }
        }
    }
}
