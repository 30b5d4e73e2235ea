/*
 * Gives the directory part of a path, or the path itself when it names an existing directory.
 */
using System.IO;

namespace Lorsatro.IO
{
    public static class FileHelper
    {
        #region Methods

        public static string GetDirectoryName(string path)
        {
            if (Directory.Exists(path))
            {
                return path;
            }
            // A path that does not exist is treated as a file path, so "C:\a\b" gives "C:\a".
            return Path.GetDirectoryName(path);
        }

        #endregion
    }
}
