/*
 * Carries a download's total and received byte counts to COM clients; ClassInterfaceType.None
 * exposes them only through IDownloadProgressChangedEventArgs, not through a generated class
 * interface.
 */
using System.Runtime.InteropServices;
using Lorsatro.SELDATRA.API.Detection;

namespace Lorsatro.SELDATRA.Detection.Services
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b3f6a8d2-1e47-4c9a-8f25-6d0c7e9a4b13")]
    public class DownloadProgressEventArgs : IDownloadProgressChangedEventArgs
    {
        internal DownloadProgressEventArgs()
        {
        }

        public long TotalBytes { get; set; }

        public long DownloadedBytes { get; set; }
    }
}
