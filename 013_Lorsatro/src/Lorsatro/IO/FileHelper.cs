using System.IO;

namespace Lorsatro.IO
{
    /// <summary>
    /// Provides methods for most common file operations.
    /// </summary>
	public static class FileHelper
	{
        /// <summary>
        /// Gets name of the directory by its path. In case the directory with specified path does not exist, 
        /// treates it as a path to specific file and returns name of the directory it is in.
        /// </summary>
        /// <param name="path">Path to the directory or to specific file.</param>
        /// <returns>Name of the directory.</returns>
        public static string GetDirectoryName(string path)
        {
            // An existing directory is returned unchanged, as the full path. Otherwise the last
            // segment is dropped, e.g. "C:\data\new" gives "C:\data" even when "new" is meant as a
            // directory. A root path gives null.
            if (Directory.Exists(path))
            {
                return path;
            }
            else return Path.GetDirectoryName(path);

        }
    }
}
