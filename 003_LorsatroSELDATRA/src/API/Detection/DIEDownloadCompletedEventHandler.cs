namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente la méthode appelée à la fin du téléchargement d'un DIE.
    /// </summary>
    public delegate void DIEDownloadCompletedEventHandler(IDIEDownloader sender, IDownloadCompletedEventArgs e);
}
