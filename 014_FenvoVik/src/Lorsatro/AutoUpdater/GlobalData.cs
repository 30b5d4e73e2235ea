/*
 * Computes the per-user and machine-wide data folders once per process. Both are the
 * Lorsatro\Update subfolder, under LocalApplicationData and under CommonApplicationData.
 */
using System;
using System.IO;

namespace Lorsatro.AutoUpdater
{
    static class GlobalData
    {
        private const string RelativeRootPath = @"Lorsatro\Update";

        public static readonly string AppDataPath;
        public static readonly string UserDataPath;

        static GlobalData()
        {
            UserDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), RelativeRootPath);
            AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), RelativeRootPath);
        }
    }
}
