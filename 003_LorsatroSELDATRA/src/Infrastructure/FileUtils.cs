using System.IO;

namespace Lorsatro.SELDATRA.Infrastructure
{
    public static class FileUtils
    {
        /// <summary>
        /// Creates the folder when it does not exist yet and returns its path.
        /// </summary>
        public static string EnforcePathExists(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
