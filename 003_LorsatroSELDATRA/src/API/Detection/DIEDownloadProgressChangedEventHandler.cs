namespace Lorsatro.SELDATRA.API.Detection
{
    /// <summary>
    /// Représente la méthode appelée lorsque la progression du téléchargement d'un DIE change.
    /// </summary>
    public delegate void DIEDownloadProgressChangedEventHandler(IDIEDownloader sender, IDownloadProgressChangedEventArgs e);
}
