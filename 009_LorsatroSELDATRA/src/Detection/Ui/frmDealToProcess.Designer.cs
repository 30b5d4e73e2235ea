namespace Lorsatro.SELDATRA.Detection.Ui
{
    partial class frmDealToProcess 
    {
        #region Fields

        private System.ComponentModel.IContainer components;        
        private DevExpress.XtraGrid.GridControl gridDealToIntegrate;
        private System.Windows.Forms.BindingSource bindingSourceDealsSummary;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewDeals;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colSubject;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn colTitle;

        private DevExpress.XtraEditors.GroupControl                     grpHeader;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditImport;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn               colImport;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditDoNotImport;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn               colDoNotImport;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn               colDepartements;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField         layoutViewField_colSubject;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField         layoutViewField_colTitle;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField         layoutViewField_colDepartements;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField         layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField         layoutViewField_layoutViewColumn1_1;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard          layoutViewCard1;
        #endregion Fields


        #region Componenent Designer genereted code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDealToProcess));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.gridDealToIntegrate = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceDealsSummary = new System.Windows.Forms.BindingSource(this.components);
            this.layoutViewDeals = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.colSubject = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colSubject = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colTitle = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colTitle = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colDepartements = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.layoutViewField_colDepartements = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colImport = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemButtonEditImport = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.colDoNotImport = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.repositoryItemButtonEditDoNotImport = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutViewField_layoutViewColumn1_1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.grpHeader = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridDealToIntegrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDealsSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewDeals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colSubject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDepartements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditDoNotImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHeader)).BeginInit();
            this.grpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDealToIntegrate
            // 
            this.gridDealToIntegrate.DataSource = this.bindingSourceDealsSummary;
            this.gridDealToIntegrate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDealToIntegrate.Location = new System.Drawing.Point(2, 40);
            this.gridDealToIntegrate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridDealToIntegrate.MainView = this.layoutViewDeals;
            this.gridDealToIntegrate.Name = "gridDealToIntegrate";
            this.gridDealToIntegrate.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditImport,
            this.repositoryItemButtonEditDoNotImport});
            this.gridDealToIntegrate.Size = new System.Drawing.Size(803, 220);
            this.gridDealToIntegrate.TabIndex = 0;
            this.gridDealToIntegrate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewDeals});
            this.gridDealToIntegrate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDealToIntegrate_MouseClick);
            // 
            // bindingSourceDealsSummary
            // 
            this.bindingSourceDealsSummary.DataSource = typeof(Lorsatro.SELDATRA.Detection.Domain.DealSummaryCollection);
            // 
            // layoutViewDeals
            // 
            this.layoutViewDeals.ActiveFilterEnabled = false;
            this.layoutViewDeals.Appearance.Card.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.Card.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.CardCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.CardCaption.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.CardCaption.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.FieldCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FieldCaption.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FieldCaption.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.FieldEditingValue.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FieldEditingValue.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FieldEditingValue.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.FieldValue.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FieldValue.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FieldValue.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.FilterPanel.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FilterPanel.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.FocusedCardCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FocusedCardCaption.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.FocusedCardCaption.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.HideSelectionCardCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.HideSelectionCardCaption.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.HideSelectionCardCaption.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.SelectedCardCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.SelectedCardCaption.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.SelectedCardCaption.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.SelectionFrame.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.SelectionFrame.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.SelectionFrame.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.SeparatorLine.BackColor = System.Drawing.Color.LightGray;
            this.layoutViewDeals.Appearance.SeparatorLine.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.SeparatorLine.Font = new System.Drawing.Font("Tahoma", 1F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.layoutViewDeals.Appearance.SeparatorLine.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.layoutViewDeals.Appearance.SeparatorLine.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.SeparatorLine.Options.UseFont = true;
            this.layoutViewDeals.Appearance.ViewBackground.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.ViewBackground.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.ViewBackground.Options.UseBackColor = true;
            this.layoutViewDeals.Appearance.ViewCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.White;
            this.layoutViewDeals.Appearance.ViewCaption.Options.UseBackColor = true;
            this.layoutViewDeals.AppearancePrint.Card.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.AppearancePrint.Card.Options.UseBackColor = true;
            this.layoutViewDeals.AppearancePrint.Card.Options.UseImage = true;
            this.layoutViewDeals.AppearancePrint.CardCaption.BackColor = System.Drawing.Color.White;
            this.layoutViewDeals.AppearancePrint.CardCaption.Options.UseBackColor = true;
            this.layoutViewDeals.CardHorzInterval = 0;
            this.layoutViewDeals.CardMinSize = new System.Drawing.Size(603, 54);
            this.layoutViewDeals.CardVertInterval = 15;
            this.layoutViewDeals.Columns.AddRange(new DevExpress.XtraGrid.Columns.LayoutViewColumn[] {
            this.colSubject,
            this.colTitle,
            this.colDepartements,
            this.colImport,
            this.colDoNotImport});
            this.layoutViewDeals.GridControl = this.gridDealToIntegrate;
            this.layoutViewDeals.Name = "layoutViewDeals";
            this.layoutViewDeals.OptionsBehavior.Editable = false;
            this.layoutViewDeals.OptionsBehavior.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            this.layoutViewDeals.OptionsCustomization.AllowFilter = false;
            this.layoutViewDeals.OptionsCustomization.AllowSort = false;
            this.layoutViewDeals.OptionsFilter.AllowColumnMRUFilterList = false;
            this.layoutViewDeals.OptionsFilter.AllowFilterEditor = false;
            this.layoutViewDeals.OptionsFilter.AllowMRUFilterList = false;
            this.layoutViewDeals.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.layoutViewDeals.OptionsHeaderPanel.EnableCarouselModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnableColumnModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnableCustomizeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnableMultiColumnModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnableMultiRowModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnablePanButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnableRowModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.EnableSingleModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowCarouselModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowColumnModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowCustomizeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowMultiColumnModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowMultiRowModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowPanButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowRowModeButton = false;
            this.layoutViewDeals.OptionsHeaderPanel.ShowSingleModeButton = false;
            this.layoutViewDeals.OptionsMultiRecordMode.StretchCardToViewWidth = true;
            this.layoutViewDeals.OptionsSingleRecordMode.CardAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.layoutViewDeals.OptionsSingleRecordMode.StretchCardToViewWidth = true;
            this.layoutViewDeals.OptionsView.AllowHotTrackFields = false;
            this.layoutViewDeals.OptionsView.CardsAlignment = DevExpress.XtraGrid.Views.Layout.CardsAlignment.Near;
            this.layoutViewDeals.OptionsView.ShowCardBorderIfCaptionHidden = false;
            this.layoutViewDeals.OptionsView.ShowCardCaption = false;
            this.layoutViewDeals.OptionsView.ShowCardExpandButton = false;
            this.layoutViewDeals.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.layoutViewDeals.OptionsView.ShowHeaderPanel = false;
            this.layoutViewDeals.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Column;
            this.layoutViewDeals.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSubject, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.layoutViewDeals.TemplateCard = this.layoutViewCard1;
            this.layoutViewDeals.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.layoutViewDeals_CustomColumnDisplayText);
            this.layoutViewDeals.MouseMove += new System.Windows.Forms.MouseEventHandler(this.layoutViewDeals_MouseMove);
            this.layoutViewDeals.CustomFieldValueStyle += new DevExpress.XtraGrid.Views.Layout.Events.LayoutViewFieldValueStyleEventHandler(this.layoutViewDeals_CustomFieldValueStyle);
            // 
            // colSubject
            // 
            this.colSubject.AppearanceCell.Options.UseTextOptions = true;
            this.colSubject.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.colSubject.FieldName = "Subject";
            this.colSubject.LayoutViewField = this.layoutViewField_colSubject;
            this.colSubject.Name = "colSubject";
            this.colSubject.OptionsColumn.AllowEdit = false;
            // 
            // layoutViewField_colSubject
            // 
            this.layoutViewField_colSubject.EditorPreferredWidth = 501;
            this.layoutViewField_colSubject.Location = new System.Drawing.Point(0, 0);
            this.layoutViewField_colSubject.Name = "layoutViewField_colSubject";
            this.layoutViewField_colSubject.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colSubject.Size = new System.Drawing.Size(503, 18);
            this.layoutViewField_colSubject.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutViewField_colSubject.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colSubject.TextToControlDistance = 0;
            this.layoutViewField_colSubject.TextVisible = false;
            // 
            // colTitle
            // 
            this.colTitle.AppearanceCell.Options.UseTextOptions = true;
            this.colTitle.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisWord;
            this.colTitle.FieldName = "Title";
            this.colTitle.LayoutViewField = this.layoutViewField_colTitle;
            this.colTitle.Name = "colTitle";
            this.colTitle.OptionsColumn.AllowEdit = false;
            this.colTitle.OptionsColumn.AllowFocus = false;
            // 
            // layoutViewField_colTitle
            // 
            this.layoutViewField_colTitle.EditorPreferredWidth = 501;
            this.layoutViewField_colTitle.Location = new System.Drawing.Point(0, 18);
            this.layoutViewField_colTitle.Name = "layoutViewField_colTitle";
            this.layoutViewField_colTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colTitle.Size = new System.Drawing.Size(503, 18);
            this.layoutViewField_colTitle.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutViewField_colTitle.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colTitle.TextToControlDistance = 0;
            this.layoutViewField_colTitle.TextVisible = false;
            // 
            // colDepartements
            // 
            this.colDepartements.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
            this.colDepartements.AppearanceCell.Options.UseForeColor = true;
            this.colDepartements.LayoutViewField = this.layoutViewField_colDepartements;
            this.colDepartements.Name = "colDepartements";
            this.colDepartements.OptionsColumn.AllowEdit = false;
            this.colDepartements.OptionsColumn.AllowFocus = false;
            this.colDepartements.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // layoutViewField_colDepartements
            // 
            this.layoutViewField_colDepartements.EditorPreferredWidth = 501;
            this.layoutViewField_colDepartements.Location = new System.Drawing.Point(0, 36);
            this.layoutViewField_colDepartements.Name = "layoutViewField_colDepartements";
            this.layoutViewField_colDepartements.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.layoutViewField_colDepartements.Size = new System.Drawing.Size(503, 18);
            this.layoutViewField_colDepartements.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutViewField_colDepartements.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_colDepartements.TextToControlDistance = 0;
            this.layoutViewField_colDepartements.TextVisible = false;
            // 
            // colImport
            // 
            this.colImport.ColumnEdit = this.repositoryItemButtonEditImport;
            this.colImport.FieldName = "Id";
            this.colImport.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.colImport.Name = "colImport";
            this.colImport.OptionsFilter.AllowAutoFilter = false;
            this.colImport.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemButtonEditImport
            // 
            this.repositoryItemButtonEditImport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.Appearance.Options.UseBackColor = true;
            this.repositoryItemButtonEditImport.Appearance.Options.UseBorderColor = true;
            this.repositoryItemButtonEditImport.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceDisabled.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceDisabled.BorderColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceDisabled.Options.UseBackColor = true;
            this.repositoryItemButtonEditImport.AppearanceDisabled.Options.UseBorderColor = true;
            this.repositoryItemButtonEditImport.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceFocused.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceFocused.BorderColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceFocused.ForeColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditImport.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemButtonEditImport.AppearanceFocused.Options.UseBorderColor = true;
            this.repositoryItemButtonEditImport.AppearanceFocused.Options.UseForeColor = true;
            this.repositoryItemButtonEditImport.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.BackColor2 = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.BorderColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject1.Options.UseBorderColor = true;
            toolTipTitleItem1.Text = "Importer l\'affaire";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.repositoryItemButtonEditImport.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditImport.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip1, true)});
            this.repositoryItemButtonEditImport.LookAndFeel.SkinName = "CustomWhitePrint";
            this.repositoryItemButtonEditImport.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemButtonEditImport.Name = "repositoryItemButtonEditImport";
            this.repositoryItemButtonEditImport.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditImport.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditImport_ButtonClick);
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 50;
            this.layoutViewField_layoutViewColumn1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(553, 0);
            this.layoutViewField_layoutViewColumn1.MaxSize = new System.Drawing.Size(50, 54);
            this.layoutViewField_layoutViewColumn1.MinSize = new System.Drawing.Size(50, 54);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.OptionsToolTip.ToolTip = "Importer";
            this.layoutViewField_layoutViewColumn1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(50, 54);
            this.layoutViewField_layoutViewColumn1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_layoutViewColumn1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutViewField_layoutViewColumn1.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1.TextVisible = false;
            // 
            // colDoNotImport
            // 
            this.colDoNotImport.ColumnEdit = this.repositoryItemButtonEditDoNotImport;
            this.colDoNotImport.FieldName = "Id";
            this.colDoNotImport.LayoutViewField = this.layoutViewField_layoutViewColumn1_1;
            this.colDoNotImport.Name = "colDoNotImport";
            this.colDoNotImport.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDoNotImport.OptionsColumn.AllowIncrementalSearch = false;
            this.colDoNotImport.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colDoNotImport.OptionsColumn.AllowMove = false;
            this.colDoNotImport.OptionsColumn.AllowShowHide = false;
            this.colDoNotImport.OptionsColumn.AllowSize = false;
            this.colDoNotImport.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDoNotImport.OptionsColumn.ShowCaption = false;
            this.colDoNotImport.OptionsColumn.ShowInCustomizationForm = false;
            this.colDoNotImport.OptionsColumn.TabStop = false;
            this.colDoNotImport.OptionsFilter.AllowAutoFilter = false;
            this.colDoNotImport.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemButtonEditDoNotImport
            // 
            this.repositoryItemButtonEditDoNotImport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.Appearance.Options.UseBackColor = true;
            this.repositoryItemButtonEditDoNotImport.Appearance.Options.UseBorderColor = true;
            this.repositoryItemButtonEditDoNotImport.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.AppearanceDisabled.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.AppearanceDisabled.BorderColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.AppearanceDisabled.Options.UseBackColor = true;
            this.repositoryItemButtonEditDoNotImport.AppearanceDisabled.Options.UseBorderColor = true;
            this.repositoryItemButtonEditDoNotImport.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.AppearanceFocused.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.AppearanceFocused.BorderColor = System.Drawing.Color.Transparent;
            this.repositoryItemButtonEditDoNotImport.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemButtonEditDoNotImport.AppearanceFocused.Options.UseBorderColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.BackColor2 = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.BorderColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject2.Options.UseBorderColor = true;
            toolTipTitleItem2.Text = "Ne pas importer l\'affaire";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.repositoryItemButtonEditDoNotImport.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditDoNotImport.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, superToolTip2, true)});
            this.repositoryItemButtonEditDoNotImport.LookAndFeel.SkinName = "CustomWhitePrint";
            this.repositoryItemButtonEditDoNotImport.LookAndFeel.UseDefaultLookAndFeel = false;
            this.repositoryItemButtonEditDoNotImport.Name = "repositoryItemButtonEditDoNotImport";
            this.repositoryItemButtonEditDoNotImport.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditDoNotImport.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditDoNotImport_ButtonClick);
            // 
            // layoutViewField_layoutViewColumn1_1
            // 
            this.layoutViewField_layoutViewColumn1_1.EditorPreferredWidth = 50;
            this.layoutViewField_layoutViewColumn1_1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutViewField_layoutViewColumn1_1.Location = new System.Drawing.Point(503, 0);
            this.layoutViewField_layoutViewColumn1_1.MaxSize = new System.Drawing.Size(50, 54);
            this.layoutViewField_layoutViewColumn1_1.MinSize = new System.Drawing.Size(50, 54);
            this.layoutViewField_layoutViewColumn1_1.Name = "layoutViewField_layoutViewColumn1_1";
            this.layoutViewField_layoutViewColumn1_1.OptionsToolTip.ToolTip = "Ne pas importer";
            this.layoutViewField_layoutViewColumn1_1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewField_layoutViewColumn1_1.Size = new System.Drawing.Size(50, 54);
            this.layoutViewField_layoutViewColumn1_1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutViewField_layoutViewColumn1_1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutViewField_layoutViewColumn1_1.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutViewField_layoutViewColumn1_1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutViewField_layoutViewColumn1_1.TextToControlDistance = 0;
            this.layoutViewField_layoutViewColumn1_1.TextVisible = false;
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.AppearanceGroup.BackColor = System.Drawing.Color.White;
            this.layoutViewCard1.AppearanceGroup.Options.UseBackColor = true;
            this.layoutViewCard1.CustomizationFormText = "TemplateCard";
            this.layoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colSubject,
            this.layoutViewField_colTitle,
            this.layoutViewField_colDepartements,
            this.layoutViewField_layoutViewColumn1_1,
            this.layoutViewField_layoutViewColumn1});
            this.layoutViewCard1.Name = "layoutViewCard1";
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutViewCard1.ShowInCustomizationForm = false;
            this.layoutViewCard1.Text = "TemplateCard";
            this.layoutViewCard1.TextLocation = DevExpress.Utils.Locations.Top;
            // 
            // grpHeader
            // 
            this.grpHeader.Appearance.Font = new System.Drawing.Font("Arial", 15F);
            this.grpHeader.Appearance.Options.UseFont = true;
            this.grpHeader.Controls.Add(this.gridDealToIntegrate);
            this.grpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpHeader.Location = new System.Drawing.Point(0, 0);
            this.grpHeader.Name = "grpHeader";
            this.grpHeader.Size = new System.Drawing.Size(807, 262);
            this.grpHeader.TabIndex = 1;
            this.grpHeader.Text = "groupControl1";
            // 
            // frmDealToProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 262);
            this.Controls.Add(this.grpHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(809, 300);
            this.Name = "frmDealToProcess";
            this.ShowInTaskbar = false;
            this.Text = "ZALVATRO Connect";
            ((System.ComponentModel.ISupportInitialize)(this.gridDealToIntegrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDealsSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewDeals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colSubject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colDepartements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditDoNotImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHeader)).EndInit();
            this.grpHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Componenent Designer genereted code
    }
}
