using System.Collections.Generic;
using System.IO;

namespace FenvoVik
{
    /// <summary>
    /// The update server as the updater sees it (SoapClient, WebHttpClient).
    /// </summary>
    public interface IUpdateClient
    {
        Stream DownloadFile(string fileId);
        string GetUpdateFeed(string appId, IDictionary<string, string> properties);
        void MarkUpdateAsCompleted();
        void MarkUpdateAsFailed();
        void MarkUpdateAsNotNeeded();
    }
}
