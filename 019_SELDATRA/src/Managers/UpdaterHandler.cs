/*
 * Starts the standalone updater executable, found by bare file name and run without a window, then
 * aborts the calling thread, so nothing after Update runs on it.
 */
using System.Threading;

namespace SELDATRA.Managers
{
    using System.Diagnostics;

    public static class UpdaterHandler
    {
        public static void Update()
        {
            var process = new Process
            {
                StartInfo =
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    FileName = "Lorsatro.SELDATRA.Update.Standalone.exe"
                }
            };
            process.Start();
            Thread.CurrentThread.Abort();
        }
    }
}
