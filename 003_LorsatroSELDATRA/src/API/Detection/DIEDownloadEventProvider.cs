/*
 * Gives the downloader a way to raise progress and completion to subscribers. COM clients receive
 * the same two events through the source interface IDIEDownloaderEvents.
 */
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Raises the events of a DIE download to its COM and .NET subscribers.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDIEDownloaderEvents))]
    public class DIEDownloadEventProvider
    {
        public event DIEDownloadProgressChangedEventHandler DownloadProgressChanged;

        public event DIEDownloadCompletedEventHandler DownloadCompleted;

        internal void OnDownloadProgressChanged(IDIEDownloader sender, IDownloadProgressChangedEventArgs e)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            var handler = DownloadProgressChanged;
            if (handler != null)
                handler(sender, e);
        }

        internal void OnDownloadCompleted(IDIEDownloader sender, IDownloadCompletedEventArgs e)
        {
            var handler = DownloadCompleted;
            if (handler != null)
                handler(sender, e);
        }
    }
}
