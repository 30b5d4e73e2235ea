/*
 * Finds the format version declared in the first 4096 characters of a stream, returning the given
 * default when the pattern does not match.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Lorsatro.IO;

namespace Lorsatro.Zalvatro.Xml
{
    public class XmlVersionReader
    {
        public Version GetVersion(Stream stream, Version defaultVersion)
        {
            using (new RestoreStreamPosition(stream))
            {
                var reader = new StreamReader(stream);
                var buffer = new char[4096];
                // A single Read fills at most 4096 characters, so a version declared later in the
                // stream is not found.
                reader.Read(buffer, 0, buffer.Length);
                var text = new string(buffer);
                Match match = Regex.Match(text, VersionPattern);
                if (match.Success)
                {
                    // The captured text must parse as a Version, or the constructor throws.
                    return new Version(match.Groups[VersionGroupName].Value);
                }
            }
            return defaultVersion;
        }

        const string VersionGroupName = "version";
        const string VersionPattern = "<?scribe.*version\\s*=\\s*\"(?<version>[^\"]+)";
    }
}
