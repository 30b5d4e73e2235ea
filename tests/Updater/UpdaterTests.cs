/*
 * Runs the updater executable as a separate process against an in-process update server on a
 * loopback port, then checks the files left in a temporary application folder and the ordered
 * request log the server keeps. The constructor builds a fresh tree under a GUID-named temp root:
 * a server folder with the feeds and the replacement file, an app folder with app.dll and two
 * shell scripts, and a copy of the build output whose config is rewritten to point at the server.
 * Each test writes the app feed with OfferApp, then drives the process with RunUpdater or awaits a
 * background run with WaitFor. Dispose stops the server and deletes the whole root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests.Updater
{
    /// <summary>
    /// The updater (FenvoVik.exe run as a process under Mono) and the loader's launch of it (ZalvatroLoader.Unlock, UpdateManager, UpdaterLauncher), against
    /// the update server stand-in on a free loopback port written into FenvoVik.exe.config. The application folder
    /// holds app.dll ("old") and the pre/post scripts, which copy app.dll to pre.txt / post.txt.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// Folder of the test assembly. Tests that run code loaded from the output itself, rather
        /// than from the per-test copy, point the config here at this server.
        /// </summary>
        private static readonly string BinDir = Path.GetDirectoryName(typeof(UpdaterTests).Assembly.Location);
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own server, app and updater
        /// folders under this root.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "updater" + Guid.NewGuid().ToString("N"));
        private readonly string _serverDir;
        private readonly string _appDir;
        private readonly string _updaterDir;
        private readonly string _url;
        /// <summary>
        /// Serves _serverDir at _url and records each request as a string, such as "seldatra
        /// UpdateCompleted", which the tests compare in order.
        /// </summary>
        private readonly global::UpdateServer.UpdateServer _server;

        public UpdaterTests()
        {
            _serverDir = Directory.CreateDirectory(Path.Combine(_root, "server")).FullName;
            _appDir = Directory.CreateDirectory(Path.Combine(_root, "app")).FullName;
            // Together with the scripts, this lets pre.txt reading "old" and post.txt reading
            // "new" prove that the file was replaced between the two scripts.
            File.WriteAllText(Path.Combine(_appDir, "app.dll"), "old");
            WriteScript("unregister.cmd", "cat app.dll > pre.txt");
            WriteScript("register.cmd", "cat app.dll > post.txt");
            // With an empty task list the updater finds nothing to update for itself. The
            // self-update test overwrites this feed.
            File.WriteAllText(Path.Combine(_serverDir, "UPDATER.xml"), "<Feed><Tasks /></Feed>");
            // Replacement content, served under the name that the feeds' updateTo attribute refers
            // to.
            File.WriteAllText(Path.Combine(_serverDir, "app.dll.2"), "new");
            // the updater runs from a copy of the build output, so that an updater started by another test's
            // Unlock (from the output itself) does not reach this test's server
            _updaterDir = Directory.CreateDirectory(Path.Combine(_root, "updater")).FullName;
            foreach (var file in Directory.GetFiles(BinDir))
                File.Copy(file, Path.Combine(_updaterDir, Path.GetFileName(file)));

            // Binding port 0 lets the OS pick a free port. The listener is stopped at once so that
            // the update server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/UpdateService/";
            listener.Stop();
            // Only the copy is pointed at this server here. Tests that run the updater from BinDir
            // or from another copy call PointAtServer on that folder themselves.
            PointAtServer(_updaterDir);
            _server = new global::UpdateServer.UpdateServer(_serverDir, _url);
            _server.Start();
        }

        private void PointAtServer(string updaterDir)
        {
            var config = Path.Combine(updaterDir, "FenvoVik.exe.config");
            // Replaces the value of every updateServerUrl attribute in the config text with _url.
            // A config without that attribute is written back unchanged.
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "updateServerUrl=\"[^\"]*\"", "updateServerUrl=\"" + _url + "\""));
        }

        public void Dispose()
        {
            _server.Stop();
            Directory.Delete(_root, true);
        }

        private void WriteScript(string name, string command)
        {
            var path = Path.Combine(_appDir, name);
            // The shebang line plus chmod +x let the updater start the script directly as an
            // executable on Unix.
            File.WriteAllText(path, "#!/bin/sh\n" + command + "\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
        }

        /// <summary>
        /// Writes the app feed: one FileUpdateTaskEx that replaces localPath with app.dll.2,
        /// guarded by a checksum of checksumOf. The tests show that a checksum of the current
        /// content ("old") gives NoUpdateNeeded, while a different one ("new") makes the updater
        /// apply the replacement.
        /// </summary>
        private void OfferApp(string checksumOf, string localPath = "app.dll")
        {
            string checksum;
            // SHA-256 over the UTF-8 bytes. BitConverter yields dash-separated uppercase hex
            // pairs, and removing the dashes leaves 64 hex characters.
            using (var sha = SHA256.Create())
                checksum = BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(checksumOf))).Replace("-", "");
            File.WriteAllText(Path.Combine(_serverDir, "seldatra.xml"),
                "<Feed><Tasks><FileUpdateTaskEx localPath=\"" + localPath + "\" updateTo=\"app.dll.2\"><Conditions>" +
                "<FileChecksumCondition checksum=\"" + checksum + "\" /></Conditions></FileUpdateTaskEx></Tasks></Feed>");
        }

        private int RunUpdater()
        {
            // AppId selects the feed and names the subfolder of the updater directory that holds
            // backup and download. The scripts are named as they lie in _appDir.
            var args = string.Format("/AppId:seldatra \"/AppDirectory:{0}\" /AppEvent:none /AppMainLib:app.dll /PreExec:unregister.cmd /PostExec:register.cmd", _appDir);
            using (var process = Process.Start(new ProcessStartInfo(Path.Combine(_updaterDir, "FenvoVik.exe"), args) { UseShellExecute = false }))
            {
                // A run lasting longer than 60 seconds fails the test instead of hanging it.
                // ExitCode is read only after the process has exited.
                Assert.True(process.WaitForExit(60000));
                return process.ExitCode;
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls every 100 ms, up to 600 times (about 60 seconds), and returns silently on
            // timeout, so the caller's asserts report the failure.
            for (var i = 0; i < 600 && !condition(); i++) Thread.Sleep(100);
        }

        private string App(string file)
        {
            var path = Path.Combine(_appDir, file);
            // Returns null for a missing file, which lets tests assert that a script never ran.
            // Trim ignores surrounding whitespace.
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }

        [Fact]
        public void Updater_ReplacesNewerFileBetweenScripts_KeepsBackup_ReportsCompleted()
        {
            // The checksum of "new" differs from that of the local "old", so the update is
            // applied.
            OfferApp("new");

            Assert.Equal(0, RunUpdater());

            Assert.Equal("new", App("app.dll"));
            Assert.Equal("old", App("pre.txt"));
            Assert.Equal("new", App("post.txt"));
            // The replaced file is kept under the updater's folder, in a subfolder named after the
            // AppId.
            Assert.Equal("old", File.ReadAllText(Path.Combine(_updaterDir, "seldatra", "backup", "app.dll")));
            // GetUpdateFeed requests are filtered out. The rest must come in exactly this order:
            // the updater's own check, the download of app.dll.2, then the completion report.
            Assert.Equal(new[] { "UPDATER NoUpdateNeeded", "DownloadFile seldatra app.dll.2", "seldatra UpdateCompleted" },
                _server.Requests.Where(r => !r.StartsWith("GetUpdateFeed")));
        }

        [Fact]
        public void Updater_UpdatesItselfFirst_RestartsWithItsSavedContext_ThenUpdatesTheApp()
        {
            OfferApp("new");
            // The updater feed now has a task of its own, aimed at a file in the updater folder,
            // so the updater updates itself before the app.
            File.WriteAllText(Path.Combine(_serverDir, "UPDATER.xml"),
                "<Feed><Tasks><FileUpdateTask localPath=\"selfupdate.txt\" updateTo=\"app.dll.2\" /></Tasks></Feed>");
            var updaterFile = Path.Combine(_updaterDir, "selfupdate.txt");
            try
            {
                // This exit code comes from the first process. The app update is done by the
                // restarted one, which the wait below follows.
                Assert.Equal(0, RunUpdater());

                // the restarted updater goes on alone: done once it has run the post-update script and cleaned up
                WaitFor(() => App("post.txt") != null && !Directory.Exists(Path.Combine(_updaterDir, "seldatra", "download")));
                Assert.Equal("new", File.ReadAllText(updaterFile));
                Assert.Equal(new[] { "UPDATER UpdateCompleted", "seldatra UpdateCompleted" }, _server.Requests.Where(r => r.EndsWith("Completed")));
                Assert.Equal("new", App("post.txt"));
            }
            finally
            {
                File.Delete(updaterFile);
            }
        }

        [Fact]
        public void Updater_WithNothingNewer_ReportsNoUpdateNeeded_AndRunsNoScript()
        {
            // The checksum matches the local file, so nothing is downloaded and neither script
            // runs.
            OfferApp("old");

            Assert.Equal(0, RunUpdater());

            Assert.Equal("old", App("app.dll"));
            Assert.Null(App("pre.txt"));
            Assert.Null(App("post.txt"));
            Assert.Equal("seldatra NoUpdateNeeded", _server.Requests.Last());
        }

        [Fact]
        public void Updater_WhenReplacingFails_ReportsFailed_AndStillRunsPostScript()
        {
            // The target path lies under app.dll, which is a file, so the replacement cannot be
            // written there.
            OfferApp("new", "app.dll/sub.dll");

            // A failed task still ends with exit code 0; only the report to the server says
            // UpdateFailed.
            Assert.Equal(0, RunUpdater());

            Assert.Equal("seldatra UpdateFailed", _server.Requests.Last());
            Assert.NotNull(App("pre.txt"));
            Assert.NotNull(App("post.txt"));
        }

        [Fact]
        public void Updater_ForAnAppUnknownToTheServer_FailsWithoutTouchingIt()
        {
            // No seldatra.xml exists, so the server has no feed for this app and the updater exits
            // with 1.
            Assert.Equal(1, RunUpdater());

            Assert.Equal("old", App("app.dll"));
            Assert.DoesNotContain(_server.Requests, r => r.StartsWith("seldatra"));
        }

        /// <summary>The alert polling's update check asks the server of the updater's config beside it.</summary>
        [Fact]
        public void UpdateCheck_IsTrueWithANewerFile_FalseWithNone_AndFalseWithAMessageWhenTheServerIsDown()
        {
            // ZalvatroUpdater reads the config beside the test assembly, so that config is the one
            // pointed at this server.
            PointAtServer(BinDir);
            var updater = new Lorsatro.SELDATRA.Updater.ZalvatroUpdater();
            OfferApp("new");
            Assert.True(updater.IsUpdateAvailable());
            // An empty task list yields false and leaves no error message.
            File.WriteAllText(Path.Combine(_serverDir, "seldatra.xml"), "<Feed><Tasks /></Feed>");
            Assert.False(updater.IsUpdateAvailable());
            Assert.Null(updater.LastErrorMessage);

            _server.Stop();

            // With the server stopped, the check returns false instead of throwing and records a
            // non-empty message.
            Assert.False(updater.IsUpdateAvailable());
            Assert.NotEmpty(updater.LastErrorMessage);
        }

        /// <summary>The tray program, started from a copy of its output folder, runs the updater beside it: the offered file of its folder is replaced.</summary>
        [Fact]
        public void TrayProgramStart_RunsTheUpdaterOfItsFolder()
        {
            // The copy gets its own config and app.dll, so the updater launched by the tray
            // program updates that copy and leaves the output untouched.
            string program = Tests.Tray.TrayProgram.CopyOfTheProgramFolder(Path.Combine(_root, "program"));
            PointAtServer(program);
            File.WriteAllText(Path.Combine(program, "app.dll"), "old");
            OfferApp("new");
            Tests.Detection.OfflineService.Install();
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Dispose();

            using (var tray = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(program, "SELDATRA.exe") + "\"") { UseShellExecute = false }))
            {
                // The program keeps running, so it is killed once completion has been reported. If
                // the wait times out, the assertions below fail.
                WaitFor(() => _server.Requests.Contains("seldatra UpdateCompleted"));
                tray.Kill();
            }

            Assert.Contains(_server.Requests, r => r.StartsWith("GetUpdateFeed UPDATER"));
            Assert.Contains(_server.Requests, r => r.StartsWith("GetUpdateFeed seldatra"));
            Assert.Equal("new", File.ReadAllText(Path.Combine(program, "app.dll")).Trim());
        }

        /// <summary>A click on the tray program's update pop-up runs the updater of its folder again, with the account configured then.</summary>
        [Fact]
        public void TrayUpdatePopUpClick_RunsTheUpdater()
        {
            // An empty feed is enough here, because only the request that the click produces is
            // checked.
            File.WriteAllText(Path.Combine(_serverDir, "seldatra.xml"), "<Feed><Tasks /></Feed>");
            PointAtServer(BinDir);
            string request = null;
            using (var tray = new Tests.Tray.TrayProgram().Start())
            {
                // The expected request line has an empty license and the account set below. It is
                // built before the click so that WaitFor can look for it.
                request = "GetUpdateFeed seldatra license= accountKey=chantier version=" + new Lorsatro.SELDATRA.API.ComponentVersion().Text;
                tray.Engine.UserSettings.ZalvatroAccount = "chantier";
                // Saved before the alert is shown, so the updater run by the click sends this
                // account.
                tray.Engine.UserSettings.Save();
                tray.Form.ShowUpdateAlert(null, null, null);

                Tests.Tray.TrayProgram.Click(tray.PopUps.Single(p => p.Type == Lorsatro.SELDATRA.Api.EnumUpdateType.SoftwareUpdate).ucAlertCtrl);

                WaitFor(() => _server.Requests.Contains(request));
            }
            Assert.Contains(request, _server.Requests);
        }

        [Fact]
        public void Unlock_LaunchesTheUpdaterForItsFolder_WithLicenceAccountAndVersion()
        {
            File.WriteAllText(Path.Combine(_serverDir, "seldatra.xml"), "<Feed><Tasks /></Feed>");
            PointAtServer(BinDir);
            Tests.Detection.OfflineService.Install();
            var loader = new Lorsatro.SELDATRA.API.ZalvatroLoader();

            // Unlock returns false with this key, yet the updater is still launched. The test then
            // waits for its NoUpdateNeeded report.
            Assert.False(loader.Unlock("Editeur", "Logiciel", "KEY 1"));

            WaitFor(() => _server.Requests.Contains("seldatra NoUpdateNeeded"));
            // The key passed to Unlock is sent as the license, and the loader's version comes
            // last. The accountKey value is not checked.
            Assert.Contains(_server.Requests, r => r.StartsWith("GetUpdateFeed seldatra license=KEY 1 accountKey=")
                && r.EndsWith("version=" + loader.Version.Text));
            Assert.Contains("seldatra NoUpdateNeeded", _server.Requests);
        }
    }
}
