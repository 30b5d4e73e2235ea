namespace Lorsatro.SELDATRA.AXViewer
{
  partial class DocumentViewer
  {
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.sbBPX = new DevExpress.XtraEditors.SimpleButton();
      this.sbDET = new DevExpress.XtraEditors.SimpleButton();
      this.cbZoom = new System.Windows.Forms.ComboBox();
      this.sbPrevious = new DevExpress.XtraEditors.SimpleButton();
      this.sbNext = new DevExpress.XtraEditors.SimpleButton();
      this.sbFirst = new DevExpress.XtraEditors.SimpleButton();
      this.sbLast = new DevExpress.XtraEditors.SimpleButton();
      this.pnlEmptyContainer = new DevExpress.XtraEditors.XtraScrollableControl();
      this.lblEmptyContainer = new DevExpress.XtraEditors.LabelControl();
      this.gdViewer = new GdPicture.GdViewer();
      this.lcPageNumber = new DevExpress.XtraEditors.LabelControl();
      this.ntbPageNumber = new NumericTextBox();
      this.pnlEmptyContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ntbPageNumber.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // sbBPX
      // 
      this.sbBPX.AccessibleDescription = "";
      this.sbBPX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.sbBPX.Location = new System.Drawing.Point(3, 389);
      this.sbBPX.Name = "sbBPX";
      this.sbBPX.Size = new System.Drawing.Size(54, 24);
      this.sbBPX.TabIndex = 2;
      this.sbBPX.Text = "BPX";
      this.sbBPX.Click += new System.EventHandler(this.sbBPX_Click);
      // 
      // sbDET
      // 
      this.sbDET.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.sbDET.Location = new System.Drawing.Point(63, 389);
      this.sbDET.Name = "sbDET";
      this.sbDET.Size = new System.Drawing.Size(54, 24);
      this.sbDET.TabIndex = 3;
      this.sbDET.Text = "DET";
      this.sbDET.Click += new System.EventHandler(this.sbDET_Click);
      // 
      // cbZoom
      // 
      this.cbZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cbZoom.DisplayMember = "Name";
      this.cbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbZoom.FormattingEnabled = true;
      this.cbZoom.Location = new System.Drawing.Point(495, 391);
      this.cbZoom.Name = "cbZoom";
      this.cbZoom.Size = new System.Drawing.Size(102, 21);
      this.cbZoom.TabIndex = 9;
      this.cbZoom.ValueMember = "Value";
      this.cbZoom.SelectedValueChanged += new System.EventHandler(this.cbZoom_SelectedValueChanged);
      // 
      // sbPrevious
      // 
      this.sbPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.sbPrevious.Location = new System.Drawing.Point(227, 391);
      this.sbPrevious.Name = "sbPrevious";
      this.sbPrevious.Size = new System.Drawing.Size(20, 20);
      this.sbPrevious.TabIndex = 5;
      this.sbPrevious.Text = "<";
      this.sbPrevious.Click += new System.EventHandler(this.sbPrevious_Click);
      // 
      // sbNext
      // 
      this.sbNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.sbNext.Location = new System.Drawing.Point(338, 391);
      this.sbNext.Name = "sbNext";
      this.sbNext.Size = new System.Drawing.Size(20, 20);
      this.sbNext.TabIndex = 7;
      this.sbNext.Text = ">";
      this.sbNext.Click += new System.EventHandler(this.sbNext_Click);
      // 
      // sbFirst
      // 
      this.sbFirst.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.sbFirst.Location = new System.Drawing.Point(194, 391);
      this.sbFirst.Name = "sbFirst";
      this.sbFirst.Size = new System.Drawing.Size(29, 20);
      this.sbFirst.TabIndex = 4;
      this.sbFirst.Text = "<<";
      this.sbFirst.Click += new System.EventHandler(this.sbFirst_Click);
      // 
      // sbLast
      // 
      this.sbLast.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.sbLast.Location = new System.Drawing.Point(364, 391);
      this.sbLast.Name = "sbLast";
      this.sbLast.Size = new System.Drawing.Size(29, 20);
      this.sbLast.TabIndex = 8;
      this.sbLast.Text = ">>";
      this.sbLast.Click += new System.EventHandler(this.sbLast_Click);
      // 
      // pnlEmptyContainer
      // 
      this.pnlEmptyContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlEmptyContainer.Controls.Add(this.lblEmptyContainer);
      this.pnlEmptyContainer.Location = new System.Drawing.Point(0, 0);
      this.pnlEmptyContainer.Name = "pnlEmptyContainer";
      this.pnlEmptyContainer.Size = new System.Drawing.Size(600, 420);
      this.pnlEmptyContainer.TabIndex = 0;
      this.pnlEmptyContainer.Visible = false;
      // 
      // lblEmptyContainer
      // 
      this.lblEmptyContainer.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lblEmptyContainer.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblEmptyContainer.Appearance.Options.UseFont = true;
      this.lblEmptyContainer.Location = new System.Drawing.Point(98, 202);
      this.lblEmptyContainer.Name = "lblEmptyContainer";
      this.lblEmptyContainer.Size = new System.Drawing.Size(397, 13);
      this.lblEmptyContainer.TabIndex = 0;
      this.lblEmptyContainer.Text = "Le dossier passé en paramètre ne contient pas de fichier DET ou BPX";
      // 
      // gdViewer
      // 
      this.gdViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gdViewer.AnimateGIF = false;
      this.gdViewer.BackColor = System.Drawing.Color.Black;
      this.gdViewer.BackgroundImage = null;
      this.gdViewer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.gdViewer.ContinuousViewMode = false;
      this.gdViewer.Cursor = System.Windows.Forms.Cursors.Default;
      this.gdViewer.DisplayQuality = ((GdPicture.DisplayQuality)(1));
      this.gdViewer.DisplayQualityAuto = true;
      this.gdViewer.DocumentAlignment = ((GdPicture.ViewerDocumentAlignment)(2));
      this.gdViewer.DocumentPosition = ((GdPicture.ViewerDocumentPosition)(2));
      this.gdViewer.EnableMenu = false;
      this.gdViewer.EnableMouseWheel = true;
      this.gdViewer.ForceScrollBars = false;
      this.gdViewer.ForceTemporaryModeForImage = false;
      this.gdViewer.ForceTemporaryModeForPDF = false;
      this.gdViewer.ForeColor = System.Drawing.Color.Black;
      this.gdViewer.Gamma = 1F;
      this.gdViewer.IgnoreDocumentResolution = true;
      this.gdViewer.KeepDocumentPosition = false;
      this.gdViewer.Location = new System.Drawing.Point(3, 3);
      this.gdViewer.LockViewer = false;
      this.gdViewer.MouseButtonForMouseMode = ((GdPicture.MouseButton)(1));
      this.gdViewer.MouseMode = ((GdPicture.ViewerMouseMode)(2));
      this.gdViewer.MouseWheelMode = ((GdPicture.ViewerMouseWheelMode)(1));
      this.gdViewer.Name = "gdViewer";
      this.gdViewer.OptimizeDrawingSpeed = true;
      this.gdViewer.PdfDisplayFormField = true;
      this.gdViewer.PDFShowDialogForPassword = true;
      this.gdViewer.RectBorderColor = System.Drawing.Color.DarkOrange;
      this.gdViewer.RectBorderSize = 10;
      this.gdViewer.RectIsEditable = false;
      this.gdViewer.RegionsAreEditable = false;
      this.gdViewer.ScrollBars = true;
      this.gdViewer.ScrollLargeChange = ((short)(50));
      this.gdViewer.ScrollSmallChange = ((short)(1));
      this.gdViewer.SilentMode = true;
      this.gdViewer.Size = new System.Drawing.Size(594, 380);
      this.gdViewer.TabIndex = 1;
      this.gdViewer.Zoom = 1D;
      this.gdViewer.ZoomCenterAtMousePosition = false;
      this.gdViewer.ZoomMode = ((GdPicture.ViewerZoomMode)(1));
      this.gdViewer.ZoomStep = 25;
      this.gdViewer.PageChanged += new GdPicture.GdViewer.PageChangedEventHandler(this.gdViewer_PageChanged);
      this.gdViewer.SizeChanged += new System.EventHandler(this.gdViewer_SizeChanged);
      // 
      // lcPageNumber
      // 
      this.lcPageNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.lcPageNumber.Location = new System.Drawing.Point(297, 395);
      this.lcPageNumber.Name = "lcPageNumber";
      this.lcPageNumber.Size = new System.Drawing.Size(28, 13);
      this.lcPageNumber.TabIndex = 0;
      this.lcPageNumber.Text = "label1";
      // 
      // ntbPageNumber
      // 
      this.ntbPageNumber.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.ntbPageNumber.Location = new System.Drawing.Point(253, 391);
      this.ntbPageNumber.MaxPage = 0;
      this.ntbPageNumber.Name = "ntbPageNumber";
      this.ntbPageNumber.Properties.Appearance.Options.UseTextOptions = true;
      this.ntbPageNumber.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.ntbPageNumber.Size = new System.Drawing.Size(38, 22);
      this.ntbPageNumber.TabIndex = 6;
      this.ntbPageNumber.Leave += new System.EventHandler(this.TxtboxPageNumberLeave);
      // 
      // DocumentViewer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gdViewer);
      this.Controls.Add(this.ntbPageNumber);
      this.Controls.Add(this.lcPageNumber);
      this.Controls.Add(this.sbLast);
      this.Controls.Add(this.sbFirst);
      this.Controls.Add(this.sbNext);
      this.Controls.Add(this.sbPrevious);
      this.Controls.Add(this.cbZoom);
      this.Controls.Add(this.sbDET);
      this.Controls.Add(this.sbBPX);
      this.Controls.Add(this.pnlEmptyContainer);
      this.Name = "DocumentViewer";
      this.Size = new System.Drawing.Size(600, 420);
      this.pnlEmptyContainer.ResumeLayout(false);
      this.pnlEmptyContainer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ntbPageNumber.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton sbBPX;
    private DevExpress.XtraEditors.SimpleButton sbDET;
    private System.Windows.Forms.ComboBox cbZoom;
    private DevExpress.XtraEditors.SimpleButton sbPrevious;
    private DevExpress.XtraEditors.SimpleButton sbNext;
    private DevExpress.XtraEditors.SimpleButton sbFirst;
    private DevExpress.XtraEditors.SimpleButton sbLast;
    private DevExpress.XtraEditors.XtraScrollableControl pnlEmptyContainer;
    private DevExpress.XtraEditors.LabelControl lblEmptyContainer;
    private DevExpress.XtraEditors.LabelControl lcPageNumber;
    private NumericTextBox ntbPageNumber;
    private GdPicture.GdViewer gdViewer;
  }
}
