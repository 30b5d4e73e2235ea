/*
 * Opens the detection dialogs through the engine's UI calls on freshly installed demo data, then
 * checks what they showed and what they saved. Before each call that opens a dialog, Answer arms a
 * message-loop timer that holds an ordered list of steps. On each tick the topmost visible modal
 * form goes to the next step, built by On or MessageBoxOk. The step either claims the form, fills
 * it, may screenshot it and clicks its answering button, or declines it so that the same step
 * waits for another form. The assertions then read the values the steps captured, the engine's
 * state and the user config file on disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid.Views.Layout;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.API.Detection.UI;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.UI;
using Lorsatro.SELDATRA.Detection.Ui;
using Tests.Detection;
using Xunit;

namespace Tests.Dialogs
{
    /// <summary>
    /// The detection dialogs as a COM caller opens them (ZalvatroLoader → Unlock → Detection.UI), on the offline
    /// service's demo data, answered by clicking their buttons while they are shown.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the machine config and demo data are
        /// installed afresh before every test.
        /// </summary>
        public DialogTests()
        {
            OfflineService.Install();
        }

        [Fact]
        public void ProxyDialog_SavesTheMethodAndAddressInTheUserConfig()
        {
            IDetectionEngine engine = OfflineService.Start();

            // Answer only arms the timer and returns; the dialogs are answered while the next call
            // shows them.
            Answer(On<frmProxyConfiguration>("proxy", f =>
            {
                // The combo box index is set from the enum value, so its items must follow the
                // enum's order for Manual to be chosen.
                f.cbMethod.SelectedIndex = (int)ProxyMethod.Manual;
                f.tbAddress.Text = "proxy.entreprise.local";
                f.tbPort.Text = "3128";
            }, f => f.btSave));
            engine.UI.ShowProxySettings();

            Assert.Null(engine.GetLastError());
            var proxy = UserConfig().Descendants("Proxy").Single();
            Assert.Equal("Manual", (string)proxy.Attribute("method"));
            Assert.Equal("proxy.entreprise.local", (string)proxy.Attribute("proxyAddress"));
            Assert.Equal("3128", (string)proxy.Attribute("proxyPort"));
            // The account saved before stays: under Mono a save of the changed values alone drops the others.
            Assert.Equal("demo", (string)UserConfig().Descendants("Connection").Single().Attribute("account"));
        }

        [Fact]
        public void TrialActivation_RefusesAMissingFieldThenActivatesTheTrial()
        {
            OfflineService.Store("AccountState.Starter.osl", "AccountState.osl");
            IDetectionEngine engine = OfflineService.Start();
            var hidden = (IDetectionHiddenConfig)engine.UserSettings;
            // The flag is cleared and saved so that the trial can be offered to the starter
            // account stored just above.
            hidden.TrialAccountAlreadyActivated = false;
            hidden.Save();
            string refused = null;
            bool stayedOpen = false;

            Answer(On<frmActivateTrialAccount>("trial", f =>
            {
                f.tbActivity.Text = "4120A";
                f.tbFirstName.Text = "Camille";
                f.tbLastName.Text = "Martin";
                f.tbEmail.Text = "camille.martin@demo.example";
                f.tbPhone.Text = "0102030405";
                f.tbRegistration.Text = "";
                // This first click happens with the registration number empty. The error text, and
                // whether the dialog stayed open with the account still Starter, are captured
                // before the number is filled in; the step's own click on btActivate then sends
                // the form again.
                f.btActivate.PerformClick();
                refused = f.validation.GetError(f.tbRegistration);
                stayedOpen = f.Visible && engine.Account.Type == AccountType.Starter;
                f.tbRegistration.Text = "12345678900011";
            }, f => f.btActivate), MessageBoxOk());
            ExecResult result = engine.UI.Account.ActivateTrialAccount();

            Assert.Equal("Ce champ est obligatoire.", refused);
            Assert.True(stayedOpen);
            Assert.Equal(ExecResult.Completed, result);
            Assert.Equal(AccountType.Trial, engine.Account.Type);
            Assert.Equal("12345678900011", engine.Account.Data.RegistrationNumber);
            Assert.Equal(3, engine.Account.Trial.ImportedDealsLimit);
            Assert.Equal(30, (engine.Account.Trial.EndDate - engine.Account.Trial.StartDate).Days);
        }

        [Fact]
        public void UserSettings_ChecksAndStoresTheFullAccountCredentials()
        {
            IDetectionEngine engine = OfflineService.Start();
            bool onConnectionTab = false;

            Answer(On<frmUserSettings>("account", f =>
            {
                onConnectionTab = f.tabs.SelectedTab == f.tabConnection;
                f.tbDomain.Text = "entreprise";
                f.tbLogin.Text = "client";
                f.tbPassword.Text = "secret";
            }, f => f.btSave), MessageBoxOk());
            engine.UI.ShowUserSettings();

            Assert.True(onConnectionTab);
            Assert.Null(engine.GetLastError());
            Assert.Equal(AccountType.Full, engine.Account.Type);
            var connection = UserConfig().Descendants("Connection").Single();
            Assert.Equal("entreprise", (string)connection.Attribute("account"));
            Assert.Equal("client", (string)connection.Attribute("userId"));
            // Read back through the settings object rather than from the file's attribute.
            Assert.Equal("secret", engine.UserSettings.ZalvatroPassword);
        }

        [Fact]
        public void NewDeals_ListsTheDemoDeals_TheDetailOfOneImportsIt()
        {
            IDetectionEngine engine = OfflineService.Start();
            // MarkDealAsSelected must return true here, and Confirm approves any validation that
            // the import asks for.
            Assert.True(engine.Deals.MarkDealAsSelected(1001, false));
            engine.Events.UserValidationRequired += Confirm;
            IEnumerable<int> listed = null;
            string subject = null;

            Answer(On<frmNewDeals>("new_deals", f =>
            {
                listed = Ids(f);
                f.lvDeals.Items[0].Selected = true;
            }, f => f.btView), On<frmDealDetail>("deal_detail", d => subject = d.Deal.Subject, d => d.btImport));
            IDealResult result = engine.UI.Deals.ListNewDeals();
            engine.Events.UserValidationRequired -= Confirm;

            Assert.Equal(new[] { 1001, 1002 }, listed);
            Assert.Equal("Travaux de réhabilitation et d'isolation thermique", subject);
            Assert.Equal(ExecResult.Completed, result.Result);
            Assert.Equal(1001, result.SelectedDeal.Id);
        }

        [Fact]
        public void UpdatedDeals_ListsWhatTheServiceGives()
        {
            IDetectionEngine engine = OfflineService.Start();
            string header = null;

            Answer(On<frmUpdatedDeals>("updated_deals", f => header = f.lblHeader.Text, f => f.btClose));
            ExecResult result = engine.UI.Deals.ListUpdatedDeals();

            Assert.Equal(ExecResult.Completed, result);
            // The header is compared with the count the engine returns outside the dialog; for
            // example, a count of 1 gives 1 affaire modifiée.
            Assert.Equal(engine.Deals.ListUpdatedDeals().Count + " affaire modifiée", header);
        }

        [Fact]
        public void DealsWithDIE_ListsTheSelectedDealsNotDownloaded()
        {
            IDetectionEngine engine = OfflineService.Start();
            IEnumerable<int> listed = null;

            Answer(On<frmDealsWithAvailableDIE>("die_deals", f => listed = Ids(f), f => f.btClose));
            IDealResult result = engine.UI.Deals.ListDealsWithAvailableDIE();

            Assert.Equal(new[] { 1001, 1003 }, listed);
            // Closing the list with btClose, without picking a deal, is expected to give
            // Cancelled.
            Assert.Equal(ExecResult.Cancelled, result.Result);
        }

        /// <summary>The deal importer (009's frmDealToProcess) as the selected deals dialog: a click on a card's import button.</summary>
        [Fact]
        public void DealImporter_ListsTheSelectedDeals_ImportsTheClickedOne()
        {
            IDetectionEngine engine = OfflineService.Start();
            Assert.True(engine.Deals.MarkDealAsSelected(1001, true));
            string header = null;

            Answer(On<frmDealToProcess>("deal_importer", f =>
            {
                header = f.Controls.OfType<DevExpress.XtraEditors.GroupControl>().Single().Text;
            }, f => { ClickCardButton(f, 1001, "colImport"); return null; }));
            IDealCollection deals = engine.UI.ShowDealImporter(false);

            // Two deals are expected in the importer, and the clicked deal 1001 is the only one
            // returned.
            Assert.Equal("2 affaires disponibles à l'importation", header);
            Assert.Equal(1001, deals.Single().Id);
        }

        [Fact]
        public void Notifications_ShowTheAlertAndTheMessages_AClickAsksForTheNewDeals()
        {
            IDetectionEngine engine = OfflineService.Start();

            Assert.True(engine.UI.Notifications.ShowAlert());
            Assert.True(engine.UI.Notifications.ShowMessages());
            // DoEvents lets the alert forms be created and shown before OpenForms is read.
            Application.DoEvents();
            var alerts = Application.OpenForms.OfType<AlertForm>().ToList();
            // The first alert is the new-deal count, and the two messages follow in this order.
            Assert.Equal(new[] { "ZALVATRO", "Bienvenue", "Maintenance" }, alerts.Select(a => a.Info.Caption));
            Assert.Contains("<b>1</b> nouvelle affaire", alerts[0].Info.Text);
            Screenshot(alerts[0], "alert");
            using (var requested = new ManualResetEventSlim())
            {
                SimpleEventHandler onRequest = () => requested.Set();
                engine.Events.UserRequestNewDeals += onRequest;
                var text = alerts[0].Controls.OfType<DevExpress.XtraEditors.LabelControl>().Single();
                // OnClick is protected, so it is invoked by reflection on the alert's only label
                // to raise its Click handlers as a user click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(text, new object[] { EventArgs.Empty });
                Assert.True(requested.Wait(TimeSpan.FromSeconds(5)), "no request for the new deals");
                engine.Events.UserRequestNewDeals -= onRequest;
            }
            alerts.ForEach(a => a.Close());
        }

        private static IEnumerable<int> Ids(frmDeals form)
        {
            // ToArray takes the ids at fill time, while the list still holds its items.
            return form.lvDeals.Items.Cast<ListViewItem>().Select(i => (int)i.Tag).ToArray();
        }

        private static XDocument UserConfig()
        {
            // The secured password is stored as cipher characters that XML checks refuse.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Lorsatro", "SELDATRA", "SELDATRA.config");
            // The file is read anew on each call, so a check sees it as the engine last saved it.
            using (var reader = System.Xml.XmlReader.Create(path, new System.Xml.XmlReaderSettings { CheckCharacters = false }))
                return XDocument.Load(reader);
        }

        private static void Confirm(ref string password, ref bool isValidated)
        {
            // Approves every validation request and leaves the password as given.
            isValidated = true;
        }

        /// <summary>Clicks, through the grid's own mouse handling, the button field of a deal's card.</summary>
        private static void ClickCardButton(Form form, int dealId, string column)
        {
            // The grid is searched only among the form's controls and their direct children;
            // Single throws unless exactly one grid is found.
            var grid = form.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<DevExpress.XtraGrid.GridControl>().Single();
            var view = (LayoutView)grid.MainView;
            // Every fourth pixel is hit-tested until a point lies in the named column of the card
            // whose Id is dealId; a 640 by 480 grid takes at most 160 × 120 = 19200 tests.
            for (int y = 0; y < grid.Height; y += 4)
                for (int x = 0; x < grid.Width; x += 4)
                {
                    var hit = view.CalcHitInfo(x, y);
                    if (hit.Column == null || hit.Column.Name != column || (int)view.GetRowCellValue(hit.RowHandle, "Id") != dealId)
                        continue;
                    var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                    // Down, up and click are raised in this order at that point, so the grid
                    // handles a whole left click.
                    foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
                    return;
                }
            throw new InvalidOperationException("no " + column + " button for deal " + dealId);
        }

        /// <summary>
        /// One step: when the dialog of type T is shown, fills it, takes its screenshot (into the folder
        /// named by DIALOGS_SCREENSHOTS, if set) and clicks the button that answers it.
        /// </summary>
        private static Func<Form, bool> On<T>(string name, Action<T> fill, Func<T, Button> answer) where T : Form
        {
            return form =>
            {
                // Any other type of form makes the step decline with false, and Answer then
                // retries this same step on a later tick.
                var dialog = form as T;
                if (dialog == null)
                    return false;
                fill(dialog);
                Screenshot(dialog, name);
                var button = answer(dialog);
                // A null button means the answer has already acted on the form itself.
                if (button != null)
                    button.PerformClick();
                return true;
            };
        }

        private static Func<Form, bool> MessageBoxOk()
        {
            return form =>
            {
                // Only forms whose type is defined in the System.Windows.Forms assembly itself are
                // taken, so the application's own dialogs are declined; the first button in
                // Controls order is clicked.
                if (form.GetType().Assembly != typeof(Form).Assembly)
                    return false;
                form.Controls.OfType<Button>().First().PerformClick();
                return true;
            };
        }

        /// <summary>Answers the dialogs that open, in order, each from the message loop once it is shown.</summary>
        private static void Answer(params Func<Form, bool>[] steps)
        {
            int next = 0;
            // A Windows Forms timer ticks on the thread that created it, and only while that
            // thread pumps messages. The steps therefore run inside a message loop on this thread,
            // such as that of a modal dialog shown from it after Answer returns.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The newest visible modal form is taken, so a dialog opened on top of another is
                // answered before the one beneath it.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (next >= steps.Length)
                {
                    // Once the last step has been used, the next tick disposes the timer.
                    timer.Dispose();
                    return;
                }
                if (form == null || form.Tag as string == "answered")
                    return;
                var step = steps[next];
                // The tag marks the form so that later ticks skip it while its step is queued or
                // still running.
                form.Tag = "answered";
                form.BeginInvoke((Action)(() =>
                {
                    // next is advanced before the step runs, because a click inside the step can
                    // open a nested modal dialog and block there, and the ticks during that block
                    // must already offer the following step. A declined form gives its step back
                    // and has its tag cleared, so it can be matched again.
                    next++;
                    if (!step(form))
                    {
                        next--;
                        form.Tag = null;
                    }
                }));
            };
            timer.Start();
        }

        private static void Screenshot(Form form, string name)
        {
            string folder = Environment.GetEnvironmentVariable("DIALOGS_SCREENSHOTS");
            if (string.IsNullOrEmpty(folder))
                return;
            // Refresh and DoEvents finish painting first, because CopyFromScreen copies the screen
            // pixels at the form's place, including anything lying over it.
            form.Refresh();
            Application.DoEvents();
            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(form.Location, Point.Empty, form.Size);
                bitmap.Save(Path.Combine(folder, "dialogs_" + name + ".png"), ImageFormat.Png);
            }
        }
    }
}
