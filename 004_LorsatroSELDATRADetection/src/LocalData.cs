using System;
using System.Globalization;
using System.IO;

namespace Lorsatro.SELDATRA.Detection
{
    /// <summary>
    /// Local folders of the detection module: the offline service's files, the per-deal storage
    /// of downloaded DIE and DCE documents, and the folder where DIE projects are unpacked. The
    /// folders are created when asked for.
    /// </summary>
    internal static class LocalData
    {
        /// <summary>Files of the offline service (die_&lt;id&gt;.zip, DCE documents), beside its entities.</summary>
        public static string StubFilesPath => Folder(GlobalData.AppDataPath, "demo", "files");

        /// <summary>Projects unpacked from a DIE go to the user's default storage folder.</summary>
        public static string ZalvatroDossiersPath =>
            Folder(ExecContext.Current.DetectionEngine.UserSettings.DefaultStorageFolder);

        public static string GetDIEStoragePath(int dealId) => Folder(DealPath(dealId), "DIE");

        public static string GetDCEStoragePath(int dealId) => Folder(DealPath(dealId), "DCE");

        private static string DealPath(int dealId) =>
            Path.Combine(GlobalData.UserDataPath, "Deals", dealId.ToString(CultureInfo.InvariantCulture));

        private static string Folder(params string[] parts)
        {
            string path = Path.Combine(parts);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
