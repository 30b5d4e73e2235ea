using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace Lorsatro.SELDATRA.Storage.Zip
{
    internal static class ZipHelper
    {
        #region Constants and Fields

        public const string RootId = "";

        public const string RootName = "/";

        /// <summary>
        /// Captures the last path segment and ignores one trailing slash: "a/b/c.txt" gives
        /// "c.txt", and "a/b/" gives "b".
        /// </summary>
        static readonly Regex NameExtractor = new Regex(@"([^/]+)/?$");

        #endregion

        #region Public Methods

        /// <summary>
        /// Extracts the simple name of the object from its path.
        /// </summary>
        /// <param name="path">The path to process</param>
        /// <returns>The extracted name</returns>
        public static string ExtractName(string path)
        {
            // The empty root id maps to the root name "/". Input with no match, such as "/",
            // yields an empty string.
            if (path == "")
            {
                return ZipHelper.RootName;
            }

            Match match = NameExtractor.Match(path);
            return match.Groups[1].Value;
        }

        /// <summary>
        /// Copies the content of a whole directory package into a directory.
        /// </summary>
        /// <param name="zipFilePath">The directory package to copy</param>
        /// <param name="destinationFolder">The target directory</param>
        public static void ExtractZipToFolder(string zipFilePath, string destinationFolder)
        {
            var fz = new FastZip();
            fz.ExtractZip(zipFilePath, destinationFolder, null);
        }

        /// <summary>
        /// Creates a directory package from a directory.
        /// </summary>
        /// <param name="zipFilePath">The directory package path</param>
        /// <param name="sourceFolder">The source directory</param>
        public static void ZipFromFolder(string zipFilePath, string sourceFolder)
        {
            var fz = new FastZip();
            // Passing true makes it recurse into subfolders.
            fz.CreateZip(zipFilePath, sourceFolder, true, "");
        }

        #endregion
    }
}
