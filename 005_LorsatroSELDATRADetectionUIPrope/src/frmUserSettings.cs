/*
 * Edits the detection user settings in a two-tab modal dialog: general options on one tab and the
 * ZALVATRO account credentials on the other. The constructor reads the engine's settings into the
 * controls. Display picks the opening tab and returns true only when the save handler closed the
 * dialog. Saving first checks any changed credentials through the account and stops if they are
 * refused, then writes the alert and storage options and saves the settings.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.Configuration;
using Lorsatro.SELDATRA.Detection.UI.Properties;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// The user settings view (IUserSettingsView): a general tab (alert widget, storage folder) and a
    /// connection tab with the ZALVATRO client account (domain, login, password). Saving checks changed
    /// credentials with the service and stores them (IAccount.SetFullAccountCredentials).
    /// </summary>
    public class frmUserSettings : DialogForm, IUserSettingsView
    {
        private readonly IDetectionEngine _engine;
        internal readonly XtraTabControl tabs = new XtraTabControl();
        internal readonly XtraTabPage tabGeneral = new XtraTabPage { Text = "Général" };
        internal readonly XtraTabPage tabConnection = new XtraTabPage { Text = "Connexion" };
        internal readonly CheckEdit chkDisplayAlerts = new CheckEdit { Text = "Afficher le widget d'alerte" };
        internal readonly TextEdit tbStorage = new TextEdit { Name = "tbStorage" };
        internal readonly TextEdit tbDomain = new TextEdit { Name = "tbDomain" };
        internal readonly TextEdit tbLogin = new TextEdit { Name = "tbLogin" };
        internal readonly TextEdit tbPassword = new TextEdit { Name = "tbPassword" };
        internal readonly SimpleButton btSave = new SimpleButton { Name = "btSave", Text = "Enregistrer" };
        internal readonly SimpleButton btCancel = new SimpleButton { Name = "btCancel", Text = "Annuler", DialogResult = DialogResult.Cancel };

        public frmUserSettings() : base("Paramètres", 460)
        {
            _engine = ExecContext.Current.DetectionEngine;
            IDetectionUserConfig settings = _engine.UserSettings;
            // The tab control spans y 12 to 142, which is why the button row is later reset to
            // 150.
            tabs.SetBounds(12, 12, 436, 130);
            tabs.TabPages.Add(tabGeneral);
            tabs.TabPages.Add(tabConnection);
            Controls.Add(tabs);
            // The pages are sized before any field is added, because AddField and AddControl take
            // their widths from the parent's ClientSize.
            tabGeneral.ClientSize = tabConnection.ClientSize = tabs.DisplayRectangle.Size;

            // DialogForm keeps one row position for the whole form, so each tab restarts at 12
            // instead of continuing below the other tab's rows.
            ResetRows(12);
            AddControl(tabGeneral, chkDisplayAlerts, 22);
            AddField(tabGeneral, "Dossier de stockage", tbStorage);
            ResetRows(12);
            AddField(tabConnection, "Compte (domaine)", tbDomain);
            AddField(tabConnection, "Identifiant", tbLogin);
            AddField(tabConnection, "Mot de passe", tbPassword);
            tbPassword.Properties.PasswordChar = '*';
            // AddButtons then places the buttons at 150 + 10 and sets the client height to 150 +
            // 44 = 194.
            ResetRows(150);
            AddButtons(btCancel, btSave);

            chkDisplayAlerts.Checked = settings.DisplayAlerts;
            tbStorage.Text = settings.DefaultStorageFolder;
            // The settings object must also implement IDetectionHiddenConfig; when this flag is
            // false, the storage folder cannot be edited.
            tbStorage.Enabled = ((IDetectionHiddenConfig)settings).AllowUserToChangeDefaultStorage;
            tbDomain.Text = settings.ZalvatroAccount;
            tbLogin.Text = settings.ZalvatroUserId;
            tbPassword.Text = settings.ZalvatroPassword;
            AcceptButton = btSave;
            CancelButton = btCancel;
            btSave.Click += btSave_Click;
        }

        public bool Display(UserSettingsActiveTab activeTab)
        {
            // Any tab value other than Connexion opens the general tab.
            tabs.SelectedTab = activeTab == UserSettingsActiveTab.Connexion ? tabConnection : tabGeneral;
            bool saved = ShowDialog() == DialogResult.OK;
            Dispose();
            return saved;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            IDetectionUserConfig settings = _engine.UserSettings;
            var messageBox = Resolver.Resolve<IMessageBox>();
            // The credentials are checked only when at least one of the three fields differs from
            // the stored value, so saving unchanged credentials makes no call to the account.
            if (tbDomain.Text != settings.ZalvatroAccount || tbLogin.Text != settings.ZalvatroUserId || tbPassword.Text != settings.ZalvatroPassword)
            {
                if (!_engine.Account.SetFullAccountCredentials(tbDomain.Text, tbLogin.Text, tbPassword.Text))
                {
                    messageBox.ShowError(Resources.AccountFullFailed);
                    // If the credentials are refused, nothing is saved, not even the general
                    // options, and the dialog stays open for correction.
                    return;
                }
                messageBox.ShowInformation(Resources.AccountFullCompleted);
            }
            settings.DisplayAlerts = chkDisplayAlerts.Checked;
            settings.DefaultStorageFolder = tbStorage.Text;
            // This handler writes only the two general options itself; the credentials go to the
            // account only through SetFullAccountCredentials.
            settings.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
