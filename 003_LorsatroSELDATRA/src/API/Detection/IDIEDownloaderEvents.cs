using System;
using System.Runtime.InteropServices;

namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente les événements du téléchargement du DIE
    /// </summary>
    [Guid("db5d7bf0-c449-11e1-8021-cbe76088709b")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDIEDownloaderEvents
    {
        /// <summary>
        /// Survient lorsque la progression du téléchargement du document a changé
        /// </summary>
        /// <param name="sender">IDIEDownloader à l'origine de l'événement</param>
        /// <param name="e">Contient les informations sur la progression</param>
        [DispId(128)]
        void DownloadProgressChanged([MarshalAs(UnmanagedType.IDispatch)] IDIEDownloader sender, [MarshalAs(UnmanagedType.IDispatch)] IDownloadProgressChangedEventArgs e);

        /// <summary>
        /// Survient lorsque le téléchargement du document est terminé
        /// </summary>
        /// <param name="sender">IDIEDownloader à l'origine de l'événement</param>
        /// <param name="e">Contient le résultat du téléchargement</param>
        [DispId(129)]
        void DownloadCompleted([MarshalAs(UnmanagedType.IDispatch)] IDIEDownloader sender, [MarshalAs(UnmanagedType.IDispatch)] IDownloadCompletedEventArgs e);
    }
}
