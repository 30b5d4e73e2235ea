/*
 * Edits a proxy settings object handed in by the caller. Initialize copies its values into the
 * controls, Display shows the dialog modally, and the save handler writes the controls back and
 * calls Save on the same object. The combo box's selected index doubles as the ProxyMethod value
 * in both directions, and UpdateFields enables only the fields the chosen method uses. Initialize
 * has to run before Display, because saving writes into the settings it received.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lorsatro.SELDATRA.API.Detection;
using Lorsatro.SELDATRA.UI;

namespace Lorsatro.SELDATRA.Detection.UI
{
    /// <summary>
    /// The proxy settings dialog (IProxyConfigurationDialog): the connection method (automatic detection,
    /// configuration file, manual proxy) and its address; saving writes them to the user configuration.
    /// </summary>
    public class frmProxyConfiguration : DialogForm, IProxyConfigurationDialog
    {
        private IProxySettings _settings;
        internal readonly ImageComboBoxEdit cbMethod = new ImageComboBoxEdit { Name = "cbMethod" };
        internal readonly TextEdit tbPACFile = new TextEdit { Name = "tbPACFile" };
        internal readonly TextEdit tbAddress = new TextEdit { Name = "tbAddress" };
        internal readonly TextEdit tbPort = new TextEdit { Name = "tbPort" };
        internal readonly TextEdit tbLogin = new TextEdit { Name = "tbLogin" };
        internal readonly TextEdit tbPassword = new TextEdit { Name = "tbPassword" };
        internal readonly SimpleButton btSave = new SimpleButton { Name = "btSave", Text = "Enregistrer" };
        internal readonly SimpleButton btCancel = new SimpleButton { Name = "btCancel", Text = "Annuler", DialogResult = DialogResult.Cancel };

        public frmProxyConfiguration() : base("Paramètres du proxy", 460)
        {
            // Method and Initialize read the item index as a ProxyMethod value, so this item order
            // must match the enum's numeric values.
            cbMethod.Properties.Items.AddRange(new[]
            {
                new ImageComboBoxItem("Détection automatique", ProxyMethod.AutoDetect, -1),
                new ImageComboBoxItem("Fichier de configuration automatique", ProxyMethod.PACFile, -1),
                new ImageComboBoxItem("Configuration manuelle", ProxyMethod.Manual, -1)
            });
            tbPassword.Properties.PasswordChar = '*';
            AddField(this, "Méthode de connexion", cbMethod);
            AddField(this, "Adresse du fichier", tbPACFile);
            AddField(this, "Adresse du proxy", tbAddress);
            AddField(this, "Port", tbPort);
            AddField(this, "Identifiant", tbLogin);
            AddField(this, "Mot de passe", tbPassword);
            AddButtons(btCancel, btSave);
            AcceptButton = btSave;
            CancelButton = btCancel;
            cbMethod.SelectedIndexChanged += (s, e) => UpdateFields();
            btSave.Click += btSave_Click;
        }

        private ProxyMethod Method
        {
            // The index is cast directly; with no item selected it is -1.
            get { return (ProxyMethod)cbMethod.SelectedIndex; }
        }

        public void Initialize(IProxySettings settings)
        {
            _settings = settings;
            // Setting the index raises SelectedIndexChanged, and UpdateFields is also called at
            // the end so the fields match the method even when the index does not change.
            cbMethod.SelectedIndex = (int)settings.ConfigType;
            tbPACFile.Text = settings.PACFileAddress;
            tbAddress.Text = settings.ProxyAddress;
            // The port is shown as text here and parsed back on save.
            tbPort.Text = settings.ProxyPort.ToString();
            tbLogin.Text = settings.ProxyLogin;
            tbPassword.Text = settings.ProxyPassword;
            UpdateFields();
        }

        public void Display()
        {
            ShowDialog();
            Dispose();
        }

        private void UpdateFields()
        {
            tbPACFile.Enabled = Method == ProxyMethod.PACFile;
            // For example, choosing the configuration file enables only its address, while
            // automatic detection disables every text field.
            tbAddress.Enabled = tbPort.Enabled = tbLogin.Enabled = tbPassword.Enabled = Method == ProxyMethod.Manual;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            int port;
            // The port is checked only for the manual method; a warning keeps the dialog open with
            // nothing saved.
            if (Method == ProxyMethod.Manual && !int.TryParse(tbPort.Text, out port))
            {
                XtraMessageBox.Show(this, "Le port doit être un nombre.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _settings.ConfigType = Method;
            // Every field is written whatever the method, so the values in disabled fields are
            // kept as well.
            _settings.PACFileAddress = tbPACFile.Text;
            _settings.ProxyAddress = tbAddress.Text;
            // Outside the manual method, a port that is not a number leaves ProxyPort at its
            // previous value; for example, "abc" with automatic detection saves without changing
            // the port, while "8080" with the manual method stores 8080.
            if (int.TryParse(tbPort.Text, out port))
                _settings.ProxyPort = port;
            _settings.ProxyLogin = tbLogin.Text;
            _settings.ProxyPassword = tbPassword.Text;
            _settings.Save();
            // The dialog closes with OK only after Save; Display returns nothing in either case.
            DialogResult = DialogResult.OK;
        }
    }
}
