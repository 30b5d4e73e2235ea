/*
 * Drives the processing wizards and settings dialogs through their controls. Each test starts a
 * call that shows modal windows, and Drive acts on the top window from a WinForms timer until
 * every step has run. A step returns false when its window is not ready yet and is tried again on
 * the next tick. The machine configuration file's text is read in the constructor and written back
 * in Dispose, so saved global settings are restored after each test. Each test works in its own
 * temporary folder holding LOT01/LOT01.xml.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Processing;
using Lorsatro.SELDATRA.Api.Processing.UI;
using Lorsatro.SELDATRA.Processing.Configuration;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests.ProcessingUI
{
    /// <summary>
    /// The processing screens as a program gets them (ZalvatroLoader.Processing.UI), under Xvfb,
    /// driven by their buttons, on a copy of tests/data/Zalvatro/tender_v11.xml.
    /// Only the deal import unlocks the loader (the offline detection service): the unlocked engine
    /// starts the alerts' own message loop, a second UI thread that Mono's X11 driver may not survive.
    /// </summary>
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// A per-machine path under CommonApplicationData; the constructor needs the file to exist,
        /// because ReadAllText throws otherwise.
        /// </summary>
        private static readonly string MachineConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorsatro", "SELDATRA", "SELDATRA.config");
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "seldatra-procui-" + Guid.NewGuid().ToString("N"));
        private readonly string _savedConfig;

        public WizardTests()
        {
            Directory.CreateDirectory(ProjectFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Zalvatro", "tender_v11.xml"), Path.Combine(ProjectFolder, "LOT01.xml"));
            Tests.Detection.OfflineService.Install();
            _savedConfig = File.ReadAllText(MachineConfig);
        }

        private string ProjectFolder => Path.Combine(_folder, "LOT01");

        public void Dispose()
        {
            // Restores the configuration text first, so it is put back even if deleting the folder
            // fails.
            File.WriteAllText(MachineConfig, _savedConfig);
            Directory.Delete(_folder, true);
        }

        /// <summary>The loader a program starts, unlocked on the offline detection service.</summary>
        internal static ZalvatroLoader Start()
        {
            var loader = new ZalvatroLoader();
            IDetectionEngine engine = loader.Detection;
            engine.UserSettings.ZalvatroAccount = "demo";
            engine.UserSettings.ZalvatroUserId = "demo";
            engine.UserSettings.ZalvatroPassword = "";
            engine.UserSettings.Save();
            // The handler is attached before Unlock so that an EngineReady raised during or just
            // after it is not missed; the 20-second wait stops a run that never gets ready.
            using (var ready = new ManualResetEventSlim())
            {
                SimpleEventHandler onReady = () => ready.Set();
                engine.Events.EngineReady += onReady;
                loader.Unlock("Editeur", "Logiciel", "pas-une-cle");
                Assert.True(ready.Wait(TimeSpan.FromSeconds(20)), "engine not ready");
                // Detached before the event object is disposed, so a later EngineReady does not
                // call Set on a disposed object.
                engine.Events.EngineReady -= onReady;
            }
            return loader;
        }

        /// <summary>
        /// Runs a call that opens modal windows; each step acts on the window on top once it is
        /// ready (true) and the next step waits for the next tick.
        /// </summary>
        internal static void Drive(Action run, params Func<Form, bool>[] steps)
        {
            // next indexes the step to run; error holds the first failure and, once set, makes
            // later ticks close windows instead of running steps.
            int next = 0;
            Exception error = null;
            // A WinForms timer ticks on the UI thread, including inside the modal loops that run()
            // enters, so steps can use controls directly.
            var timer = new Timer { Interval = 250 };
            DateTime deadline = DateTime.Now.AddSeconds(60);
            timer.Tick += (s, e) =>
            {
                // the dialog under test is modal; an alert pop-up left by another test may stand above it
                var visible = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                // The last visible modal form is taken as the top window; when none is modal, the
                // last visible form is used.
                Form form = visible.LastOrDefault(f => f.Modal) ?? visible.LastOrDefault();
                // After a failure, each tick closes the top window until the modal call returns.
                if (form != null && error != null)
                    form.Close();
                // Once every step has run, further ticks do nothing and the wizard finishes on its
                // own.
                if (form == null || next >= steps.Length || error != null)
                    return;
                // At the 60-second deadline, the message lists each control on the stage panel, or
                // on the whole form when there is none, as name=text, with (off) marking disabled
                // controls; then every window is closed.
                if (DateTime.Now > deadline)
                {
                    error = new TimeoutException(string.Join(", ", form.Controls.Find("pnlStage", true).Concat(new Control[] { form }).Take(1)
                        .SelectMany(c => c.Controls.Cast<Control>().SelectMany(Flatten)).Select(c => c.Name + "=" + c.Text + (c.Enabled ? "" : "(off)"))));
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        open.Close();
                    return;
                }
                // The index moves on before the step runs; a step that answers false is moved back
                // and runs again on the next tick.
                Func<Form, bool> step = steps[next++];
                try
                {
                    if (!step(form))
                        next--;
                }
                catch (Exception ex)
                {
                    // next is already past the failing step, so the message gives that step's
                    // 1-based position; for example, the first step failing reads 'step 1'.
                    error = ex;
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        open.Close();
                }
            };
            timer.Start();
            try
            {
                // run blocks in its modal windows while the timer keeps ticking inside them.
                run();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                throw new Exception("step " + next + ": " + error.Message, error);
            // Fails when the call returned before every step had acted, for example when the
            // wizard closed early.
            Assert.Equal(steps.Length, next);
        }

        internal static System.Collections.Generic.IEnumerable<Control> Flatten(Control control)
        {
            // Depth-first, with each parent listed before its children.
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Flatten));
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            // Searches every descendant and gives null when nothing matches both the name and the
            // type.
            return root.Controls.Find(name, true).OfType<T>().FirstOrDefault();
        }

        internal static bool Click(Form form, string button)
        {
            var control = Find<Control>(form, button);
            if (control == null || !control.Enabled)
                return false;
            // Clicked from the message loop, not from the timer's tick, so that the timer still ticks
            // in the modal windows that the click opens.
            control.BeginInvoke((Action)((Button)control).PerformClick);
            return true;
        }

        private static bool Answer(Form form, DialogResult answer)
        {
            // Matches a button by its DialogResult or by its text with access-key ampersands
            // removed, so '&Yes' matches Yes; the click is immediate, not queued.
            var button = form.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer || b.Text.Replace("&", "") == answer.ToString());
            if (button == null)
                return false;
            button.PerformClick();
            return true;
        }

        private static string ReportText(Form form)
        {
            var report = Find<Control>(form, "pnlReport");
            // Null until the report panel exists, which steps use as their readiness test;
            // otherwise its child controls' texts, one per line.
            return report == null ? null : string.Join("\n", report.Controls.Cast<Control>().Select(c => c.Text));
        }

        /// <summary>
        /// The steps are: choose a mode, Next, choose a source, Next, the caller's confirmations,
        /// then Next on the selection, toolbox, report and document stages, each waiting for its
        /// stage's control. The report text and the import file name on screen are kept for the
        /// checks below.
        /// </summary>
        private IImportResult ImportThroughTheWizard(IProcessingUI ui, Func<Form, bool> chooseMode, Func<Form, bool> open, params Func<Form, bool>[] confirm)
        {
            IImportResult result = null;
            string report = null, importFile = null;
            var steps = new[] { chooseMode, f => Click(f, "btNext"), open, f => Click(f, "btNext") }.Concat(confirm).Concat(new Func<Form, bool>[]
            {
                f => Find<Control>(f, "tvSelection") != null && Click(f, "btNext"),
                f => Find<Control>(f, "tvToolBox") != null && Click(f, "btNext"),
                f => (report = ReportText(f)) != null && Click(f, "btNext"),
                f => (importFile = Find<TextBox>(f, "tbDocument")?.Text) != null && Click(f, "btNext"),
            }).ToArray();
            Drive(() => result = ui.ShowImportWizard(null, true), steps);
            Assert.Contains("Désignation tronquée [Béton de propreté]", report);
            // The file name shown on the last stage must match the one the result returns.
            Assert.Equal(importFile, result.ImportFilename);
            return result;
        }

        /// <summary>From disk, the chosen tender folder is formatted by the rules, reported and written as the import file.</summary>
        [Fact]
        public void ImportWizard_FromDisk_FormatsReportsAndWritesTheImportFile()
        {
            // Saved before the UI is created, so formatting truncates designations to 10
            // characters, as the shared report check expects.
            var settings = new ProcessingAppConfig { DesignationMaxLength = 10 };
            settings.Save();
            IProcessingUI ui = new ZalvatroLoader().Processing.UI;

            IImportResult result = ImportThroughTheWizard(ui,
                f => { var mode = Find<RadioButton>(f, "rbFile"); if (mode == null) return false; mode.Checked = true; return true; },
                f => { var source = Find<ComboBox>(f, "cbSource"); if (source == null) return false; source.Text = ProjectFolder; return true; });

            Assert.Equal(ExecResult.Completed, result.ExecResult);
            Assert.Equal("LOT01", result.Project.Name);
            Assert.Equal(Path.Combine(ProjectFolder, "LOT01_import.xml"), result.ImportFilename);
            // The import file here is XML and holds the truncated designation.
            Assert.Contains("designation=\"Béton de p\"", File.ReadAllText(result.ImportFilename));
        }

        /// <summary>The import wizard from the tray program's folder, with the ProChantier formatter set: each TXT row begins with the four level columns.</summary>
        [Fact]
        public void ImportWizard_WithTheProChantierFormatter_WritesTheLevelColumns()
        {
            // When this check gives false, the test returns without asserting anything.
            if (!Tests.Tray.TrayProgram.InTheProgramFolder(GetType(), nameof(ImportWizard_WithTheProChantierFormatter_WritesTheLevelColumns)))
                return;
            new ProcessingAppConfig { DesignationMaxLength = 10, ImportFileFormat = FileFormat.Txt, ImportFileFormatter = "Lorsatro.SELDATRA.Formatter.ProChantier" }.Save();

            IImportResult result = ImportThroughTheWizard(new ZalvatroLoader().Processing.UI,
                f => { var mode = Find<RadioButton>(f, "rbFile"); if (mode == null) return false; mode.Checked = true; return true; },
                f => { var source = Find<ComboBox>(f, "cbSource"); if (source == null) return false; source.Text = ProjectFolder; return true; });

            // A level-2 line, such as Fondations, starts with 0;1;0;0;.
            Assert.Contains(File.ReadAllLines(result.ImportFilename), row => row.StartsWith("0;1;0;0;"));
        }

        /// <summary>A deal of the demo data by its number, confirmed by the user: its DIE is downloaded, unpacked and imported.</summary>
        [Fact]
        public void ImportWizard_FromADeal_DownloadsItsDieAndImportsIt()
        {
            var settings = new ProcessingAppConfig { DesignationMaxLength = 10 };
            settings.Save();
            // The deal mode's step waits until rbNumber is enabled, and Start returns only once
            // the unlocked engine is ready.
            ZalvatroLoader loader = Start();
            // Downloads go under _folder, so the unpacked DIE is expected in _folder/die_1001.
            loader.Detection.UserSettings.DefaultStorageFolder = _folder;
            loader.Detection.UserSettings.Save();

            IImportResult result = ImportThroughTheWizard(loader.Processing.UI,
                f => { var mode = Find<RadioButton>(f, "rbNumber"); if (mode == null || !mode.Enabled) return false; mode.Checked = true; return true; },
                f => { var source = Find<ComboBox>(f, "cbSource"); if (source == null) return false; source.Text = "1001"; return true; },
                f => Answer(f, DialogResult.Yes));

            Assert.Equal(ExecResult.Completed, result.ExecResult);
            Assert.Equal(Path.Combine(_folder, "die_1001"), Path.GetDirectoryName(result.ImportFilename));
        }

        /// <summary>The first deal that the "DIE disponible" mode lists, confirmed by the user: its DIE is downloaded and unpacked and the wizard reaches the chapter stage.</summary>
        [Fact]
        public void ImportWizard_FromTheDealsWithAvailableDie_ReachesTheChapterStage()
        {
            ZalvatroLoader loader = Start();
            loader.Detection.UserSettings.DefaultStorageFolder = _folder;
            loader.Detection.UserSettings.Save();
            string chosen = null;

            Drive(() => loader.Processing.UI.ShowImportWizard(null, true),
                f => { var mode = Find<RadioButton>(f, "rbDeals"); if (mode == null || !mode.Enabled) return false; mode.Checked = true; return true; },
                f => Click(f, "btNext"),
                f => { var source = Find<ComboBox>(f, "cbSource"); if (source == null || source.Items.Count == 0) return false; source.SelectedIndex = 0; chosen = source.Text; return true; },
                f => Click(f, "btNext"),
                f => Answer(f, DialogResult.Yes),
                f => Find<Control>(f, "tvSelection") != null && Click(f, "btCancel"));

            Assert.StartsWith("1001 - ", chosen);
            Assert.True(Directory.Exists(Path.Combine(_folder, "die_1001")));
        }

        /// <summary>The export wizard: the priced file's prices go into the tender file; a cancelled wizard gives Cancelled.</summary>
        [Fact]
        public void ExportWizard_WritesThePricesIntoTheTender_AndCancelGivesCancelled()
        {
            string data = Path.Combine(_folder, "prix.txt");
            File.WriteAllLines(data, new[] { "P@1.1.1;12.5;95,5", "P@9;6;42" });
            IProcessingUI ui = new ZalvatroLoader().Processing.UI;
            ExecResult result = ExecResult.Failed;
            string report = null;

            Drive(() => result = ui.ShowExportWizard(null, null),
                f => { var project = Find<TextBox>(f, "tbProject"); if (project == null) return false; project.Text = ProjectFolder; Find<TextBox>(f, "tbData").Text = data; return true; },
                f => Click(f, "btNext"),
                f => (report = ReportText(f)) != null && Click(f, "btNext"));

            Assert.Equal(ExecResult.Completed, result);
            Assert.Contains("95.5", File.ReadAllText(Path.Combine(ProjectFolder, "LOT01.xml")));
            Assert.NotEmpty(report);
            // A second run of the wizard, cancelled on its first stage, must give Cancelled.
            Drive(() => result = ui.ShowExportWizard(null, null), f => Click(f, "btCancel"));
            Assert.Equal(ExecResult.Cancelled, result);
        }

        /// <summary>A folder without a tender keeps the wizard on its open stage and tells why; Annuler then gives Cancelled.</summary>
        [Fact]
        public void ImportWizard_FolderWithoutTender_StaysOnTheOpenStage_ThenCancelled()
        {
            File.Delete(Path.Combine(ProjectFolder, "LOT01.xml"));
            IProcessingUI ui = new ZalvatroLoader().Processing.UI;
            IImportResult result = null;
            string message = null;

            Drive(() => result = ui.ShowImportWizard(null, true),
                f => { var mode = Find<RadioButton>(f, "rbFile"); if (mode == null) return false; mode.Checked = true; return true; },
                f => Click(f, "btNext"),
                f => { var source = Find<ComboBox>(f, "cbSource"); if (source == null) return false; source.Text = ProjectFolder; return true; },
                f => Click(f, "btNext"),
                f => (message = f.Controls.Cast<Control>().SelectMany(Flatten).OfType<Label>().FirstOrDefault(l => l.Visible && l.Text.Contains("LOT01"))?.Text) != null
                    && Find<ComboBox>(f, "cbSource") != null && Click(f, "btCancel"));

            Assert.Contains("Aucun fichier d'appel d'offres", message);
            Assert.Equal(ExecResult.Cancelled, result.ExecResult);
            Assert.Null(result.Project);
        }

        /// <summary>A value changed in the settings dialog is saved to its configuration file and read back.</summary>
        [Fact]
        public void SettingsDialogs_SaveTheChangedValue_AndItIsReadBack()
        {
            IProcessingEngine engine = new ZalvatroLoader().Processing;
            string storage = Path.Combine(_folder, "dossiers");

            // Each dialog shows its settings object in a property grid; the step changes one value
            // there, and btSave must end the dialog with Completed.
            Drive(() => Assert.Equal(ExecResult.Completed, engine.UI.ShowGlobalSettings()),
                f => { ((IProcessingAppConfig)Find<PropertyGrid>(f, "pgSettings").SelectedObject).DesignationMaxLength = 33; return Click(f, "btSave"); });
            Drive(() => Assert.Equal(ExecResult.Completed, engine.UI.ShowUserSettings()),
                f => { ((IProcessingUserConfig)Find<PropertyGrid>(f, "pgSettings").SelectedObject).DefaultStorageFolder = storage; return Click(f, "btSave"); });

            // A new loader reads both values back from what the dialogs saved.
            IProcessingEngine reread = new ZalvatroLoader().Processing;
            Assert.Equal(33, reread.GlobalSettings.DesignationMaxLength);
            Assert.Equal(storage, reread.UserSettings.DefaultStorageFolder);
        }
    }
}
