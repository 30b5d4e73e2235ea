using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.Ui;
using Lorsatro.SELDATRA.Infrastructure;
using Microsoft.Win32;
using SELDATRA;
using Tests.Detection;
using Xunit;

namespace Tests.Tray
{
    /// <summary>
    /// Starts the tray program's main form as Main does, on the offline service's demo data (two new deals,
    /// no updated deal, two messages) with the account the user configured, and records the URLs that it
    /// hands to the desktop to open.
    /// </summary>
    internal sealed class TrayProgram : IDisposable
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly Func<ProcessStartInfo, Process> _start = Utilities.StartProcess;

        public readonly List<string> Started = new List<string>();
        public readonly IDetectionEngine Engine;
        public frmMain Form;

        /// <param name="serviceDown">the service URL on a closed local port, with the licence flag the
        /// user config caches set, so that the engine takes the web service</param>
        public TrayProgram(bool serviceDown = false)
        {
            OfflineService.Install();
            Engine = OfflineService.Start();
            Engine.UserSettings.DisplayAlerts = true;
            ((IDetectionHiddenConfig)Engine.UserSettings).IsLicenceValid = serviceDown;
            Engine.UserSettings.Save();
            if (serviceDown)
            {
                string config = Path.Combine(OfflineService.MachineFolder, "SELDATRA.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("useStub=\"true\"", "useStub=\"false\" serviceUrl=\"http://127.0.0.1:" + ClosedPort() + "/DetectionServicev3.svc\""));
                ReadMachineConfigAgain();
            }

            // The key every Windows user has, which the start script seeds in Mono's registry.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Dispose();
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Utilities.StartProcess = info => { Started.Add(info.FileName); return null; };
        }

        public MenuItem Item(string text)
        {
            return Form.TrayIcon.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text.StartsWith(text, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<frmEventPopUp> PopUps
        {
            get { return Field<SELDATRA.Managers.NewAlertDisplayManager>(Form, "_newAlertDisplay").ToList(); }
        }

        /// <summary>Creates and shows the main form, then waits for its background connect.</summary>
        public TrayProgram Start()
        {
            Form = new frmMain();
            Form.Show();
            Pump(() => Item("Affaires modifiées").Text.StartsWith("Affaires Modifiées"));
            return this;
        }

        public static void Pump(Func<bool> until, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Acts on the first window that <paramref name="match"/> finds once it is shown (a modal dialog).</summary>
        public static System.Windows.Forms.Timer OnWindow(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                timer.Stop();
                try
                {
                    act(form);
                }
                finally
                {
                    if (form.Modal && form.Visible)
                        form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        public static void Press(Form dialog, DialogResult result)
        {
            var buttons = All(dialog).OfType<Button>().ToList();
            (buttons.FirstOrDefault(b => b.DialogResult == result) ?? buttons.First(b => b.Text.Replace("&", "") == result.ToString())).PerformClick();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>A user's click on a control that is no button.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Whether the tray icon has the count drawn on it (in white; the placeholder icons are blank).</summary>
        public bool IconShowsACount
        {
            get
            {
                using (Bitmap bitmap = Form.TrayIcon.Icon.ToBitmap())
                    return Enumerable.Range(0, bitmap.Width * bitmap.Height).Any(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb() == Color.White.ToArgb());
            }
        }

        /// <summary>The program reads the machine configuration once, at its start: this one starts again.</summary>
        private static void ReadMachineConfigAgain()
        {
            foreach (string field in new[] { "_appConfig", "_commonAppSection" })
                typeof(ConfigBase).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>A copy of the tray program's output folder (019_SELDATRA/bin/Release) in <paramref name="to"/>.</summary>
        public static string CopyOfTheProgramFolder(string to)
        {
            CopyFolder(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "019_SELDATRA", "bin", "Release")), to);
            return to;
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(to, file.Substring(from.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy, true);
            }
        }

        /// <summary>
        /// Whether this run is the one in the program's folder: if not, runs the test again in a copy of the
        /// program's output folder with only the tests, their runner, the update server stand-in and their data
        /// beside it, so that what the program loads by name comes from its own folder.
        /// </summary>
        public static bool InTheProgramFolder(Type test, string method)
        {
            const string Inside = "SELDATRA_IN_PROGRAM_FOLDER";
            if (Environment.GetEnvironmentVariable(Inside) != null)
                return true;
            string bin = AppDomain.CurrentDomain.BaseDirectory, folder = CopyOfTheProgramFolder(Path.Combine(Path.GetTempPath(), "seldatra-program-" + Guid.NewGuid().ToString("N")));
            try
            {
                foreach (string file in Directory.GetFiles(bin, "Tests.dll*").Concat(Directory.GetFiles(bin, "xunit*.dll")).Concat(new[] { Path.Combine(bin, "UpdateServer.exe") }))
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
                CopyFolder(Path.Combine(bin, "data"), Path.Combine(folder, "data"));
                RunAgainAlone(Path.Combine(folder, "Tests.dll"), test, method, Inside);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            return false;
        }

        /// <summary>Runs a test method again, alone in a process of its own, from <paramref name="tests"/> with the variable <paramref name="flag"/> set; it must pass.</summary>
        public static void RunAgainAlone(string tests, Type test, string method, string flag)
        {
            var start = new ProcessStartInfo("mono", "\"" + Environment.GetCommandLineArgs()[0] + "\" \"" + tests + "\" -noshadow -method " + test.FullName + "." + method) { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables[flag] = "1";
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0 && output.Contains("Total: 1, Errors: 0, Failed: 0"), output);
            }
        }

        private static int ClosedPort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            foreach (var popUp in Application.OpenForms.OfType<frmEventPopUp>().ToList())
                popUp.Dispose();
            // Hidden, not disposed: under Mono, the window that frmMain's OnLoad recreates (ShowInTaskbar) outlives
            // a Dispose and its messages would then fail the later tests' message loops.
            if (Form != null && !Form.IsDisposed)
            {
                Form.TrayIcon.Visible = false;
                Form.Hide();
            }
            Utilities.StartProcess = _start;
            SynchronizationContext.SetSynchronizationContext(_context);
            OfflineService.Install();
            ReadMachineConfigAgain();
        }
    }
}
