/*
 * Talks to the update server over HTTP by building query URLs under a base address, fetching and
 * parsing the update feed, streaming files and posting status codes. GetUpdateFeed stores the
 * token returned by the server in the shared context. DownloadFile and the status calls read that
 * token back, so they carry it only once a feed has been fetched. A feed whose status is not
 * successful is turned into an ApplicationException.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;

using FenvoVik.Context;

namespace FenvoVik.Clients
{
    class WebHttpClient : IUpdateClient
    {
        /// <summary>
        /// BuildAddress fills these templates by position, so the arguments passed there must
        /// follow the placeholder order.
        /// </summary>
        private const string DownloadFileAddress = "DownloadFile?token={0}&fileId={1}";
        private const string GetUpdateFeedAddress = "GetUpdateFeed?appID={0}&props={1}";
        private const string SetUpdateStatusAddress = "SetUpdateStatus?token={0}&status={1}";
        private readonly string _baseAddress;
        private readonly IAppContext _context;
        private readonly WebClient _webClient;

        public WebHttpClient(string url, IAppContext context)
        {
            _baseAddress = url;
            _context = context;
            _webClient = new WebClient();
        }

        private string BuildAddress(string relativeAddress, params object[] args)
        {
            return _baseAddress + '/' + string.Format(relativeAddress, args);
        }

        private void MarkUpdateAs(UpdateStatus updateStatus)
        {
            var url = BuildAddress(SetUpdateStatusAddress, _context.Token, (int) updateStatus);
            // The status code travels in the query string, and the uploaded body is empty.
            _webClient.UploadString(url, string.Empty);
        }

        public Stream DownloadFile(string fileId)
        {
            var url = BuildAddress(DownloadFileAddress, _context.Token, fileId);
            // The returned stream belongs to the caller, who must dispose it.
            return _webClient.OpenRead(url);
        }

        public string GetUpdateFeed(string appId, IDictionary<string, string> properties)
        {
            var url = BuildAddress(GetUpdateFeedAddress, appId, properties.ToString());

            using (var stream = _webClient.OpenRead(url))
            {
                // The namespace must match the one used in the server's XML, or the root element
                // will not be recognised.
                var serializer = new XmlSerializer(typeof(UpdateFeedResponse), "http://schemas.datacontract.org/2004/07/Lorsatro.UpdateServer.Contract");
                var Result = (UpdateFeedResponse)serializer.Deserialize(stream);

                if (!Result.Status.Success)
                    throw new System.ApplicationException(Result.Status.ErrorMessage);

                // Each successful feed call replaces the token, and later downloads and status
                // calls use the new one.
                _context.Token = Result.Token;
                return Result.UpdateFeed;
            }
        }

        public void MarkUpdateAsCompleted()
        {
            MarkUpdateAs(UpdateStatus.UpdateCompleted);
        }

        public void MarkUpdateAsFailed()
        {
            MarkUpdateAs(UpdateStatus.UpdateFailed);
        }

        public void MarkUpdateAsNotNeeded()
        {
            MarkUpdateAs(UpdateStatus.NoUpdateNeeded);
        }
    }
}
