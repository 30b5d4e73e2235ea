/*
 * Carries downloaded and total byte counts, plus a settable Cancel flag.
 */
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Services
{
    public class DIEProgressProxyEventArgs
    {
        public bool Cancel { get; set; }

        public long DownloadedBytes { get; set; }

        public long TotalBytes { get; set; }
    }
}
