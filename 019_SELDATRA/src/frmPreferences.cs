/*
 * Preferences dialog that edits a user configuration object. The connection fields are data-bound
 * to it, while the storage folder and alert frequency are copied by hand. Load fills the controls
 * from the registry startup entry and the configuration. Save validates the required fields,
 * writes the folder back, saves the configuration and closes the form. The startup checkbox and
 * the frequency combo apply their changes at once, without waiting for Save, and the proxy button
 * passes the configuration's proxy settings to a dialog obtained from the resolver.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorsatro.SELDATRA;
using Lorsatro.SELDATRA.Api;
using Lorsatro.SELDATRA.Api.Detection.Services;
using Lorsatro.SELDATRA.UI;
using SELDATRA.Managers;
using IDetectionUserConfig = Lorsatro.SELDATRA.API.Detection.IDetectionUserConfig;
using AlertFrequency = Lorsatro.SELDATRA.API.Detection.AlertFrequency;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SELDATRA
{
    public partial class frmPreferences : XtraForm
    {
        /// <summary>
        /// Opened writable when the form is built and kept for its lifetime; the handlers below
        /// read, add and remove one named value in the current user's Run key, which Windows uses
        /// for programs started at logon.
        /// </summary>
        private readonly RegistryKey rkApp = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        private readonly IDetectionUserConfig _userConfig;
        private readonly string _alertLink;

        public frmPreferences(IDetectionUserConfig userConfig, string alertLink)
        {
            InitializeComponent();
            _userConfig = userConfig;
            _alertLink = alertLink;
            // Binds the company, login and password editors to the configuration, so their edits
            // go directly into that object.
            detectionUserConfigBindingSource.DataSource = _userConfig;
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog.ShowDialog();
            if (result != DialogResult.OK)
                return;

            tbStore.Text = folderBrowserDialog.SelectedPath;
        }

        private void btProxy_Click(object sender, EventArgs e)
        {
            var proxy = Resolver.Resolve<IProxyConfigurationDialog>();
            proxy.Initialize(_userConfig.ProxySettings);
            proxy.Display();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Returns on any failing rule, since none of the three connection fields may be blank.
            if (!dxValidationProvider.Validate())
                return;

            // The folder editor is not bound, so its text is copied into the configuration here
            // before saving.
            _userConfig.DefaultStorageFolder = tbStore.Text;
            _userConfig.Save();
        
            Close();            
        }

        private void btUpdate_Click(object sender, EventArgs e)
        {
            UpdaterHandler.Update();
        }

        private void cbStartZalvatro_CheckedChanged(object sender, EventArgs e)
        {
            // Applies immediately rather than on Save; DeleteValue with false does nothing if the
            // value is already missing.
            if (cbStartZalvatro.Checked)
                rkApp.SetValue("SPIGAOCONNECT", Application.ExecutablePath);
            else
                rkApp.DeleteValue("SPIGAOCONNECT", false);
        }

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = comboFrequency.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem;
            if (item == null)
                return;
            // Item values are the strings "30", "60", "120" and "240", converted to int and cast
            // to the enum, so the configuration changes before any Save.
            _userConfig.AlertFrequency = (AlertFrequency)Convert.ToInt32(item.Value);
        }

        private void frmPreferences_Load(object sender, EventArgs e)
        {
            // Setting Checked to true fires CheckedChanged, which writes the Run value again with
            // this executable's path.
            if (rkApp.GetValue("SPIGAOCONNECT") == null)
                cbStartZalvatro.Checked = false;
            else
                cbStartZalvatro.Checked = true;

            // Counts up to the item whose value equals the stored frequency; if none matches, idx
            // ends equal to the item count.
            int idx = 0;
            foreach (DevExpress.XtraEditors.Controls.ImageComboBoxItem item in comboFrequency.Properties.Items)
            {
                if (Convert.ToInt32(item.Value) == (int)_userConfig.AlertFrequency)
                    break;

                idx++;
            }

            // This raises SelectedIndexChanged, which writes the matched frequency back into the
            // configuration.
            comboFrequency.SelectedIndex = idx;
            tbStore.Text = _userConfig.DefaultStorageFolder;
        }

        private void lbAlertSubcribe_Click(object sender, EventArgs e)
        {
            // Opens the link through the shell so its registered handler runs; a null or empty
            // link does nothing.
            if (!string.IsNullOrEmpty(_alertLink))
                Process.Start(new ProcessStartInfo() { UseShellExecute = true, FileName = _alertLink });
        }

        /// <summary>
        /// Shows a hand cursor over the label so that it reads as a link; MouseLeave restores the
        /// default cursor.
        /// </summary>
        private void lbAlertSubcribe_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void lbAlertSubcribe_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
    }
}
