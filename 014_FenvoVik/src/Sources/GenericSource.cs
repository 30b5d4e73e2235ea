/*
 * Adapts an IUpdateClient to the update framework's IUpdateSource. Feed requests pass the app id
 * and custom properties on to the client. File requests stream the client's download into the
 * temporary location supplied by the framework.
 */
using Lorsatro;
using System;
using System.Collections.Generic;
using System.IO;

using NAppUpdate.Framework;
using NAppUpdate.Framework.Common;
using NAppUpdate.Framework.Sources;

namespace FenvoVik.Sources
{
    public class GenericSource : IUpdateSource
    {
        private readonly string _appId;
        private readonly IDictionary<string, string> _properties;
        private readonly IUpdateClient _updateClient;

        public GenericSource(IUpdateClient updateClient, string appId, IDictionary<string, string> properties)
        {
            // The client and app id go through the Enforce checks, while properties is stored
            // unchecked.
            _updateClient = Enforce.NotNull(updateClient);
            _appId = Enforce.NotEmptyOrWhiteSpace(appId);
            // The dictionary is kept by reference, so later changes by the caller reach the next
            // feed request.
            _properties = properties;
        }

        public bool GetData(string filePath, string basePath, Action<UpdateProgressInfo> onProgress, ref string tempLocation)
        {
            if (onProgress != null)
            {
                // The progress callback is optional and fires once per file, before downloading
                // starts.
                var progressInfo = new UpdateProgressInfo {TaskDescription = string.Format("Downloading file: {0}", filePath)};
                onProgress(progressInfo);
            }

            // filePath is sent to the client as the file id, and File.Create creates the target or
            // overwrites an existing one.
            using (var inStream = _updateClient.DownloadFile(filePath))
            using (var outStream = File.Create(tempLocation))
            {
                inStream.CopyTo(outStream);
            }

            // Returns true whenever copying finishes; any download or write failure surfaces as an
            // exception.
            return true;
        }

        public string GetUpdatesFeed()
        {
            var feed = _updateClient.GetUpdateFeed(_appId, _properties);

            // An empty or null feed is treated as the server not knowing this app id.
            if (string.IsNullOrEmpty(feed))
                throw new UnknownAppException(_appId);

            return feed;
        }
    }
}
