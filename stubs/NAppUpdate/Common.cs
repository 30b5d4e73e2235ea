// Stand-in for NAppUpdate.Framework: the progress information and the update source interface that 014 uses.
using System;

namespace NAppUpdate.Framework.Common
{
    public class UpdateProgressInfo
    {
        public string TaskDescription { get; set; }
    }
}

namespace NAppUpdate.Framework.Sources
{
    using NAppUpdate.Framework.Common;

    public interface IUpdateSource
    {
        string GetUpdatesFeed();
        bool GetData(string filePath, string basePath, Action<UpdateProgressInfo> onProgress, ref string tempLocation);
    }
}
