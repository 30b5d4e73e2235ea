namespace SELDATRA
{
    partial class frmPreferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule1 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule2 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule conditionValidationRule3 = new DevExpress.XtraEditors.DXErrorProvider.ConditionValidationRule();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreferences));
            this.grpCtrl = new DevExpress.XtraEditors.GroupControl();
            this.btProxy = new DevExpress.XtraEditors.SimpleButton();
            this.lbCompany = new DevExpress.XtraEditors.LabelControl();
            this.lbLogin = new DevExpress.XtraEditors.LabelControl();
            this.tbPassword = new DevExpress.XtraEditors.TextEdit();
            this.detectionUserConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lbPassword = new DevExpress.XtraEditors.LabelControl();
            this.tbLogin = new DevExpress.XtraEditors.TextEdit();
            this.tbCompany = new DevExpress.XtraEditors.TextEdit();
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.grpAlert = new DevExpress.XtraEditors.GroupControl();
            this.lbAlertSubcribe = new DevExpress.XtraEditors.LabelControl();
            this.lbFrequency = new DevExpress.XtraEditors.LabelControl();
            this.comboFrequency = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.grpStockage = new DevExpress.XtraEditors.GroupControl();
            this.lbStock = new DevExpress.XtraEditors.LabelControl();
            this.tbStore = new DevExpress.XtraEditors.TextEdit();
            this.btBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.grpUpdate = new DevExpress.XtraEditors.GroupControl();
            this.cbStartZalvatro = new DevExpress.XtraEditors.CheckEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.dxValidationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrl)).BeginInit();
            this.grpCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectionUserConfigBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAlert)).BeginInit();
            this.grpAlert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStockage)).BeginInit();
            this.grpStockage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbStore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdate)).BeginInit();
            this.grpUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStartZalvatro.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCtrl
            // 
            this.grpCtrl.Appearance.Font = new System.Drawing.Font("Arial", 15F);
            this.grpCtrl.Appearance.Options.UseFont = true;
            this.grpCtrl.Controls.Add(this.btProxy);
            this.grpCtrl.Controls.Add(this.lbCompany);
            this.grpCtrl.Controls.Add(this.lbLogin);
            this.grpCtrl.Controls.Add(this.tbPassword);
            this.grpCtrl.Controls.Add(this.lbPassword);
            this.grpCtrl.Controls.Add(this.tbLogin);
            this.grpCtrl.Controls.Add(this.tbCompany);
            this.grpCtrl.Location = new System.Drawing.Point(0, 0);
            this.grpCtrl.Name = "grpCtrl";
            this.grpCtrl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.grpCtrl.Size = new System.Drawing.Size(464, 137);
            this.grpCtrl.TabIndex = 0;
            this.grpCtrl.Text = "Informations de connexion";
            // 
            // btProxy
            // 
            this.btProxy.Location = new System.Drawing.Point(331, 97);
            this.btProxy.Name = "btProxy";
            this.btProxy.Size = new System.Drawing.Size(120, 23);
            this.btProxy.TabIndex = 6;
            this.btProxy.Text = "Configurer le proxy ...";
            this.btProxy.Click += new System.EventHandler(this.btProxy_Click);
            // 
            // lbCompany
            // 
            this.lbCompany.Location = new System.Drawing.Point(12, 50);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(123, 13);
            this.lbCompany.TabIndex = 0;
            this.lbCompany.Text = "Identifiant de la société : ";
            // 
            // lbLogin
            // 
            this.lbLogin.Location = new System.Drawing.Point(12, 76);
            this.lbLogin.Name = "lbLogin";
            this.lbLogin.Size = new System.Drawing.Size(129, 13);
            this.lbLogin.TabIndex = 2;
            this.lbLogin.Text = "Identifiant de l\'utilisateur : ";
            // 
            // tbPassword
            // 
            this.tbPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.detectionUserConfigBindingSource, "ZalvatroPassword", true));
            this.tbPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.detectionUserConfigBindingSource, "ZalvatroPassword", true));
            this.dxValidationProvider.SetIconAlignment(this.tbPassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tbPassword.Location = new System.Drawing.Point(144, 99);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Properties.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(162, 20);
            this.tbPassword.TabIndex = 5;
            conditionValidationRule1.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = "Obligatoire";
            this.dxValidationProvider.SetValidationRule(this.tbPassword, conditionValidationRule1);
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(12, 102);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(74, 13);
            this.lbPassword.TabIndex = 4;
            this.lbPassword.Text = "Mot de passe : ";
            // 
            // tbLogin
            // 
            this.tbLogin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.detectionUserConfigBindingSource, "ZalvatroUserId", true));
            this.tbLogin.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.detectionUserConfigBindingSource, "ZalvatroUserId", true));
            this.dxValidationProvider.SetIconAlignment(this.tbLogin, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tbLogin.Location = new System.Drawing.Point(144, 73);
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.Size = new System.Drawing.Size(162, 20);
            this.tbLogin.TabIndex = 3;
            conditionValidationRule2.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = "Obligatoire";
            this.dxValidationProvider.SetValidationRule(this.tbLogin, conditionValidationRule2);
            // 
            // tbCompany
            // 
            this.tbCompany.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.detectionUserConfigBindingSource, "ZalvatroAccount", true));
            this.tbCompany.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.detectionUserConfigBindingSource, "ZalvatroAccount", true));
            this.dxValidationProvider.SetIconAlignment(this.tbCompany, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tbCompany.Location = new System.Drawing.Point(144, 47);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(162, 20);
            this.tbCompany.TabIndex = 1;
            conditionValidationRule3.ConditionOperator = DevExpress.XtraEditors.DXErrorProvider.ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = "Obligatoire";
            conditionValidationRule3.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
            this.dxValidationProvider.SetValidationRule(this.tbCompany, conditionValidationRule3);
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(376, 430);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(75, 23);
            this.btSave.TabIndex = 4;
            this.btSave.Text = "Enregistrer";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // grpAlert
            // 
            this.grpAlert.Appearance.Font = new System.Drawing.Font("Arial", 15F);
            this.grpAlert.Appearance.Options.UseFont = true;
            this.grpAlert.Controls.Add(this.lbAlertSubcribe);
            this.grpAlert.Controls.Add(this.lbFrequency);
            this.grpAlert.Controls.Add(this.comboFrequency);
            this.grpAlert.Location = new System.Drawing.Point(0, 136);
            this.grpAlert.Name = "grpAlert";
            this.grpAlert.Size = new System.Drawing.Size(464, 108);
            this.grpAlert.TabIndex = 1;
            this.grpAlert.Text = "Paramétrage des alertes";
            // 
            // lbAlertSubcribe
            // 
            this.lbAlertSubcribe.Location = new System.Drawing.Point(12, 46);
            this.lbAlertSubcribe.Name = "lbAlertSubcribe";
            this.lbAlertSubcribe.Size = new System.Drawing.Size(373, 13);
            this.lbAlertSubcribe.TabIndex = 0;
            this.lbAlertSubcribe.Text = ">> S\'abonner aux profils de recherche pour être alerté des nouvelles affaires";
            this.lbAlertSubcribe.MouseLeave += new System.EventHandler(this.lbAlertSubcribe_MouseLeave);
            this.lbAlertSubcribe.Click += new System.EventHandler(this.lbAlertSubcribe_Click);
            this.lbAlertSubcribe.MouseEnter += new System.EventHandler(this.lbAlertSubcribe_MouseEnter);
            // 
            // lbFrequency
            // 
            this.lbFrequency.Location = new System.Drawing.Point(12, 74);
            this.lbFrequency.Name = "lbFrequency";
            this.lbFrequency.Size = new System.Drawing.Size(117, 13);
            this.lbFrequency.TabIndex = 1;
            this.lbFrequency.Text = "Fréquence des alertes : ";
            // 
            // comboFrequency
            // 
            this.dxValidationProvider.SetIconAlignment(this.comboFrequency, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.comboFrequency.Location = new System.Drawing.Point(144, 71);
            this.comboFrequency.Name = "comboFrequency";
            this.comboFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboFrequency.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("30 minutes", "30", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1 heure", "60", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("2 heures", "120", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("4 heures", "240", -1)});
            this.comboFrequency.Properties.SmallImages = "Description";
            this.comboFrequency.Size = new System.Drawing.Size(162, 20);
            this.comboFrequency.TabIndex = 2;
            this.comboFrequency.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // grpStockage
            // 
            this.grpStockage.Appearance.Font = new System.Drawing.Font("Arial", 15F);
            this.grpStockage.Appearance.Options.UseFont = true;
            this.grpStockage.Controls.Add(this.lbStock);
            this.grpStockage.Controls.Add(this.tbStore);
            this.grpStockage.Controls.Add(this.btBrowse);
            this.grpStockage.Location = new System.Drawing.Point(0, 243);
            this.grpStockage.Name = "grpStockage";
            this.grpStockage.Size = new System.Drawing.Size(464, 98);
            this.grpStockage.TabIndex = 2;
            this.grpStockage.Text = "Stockage des dossiers";
            // 
            // lbStock
            // 
            this.lbStock.Location = new System.Drawing.Point(12, 42);
            this.lbStock.Name = "lbStock";
            this.lbStock.Size = new System.Drawing.Size(184, 13);
            this.lbStock.TabIndex = 0;
            this.lbStock.Text = "Répertoire de stockage des dossiers : ";
            // 
            // tbStore
            // 
            this.tbStore.EditValue = "";
            this.dxValidationProvider.SetIconAlignment(this.tbStore, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.tbStore.Location = new System.Drawing.Point(12, 61);
            this.tbStore.Name = "tbStore";
            this.tbStore.Properties.ReadOnly = true;
            this.tbStore.Size = new System.Drawing.Size(404, 20);
            this.tbStore.TabIndex = 1;
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new System.Drawing.Point(422, 59);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new System.Drawing.Size(29, 23);
            this.btBrowse.TabIndex = 2;
            this.btBrowse.Text = "...";
            this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
            // 
            // grpUpdate
            // 
            this.grpUpdate.Appearance.Font = new System.Drawing.Font("Arial", 15F);
            this.grpUpdate.Appearance.Options.UseFont = true;
            this.grpUpdate.Controls.Add(this.cbStartZalvatro);
            this.grpUpdate.Location = new System.Drawing.Point(0, 340);
            this.grpUpdate.Name = "grpUpdate";
            this.grpUpdate.Size = new System.Drawing.Size(464, 71);
            this.grpUpdate.TabIndex = 3;
            this.grpUpdate.Text = "Démarrage";
            // 
            // cbStartZalvatro
            // 
            this.cbStartZalvatro.Location = new System.Drawing.Point(10, 39);
            this.cbStartZalvatro.Name = "cbStartZalvatro";
            this.cbStartZalvatro.Properties.Caption = "Lancer ZALVATRO Connect au démarrage de Windows";
            this.cbStartZalvatro.Size = new System.Drawing.Size(353, 19);
            this.cbStartZalvatro.TabIndex = 0;
            this.cbStartZalvatro.CheckedChanged += new System.EventHandler(this.cbStartZalvatro_CheckedChanged);
            // 
            // frmPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 468);
            this.Controls.Add(this.grpUpdate);
            this.Controls.Add(this.grpStockage);
            this.Controls.Add(this.grpAlert);
            this.Controls.Add(this.grpCtrl);
            this.Controls.Add(this.btSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximumSize = new System.Drawing.Size(470, 508);
            this.MinimumSize = new System.Drawing.Size(462, 496);
            this.Name = "frmPreferences";
            this.Text = "ZALVATRO Connect";
            this.Load += new System.EventHandler(this.frmPreferences_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrl)).EndInit();
            this.grpCtrl.ResumeLayout(false);
            this.grpCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectionUserConfigBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAlert)).EndInit();
            this.grpAlert.ResumeLayout(false);
            this.grpAlert.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStockage)).EndInit();
            this.grpStockage.ResumeLayout(false);
            this.grpStockage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbStore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUpdate)).EndInit();
            this.grpUpdate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbStartZalvatro.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraEditors.GroupControl grpCtrl;
        private DevExpress.XtraEditors.LabelControl lbCompany;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private DevExpress.XtraEditors.LabelControl lbLogin;
        private DevExpress.XtraEditors.TextEdit tbPassword;
        private DevExpress.XtraEditors.LabelControl lbPassword;
        private DevExpress.XtraEditors.TextEdit tbLogin;
        private DevExpress.XtraEditors.TextEdit tbCompany;
        private DevExpress.XtraEditors.GroupControl grpAlert;
        private DevExpress.XtraEditors.GroupControl grpStockage;
        private DevExpress.XtraEditors.GroupControl grpUpdate;
        private DevExpress.XtraEditors.TextEdit tbStore;
        private DevExpress.XtraEditors.SimpleButton btBrowse;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.LabelControl lbStock;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider dxValidationProvider;
        private DevExpress.XtraEditors.LabelControl lbAlertSubcribe;
        private DevExpress.XtraEditors.LabelControl lbFrequency;
        private System.Windows.Forms.BindingSource detectionUserConfigBindingSource;
        private DevExpress.XtraEditors.SimpleButton btProxy;
        private DevExpress.XtraEditors.ImageComboBoxEdit comboFrequency;
        private DevExpress.XtraEditors.CheckEdit cbStartZalvatro;
    }
}
