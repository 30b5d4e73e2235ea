using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.API;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.UI;
using Lorsatro.SELDATRA.UI.Common;
using Lorsatro.SELDATRA.UI.Detection;
using SELDATRA;
using Xunit;

namespace Tests.Tray
{
    /// <summary>
    /// The tray program SELDATRA.exe (019) from its main form, on the offline service's demo data: tray
    /// menu items by PerformClick, buttons and pop-ups by their click.
    /// </summary>
    public class TrayTests
    {
        private const string Site = "http://btp.zalvatro.com/";

        /// <summary>The start: the background connect puts the demo counts in the tray menu and on the icon.</summary>
        [Fact]
        public void Start_ShowsTheDealCountsInTheMenuAndOnTheIcon()
        {
            using (var tray = new TrayProgram().Start())
            {
                Assert.EndsWith("(1)", tray.Item("Nouvelles affaires").Text);
                Assert.EndsWith("(0)", tray.Item("Affaires modifiées").Text);
                Assert.True(tray.IconShowsACount);
                Assert.False(tray.Item("Widget alerte masqué").Checked);
            }
        }

        /// <summary>The start: the service cannot be reached; the connection question is answered "Non" and the program runs on.</summary>
        [Fact]
        public void Start_ServiceDown_AsksToRetry_AndNoKeepsTheProgramRunning()
        {
            using (var tray = new TrayProgram(serviceDown: true))
            {
                string question = null;
                TrayProgram.OnWindow(f => f.Modal, dialog => { question = dialog.Text; TrayProgram.Press(dialog, DialogResult.No); });
                tray.Form = new frmMain();
                tray.Form.Show();
                TrayProgram.Pump(() => question != null, 60);
                Application.DoEvents();

                Assert.Equal("Erreur de connexion", question);
                Assert.False(tray.Form.IsDisposed);
                Assert.Contains(tray.Form, Application.OpenForms.Cast<Form>());
                Assert.False(TrayProgram.Field<System.ComponentModel.BackgroundWorker>(tray.Form, "_initCalls").IsBusy);
                Assert.EndsWith("(0)", tray.Item("Nouvelles affaires").Text);
                Assert.Contains(tray.PopUps, p => p.Type == EnumUpdateType.Error && p.Message.Length > 0);
            }
        }

        /// <summary>The new deals item clears the counts and starts the search URL.</summary>
        [Fact]
        public void NewDealsItem_ResetsTheCounts_AndStartsTheSearchUrl()
        {
            using (var tray = new TrayProgram().Start())
            {
                tray.Item("Nouvelles affaires").PerformClick();

                Assert.Equal(new[] { Site }, tray.Started);
                Assert.EndsWith("(0)", tray.Item("Nouvelles affaires").Text);
                Assert.Equal(0, tray.Form.Count);
                Assert.False(tray.IconShowsACount);
            }
        }

        /// <summary>Hiding the alert widget saves DisplayAlerts in the user config, closes the pop-ups and connects again.</summary>
        [Fact]
        public void WidgetToggle_SavesDisplayAlerts_AndConnectsAgain()
        {
            using (var tray = new TrayProgram().Start())
            {
                Assert.NotEmpty(tray.PopUps);
                tray.Item("Nouvelles affaires").Text = "-";

                tray.Item("Widget alerte masqué").PerformClick();

                Assert.True(tray.Item("Widget alerte masqué").Checked);
                Assert.Equal("False", XDocument.Load(ConfigBase.UserConfigFilePath).Descendants().Attributes("displayAlerts").Single().Value);
                Assert.EndsWith("(1)", tray.Item("Nouvelles affaires").Text);
                Assert.All(tray.PopUps, p => Assert.False(p.IsPinned));
            }
        }

        /// <summary>Preferences: the proxy button opens the proxy dialog; an empty login is refused; a filled form is saved and the engine connects again (the demo account has no password: one is typed).</summary>
        [Fact]
        public void Preferences_RefuseAnEmptyLogin_ThenSaveAndConnectAgain()
        {
            using (var tray = new TrayProgram().Start())
            {
                string refusal = null, proxyTitle = null;
                bool refusedOpen = false;
                tray.Item("Nouvelles affaires").Text = "-";
                TrayProgram.OnWindow(f => f is frmPreferences, dialog =>
                {
                    var login = (TextEdit)TrayProgram.All(dialog).Single(c => c.Name == "tbLogin");
                    var save = (SimpleButton)TrayProgram.All(dialog).Single(c => c.Name == "btSave");
                    TrayProgram.OnWindow(f => f is frmProxyConfiguration, proxy => { proxyTitle = proxy.Text; TrayProgram.Press(proxy, DialogResult.Cancel); });
                    ((SimpleButton)TrayProgram.All(dialog).Single(c => c.Name == "btProxy")).PerformClick();
                    login.Text = "";
                    dialog.ValidateChildren();
                    save.PerformClick();
                    refusal = TrayProgram.Field<DXValidationProvider>(dialog, "dxValidationProvider").GetError(login);
                    refusedOpen = dialog.Visible;

                    login.Text = "conducteur";
                    TrayProgram.All(dialog).Single(c => c.Name == "tbPassword").Text = "secret";
                    dialog.ValidateChildren();
                    save.PerformClick();
                });

                tray.Item("Paramètres").PerformClick();

                Assert.Equal("Obligatoire", refusal);
                Assert.True(refusedOpen);
                Assert.NotNull(proxyTitle);
                Assert.Contains("userId=\"conducteur\"", System.IO.File.ReadAllText(ConfigBase.UserConfigFilePath));
                Assert.EndsWith("(1)", tray.Item("Nouvelles affaires").Text);
            }
        }

        /// <summary>About shows the version and the mode.</summary>
        [Fact]
        public void About_ShowsTheVersionAndTheMode()
        {
            using (var tray = new TrayProgram().Start())
            {
                string title = null, text = null;
                TrayProgram.OnWindow(f => f is frmAbout, dialog =>
                {
                    title = dialog.Text;
                    text = TrayProgram.All(dialog).OfType<ucAbout>().Single().Controls.OfType<LabelControl>().Single().Text;
                    TrayProgram.Press(dialog, DialogResult.OK);
                });

                tray.Item("A propos").PerformClick();

                Assert.Equal("A propos", title);
                Assert.Contains("Version " + new ComponentVersion().Text, text);
                Assert.Contains("Mode : Trial", text);
            }
        }

        /// <summary>The logo and the portal item start the home page.</summary>
        [Fact]
        public void LogoAndPortalItem_StartTheHomePage()
        {
            using (var tray = new TrayProgram().Start())
            {
                TrayProgram.Click(tray.Form.Controls.OfType<PictureBox>().Single());
                tray.Item("https://").PerformClick();

                Assert.Equal(new[] { Site, Site }, tray.Started);
            }
        }

        /// <summary>
        /// Quitter ends the program's message loop. Under Mono, Application.Exit also ends every later
        /// message loop of the process, so the test runs again alone in a process of its own.
        /// </summary>
        [Fact]
        public void Quit_EndsTheProgram()
        {
            const string Alone = "SELDATRA_TRAY_QUIT";
            if (Environment.GetEnvironmentVariable(Alone) == null)
            {
                TrayProgram.RunAgainAlone(GetType().Assembly.Location, GetType(), nameof(Quit_EndsTheProgram), Alone);
                return;
            }

            using (var tray = new TrayProgram())
            {
                tray.Form = new frmMain();
                TrayProgram.OnWindow(f => f == tray.Form, f => tray.Item("Quitter").PerformClick());
                Application.Run(tray.Form);
                Assert.True(tray.Form.IsDisposed);
            }
        }

        /// <summary>The price-list viewer's "Fermer" gives the main window back: its application-settings button opens its dialog.</summary>
        [Fact]
        public void PriceListViewerClose_EnablesTheMainWindowAgain()
        {
            using (var tray = new TrayProgram().Start())
            {
                var buttons = tray.Form.Controls.OfType<SimpleButton>().ToList();
                Tests.ProcessingUI.WizardTests.Drive(() => buttons.Single(b => b.Name == "simpleButton3").PerformClick(),
                    f => f is frmBPX && Tests.ProcessingUI.WizardTests.Click(f, "sbClose"));

                Assert.True(tray.Form.Enabled);
                Tests.ProcessingUI.WizardTests.Drive(() => buttons.Single(b => b.Name == "simpleButton4").PerformClick(),
                    f => f.GetType().Name == "frmSettings" && Tests.ProcessingUI.WizardTests.Click(f, "btSave"));
            }
        }

        /// <summary>Alert pop-ups: a demo message in a pop-up; the count pop-up starts the search; an error pop-up shows its details.</summary>
        [Fact]
        public void PopUps_ShowTheMessage_StartTheSearch_AndShowErrorDetails()
        {
            using (var tray = new TrayProgram().Start())
            {
                Assert.Contains(tray.PopUps, p => p.Type == EnumUpdateType.ZalvatroMessage && p.Message.StartsWith("Bienvenue sur ZALVATRO Connect"));
                var widget = tray.PopUps.Single(p => p.Name == "frmWidget");
                TrayProgram.Click(widget.ucAlertCtrl);
                Assert.Equal(new[] { Site }, tray.Started);

                tray.Form.ShowErrorAlert("Alertes", new InvalidOperationException("Serveur ZALVATRO inaccessible"));
                var error = tray.PopUps.Last(p => p.Type == EnumUpdateType.Error);
                string caption = null;
                TrayProgram.OnWindow(f => f.Modal, dialog => { caption = dialog.Text; TrayProgram.Press(dialog, DialogResult.OK); });
                TrayProgram.Click(error.ucAlertCtrl);

                Assert.Equal("Serveur ZALVATRO inaccessible", error.Message);
                Assert.Equal("Détails de l'erreur", caption);
            }
        }
    }
}
