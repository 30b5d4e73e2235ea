namespace SELDATRA
{
    partial class frmBPX
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            controleVisuBPX.Dispose();
            controleVisuDET.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
          this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
          this.tcMain = new DevExpress.XtraTab.XtraTabControl();
          this.tpDossier = new DevExpress.XtraTab.XtraTabPage();
          this.ucProjectTreeView = new Lorsatro.SELDATRA.UI.Common.ucProjectTreeViewDX();
          this.lblInvalidProject = new DevExpress.XtraEditors.LabelControl();
          this.tpDET = new DevExpress.XtraTab.XtraTabPage();
          this.controleVisuDET = new Lorsatro.SELDATRA.AXViewer.DocumentViewer();
          this.tpBPX = new DevExpress.XtraTab.XtraTabPage();
          this.controleVisuBPX = new Lorsatro.SELDATRA.AXViewer.DocumentViewer();
          this.sbClose = new DevExpress.XtraEditors.SimpleButton();
          ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
          this.tcMain.SuspendLayout();
          this.tpDossier.SuspendLayout();
          this.tpDET.SuspendLayout();
          this.tpBPX.SuspendLayout();
          this.SuspendLayout();
          // 
          // simpleButton1
          // 
          this.simpleButton1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
          this.simpleButton1.Appearance.Options.UseFont = true;
          this.simpleButton1.Location = new System.Drawing.Point(12, 12);
          this.simpleButton1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 11);
          this.simpleButton1.Name = "simpleButton1";
          this.simpleButton1.Size = new System.Drawing.Size(290, 29);
          this.simpleButton1.TabIndex = 3;
          this.simpleButton1.Text = "Sélectionner un dossier d\'appel d\'offres ...";
          this.simpleButton1.Click += new System.EventHandler(this.bttnChargerDossier_Click);
          // 
          // tcMain
          // 
          this.tcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.tcMain.Location = new System.Drawing.Point(12, 55);
          this.tcMain.Name = "tcMain";
          this.tcMain.SelectedTabPage = this.tpDossier;
          this.tcMain.Size = new System.Drawing.Size(755, 475);
          this.tcMain.TabIndex = 4;
          this.tcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpDossier,
            this.tpDET,
            this.tpBPX});
          // 
          // tpDossier
          // 
          this.tpDossier.Controls.Add(this.ucProjectTreeView);
          this.tpDossier.Controls.Add(this.lblInvalidProject);
          this.tpDossier.Name = "tpDossier";
          this.tpDossier.Size = new System.Drawing.Size(751, 449);
          this.tpDossier.Text = "Dossier";
          // 
          // ucProjectTreeView
          // 
          this.ucProjectTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
          this.ucProjectTreeView.Location = new System.Drawing.Point(0, 0);
          this.ucProjectTreeView.Name = "ucProjectTreeView";
          this.ucProjectTreeView.Size = new System.Drawing.Size(751, 449);
          this.ucProjectTreeView.TabIndex = 5;
          // 
          // lblInvalidProject
          // 
          this.lblInvalidProject.Anchor = System.Windows.Forms.AnchorStyles.None;
          this.lblInvalidProject.AutoSize = true;
          this.lblInvalidProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblInvalidProject.Location = new System.Drawing.Point(218, 217);
          this.lblInvalidProject.Name = "lblInvalidProject";
          this.lblInvalidProject.Size = new System.Drawing.Size(314, 15);
          this.lblInvalidProject.TabIndex = 4;
          this.lblInvalidProject.Text = "Le fichier selectionné n\'est pas un projet valide.";
          this.lblInvalidProject.Visible = false;
          // 
          // tpDET
          // 
          this.tpDET.Controls.Add(this.controleVisuDET);
          this.tpDET.Name = "tpDET";
          this.tpDET.Size = new System.Drawing.Size(751, 449);
          this.tpDET.Text = "DET";
          // 
          // controleVisuDET
          // 
          this.controleVisuDET.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.controleVisuDET.Location = new System.Drawing.Point(3, 3);
          this.controleVisuDET.MinimumSize = new System.Drawing.Size(555, 396);
          this.controleVisuDET.Name = "controleVisuDET";
          this.controleVisuDET.Size = new System.Drawing.Size(745, 445);
          this.controleVisuDET.TabIndex = 1;
          // 
          // tpBPX
          // 
          this.tpBPX.Controls.Add(this.controleVisuBPX);
          this.tpBPX.Name = "tpBPX";
          this.tpBPX.Size = new System.Drawing.Size(751, 449);
          this.tpBPX.Text = "BPX";
          // 
          // controleVisuBPX
          // 
          this.controleVisuBPX.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.controleVisuBPX.Location = new System.Drawing.Point(3, 3);
          this.controleVisuBPX.MinimumSize = new System.Drawing.Size(555, 396);
          this.controleVisuBPX.Name = "controleVisuBPX";
          this.controleVisuBPX.Size = new System.Drawing.Size(745, 445);
          this.controleVisuBPX.TabIndex = 1;
          // 
          // sbClose
          // 
          this.sbClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.sbClose.Location = new System.Drawing.Point(692, 544);
          this.sbClose.Margin = new System.Windows.Forms.Padding(3, 11, 3, 3);
          this.sbClose.Name = "sbClose";
          this.sbClose.Size = new System.Drawing.Size(75, 23);
          this.sbClose.TabIndex = 5;
          this.sbClose.Text = "Fermer";
          this.sbClose.Click += new System.EventHandler(this.bttnFermer_Click);
          // 
          // frmBPX
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(779, 579);
          this.Controls.Add(this.sbClose);
          this.Controls.Add(this.tcMain);
          this.Controls.Add(this.simpleButton1);
          this.MinimumSize = new System.Drawing.Size(700, 533);
          this.Name = "frmBPX";
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Text = "Affichage du bordereau de prix";
          ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
          this.tcMain.ResumeLayout(false);
          this.tpDossier.ResumeLayout(false);
          this.tpDossier.PerformLayout();
          this.tpDET.ResumeLayout(false);
          this.tpBPX.ResumeLayout(false);
          this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraTab.XtraTabControl tcMain;
        private DevExpress.XtraTab.XtraTabPage tpDossier;
        private Lorsatro.SELDATRA.UI.Common.ucProjectTreeViewDX ucProjectTreeView;
        private DevExpress.XtraEditors.LabelControl lblInvalidProject;
        private DevExpress.XtraTab.XtraTabPage tpDET;
        private Lorsatro.SELDATRA.AXViewer.DocumentViewer controleVisuDET;
        private DevExpress.XtraTab.XtraTabPage tpBPX;
        private Lorsatro.SELDATRA.AXViewer.DocumentViewer controleVisuBPX;
        private DevExpress.XtraEditors.SimpleButton sbClose;
    }
}
