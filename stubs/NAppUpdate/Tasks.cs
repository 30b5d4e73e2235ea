// Stand-in for NAppUpdate.Framework: the file update task and the one condition its feeds use here.
// <FileUpdateTask localPath="sub\file.dll" updateTo="fileId"> replaces localPath (relative to the destination
// folder) with the file that the source gives for updateTo. It is needed when it has no condition, or when one of
// its conditions is met: <FileChecksumCondition checksum="sha256 in hex" /> is met when the local file is missing
// or its SHA-256 differs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using NAppUpdate.Framework.Common;
using NAppUpdate.Framework.Sources;

namespace NAppUpdate.Framework.Conditions
{
    public interface IUpdateCondition
    {
        bool IsMet(string localFile);
    }

    public class FileChecksumCondition : IUpdateCondition
    {
        public string Checksum { get; set; }

        public bool IsMet(string localFile)
        {
            if (!File.Exists(localFile)) return true;
            using (var sha = SHA256.Create())
            using (var stream = File.OpenRead(localFile))
            {
                var hash = BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", "");
                return !string.Equals(hash, Checksum, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}

namespace NAppUpdate.Framework.Tasks
{
    using NAppUpdate.Framework.Conditions;

    public class FileUpdateTask
    {
        private string _tempFile;

        public FileUpdateTask()
        {
            Conditions = new List<IUpdateCondition>();
        }

        public string LocalPath { get; set; }
        public string UpdateTo { get; set; }
        public List<IUpdateCondition> Conditions { get; private set; }

        public virtual bool IsUpdateNeeded(string destinationDir)
        {
            var localFile = Path.Combine(destinationDir, LocalPath);
            return Conditions.Count == 0 || Conditions.Any(c => c.IsMet(localFile));
        }

        public virtual void Prepare(IUpdateSource source, string tempFolder, Action<UpdateProgressInfo> onProgress)
        {
            var tempFile = Path.Combine(tempFolder, Guid.NewGuid().ToString("N"));
            if (!source.GetData(UpdateTo, string.Empty, onProgress, ref tempFile))
                throw new IOException("Cannot download " + UpdateTo);
            _tempFile = tempFile;
        }

        public virtual void Apply(string destinationDir, string backupFolder)
        {
            var localFile = Path.Combine(destinationDir, LocalPath);
            if (File.Exists(localFile))
            {
                var backupFile = Path.Combine(backupFolder, LocalPath);
                Directory.CreateDirectory(Path.GetDirectoryName(backupFile));
                File.Copy(localFile, backupFile, true);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localFile)));
            File.Copy(_tempFile, localFile, true);
        }
    }
}
