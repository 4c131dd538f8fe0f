namespace PelneNo.Components
{
    partial class TableViewMeasurementControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewMeasurementControl));
            this.repositoryItemTextEdit12 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridControlMeasurement = new DevExpress.XtraGrid.GridControl();
            this.viewMeasurement = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand63 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColIcon = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageComboIcons = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColMeasDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColPath = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColEquipment = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand64 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColMeasInspectionStatus = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageComboBoxStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.gridColMeasInspectNote = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemMemoExEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gridBand65 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColMeasInsp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageCombo3State = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColInspNote = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemMemoExEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gridBand66 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColMeasOperationStat = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColTestNote = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemMemoExEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gridBand67 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColMeasMeasure = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColMeasValues = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.popupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.measurementValuesControl1 = new MeasurementValuesControl();
            this.gridColMeasNote = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemMemoExEdit10 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.gridBand68 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridColMeasInstrument = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.checkedComboBoxEditMeasInstrument = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.gridColInspectors = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.comboBoxInspectors = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColInspLicNum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridColSupplier = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.comboBoxSuplier = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bindingSourceMeasurement = new System.Windows.Forms.BindingSource(this.components);
            this.btnMultiEdit = new DevExpress.XtraEditors.DropDownButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtMeas = new DevExpress.XtraBars.BarButtonItem();
            this.barButtDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtSelAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtSend = new DevExpress.XtraBars.BarButtonItem();
            this.barButtSaveRev = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.popupMenuMeasurement = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCombo3State)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditMeasInstrument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxInspectors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSuplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMeasurement)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemTextEdit12
            // 
            this.repositoryItemTextEdit12.AccessibleDescription = null;
            this.repositoryItemTextEdit12.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemTextEdit12, "repositoryItemTextEdit12");
            this.repositoryItemTextEdit12.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit12.Mask.AutoComplete")));
            this.repositoryItemTextEdit12.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit12.Mask.BeepOnError")));
            this.repositoryItemTextEdit12.Mask.EditMask = resources.GetString("repositoryItemTextEdit12.Mask.EditMask");
            this.repositoryItemTextEdit12.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit12.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit12.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit12.Mask.MaskType")));
            this.repositoryItemTextEdit12.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit12.Mask.PlaceHolder")));
            this.repositoryItemTextEdit12.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit12.Mask.SaveLiteral")));
            this.repositoryItemTextEdit12.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit12.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit12.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit12.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit12.Name = "repositoryItemTextEdit12";
            // 
            // gridControlMeasurement
            // 
            this.gridControlMeasurement.AccessibleDescription = null;
            this.gridControlMeasurement.AccessibleName = null;
            resources.ApplyResources(this.gridControlMeasurement, "gridControlMeasurement");
            this.gridControlMeasurement.BackgroundImage = null;
            this.gridControlMeasurement.EmbeddedNavigator.AccessibleDescription = null;
            this.gridControlMeasurement.EmbeddedNavigator.AccessibleName = null;
            this.gridControlMeasurement.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlMeasurement.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlMeasurement.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlMeasurement.EmbeddedNavigator.Anchor")));
            this.gridControlMeasurement.EmbeddedNavigator.BackgroundImage = null;
            this.gridControlMeasurement.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlMeasurement.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlMeasurement.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlMeasurement.EmbeddedNavigator.ImeMode")));
            this.gridControlMeasurement.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlMeasurement.EmbeddedNavigator.TextLocation")));
            this.gridControlMeasurement.EmbeddedNavigator.ToolTip = resources.GetString("gridControlMeasurement.EmbeddedNavigator.ToolTip");
            this.gridControlMeasurement.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlMeasurement.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlMeasurement.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlMeasurement.EmbeddedNavigator.ToolTipTitle");
            this.gridControlMeasurement.Font = null;
            this.gridControlMeasurement.MainView = this.viewMeasurement;
            this.gridControlMeasurement.Name = "gridControlMeasurement";
            this.gridControlMeasurement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit12,
            this.repositoryItemDateEdit1,
            this.comboBoxSuplier,
            this.comboBoxInspectors,
            this.checkedComboBoxEditMeasInstrument,
            this.repositoryItemMemoExEdit7,
            this.imageCombo3State,
            this.repositoryItemMemoExEdit8,
            this.repositoryItemMemoExEdit9,
            this.repositoryItemMemoExEdit10,
            this.imageComboBoxStatus,
            this.popupContainerEdit1,
            this.repositoryItemPictureEdit1,
            this.imageComboIcons});
            this.gridControlMeasurement.ShowOnlyPredefinedDetails = true;
            this.gridControlMeasurement.ToolTipController = this.toolTipController1;
            this.gridControlMeasurement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewMeasurement});
            this.gridControlMeasurement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControlMeasurement_MouseDown);
            // 
            // viewMeasurement
            // 
            this.viewMeasurement.ActiveFilterEnabled = false;
            this.viewMeasurement.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.viewMeasurement.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.viewMeasurement.Appearance.FilterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.viewMeasurement.Appearance.FilterPanel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.viewMeasurement.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Maroon;
            this.viewMeasurement.Appearance.FilterPanel.Options.UseBackColor = true;
            this.viewMeasurement.Appearance.FilterPanel.Options.UseBorderColor = true;
            this.viewMeasurement.Appearance.FilterPanel.Options.UseFont = true;
            this.viewMeasurement.Appearance.FilterPanel.Options.UseForeColor = true;
            this.viewMeasurement.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand63,
            this.gridBand64,
            this.gridBand65,
            this.gridBand66,
            this.gridBand67,
            this.gridBand68});
            resources.ApplyResources(this.viewMeasurement, "viewMeasurement");
            this.viewMeasurement.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gridColIcon,
            this.gridColPath,
            this.gridColEquipment,
            this.gridColMeasDate,
            this.gridColMeasValues,
            this.gridColSupplier,
            this.gridColInspLicNum,
            this.gridColInspectors,
            this.gridColMeasInstrument,
            this.gridColMeasInspectionStatus,
            this.gridColMeasInspectNote,
            this.gridColMeasOperationStat,
            this.gridColInspNote,
            this.gridColMeasMeasure,
            this.gridColTestNote,
            this.gridColMeasNote,
            this.gridColMeasInsp});
            this.viewMeasurement.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.viewMeasurement.GridControl = this.gridControlMeasurement;
            this.viewMeasurement.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.viewMeasurement.Name = "viewMeasurement";
            this.viewMeasurement.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.viewMeasurement.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.viewMeasurement.OptionsBehavior.AllowIncrementalSearch = true;
            this.viewMeasurement.OptionsBehavior.AutoPopulateColumns = false;
            this.viewMeasurement.OptionsBehavior.AutoSelectAllInEditor = false;
            this.viewMeasurement.OptionsBehavior.AutoUpdateTotalSummary = false;
            this.viewMeasurement.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.viewMeasurement.OptionsBehavior.FocusLeaveOnTab = true;
            this.viewMeasurement.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.viewMeasurement.OptionsCustomization.AllowBandMoving = false;
            this.viewMeasurement.OptionsCustomization.AllowColumnMoving = false;
            this.viewMeasurement.OptionsCustomization.AllowGroup = false;
            this.viewMeasurement.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewMeasurement.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.viewMeasurement.OptionsDetail.AllowZoomDetail = false;
            this.viewMeasurement.OptionsDetail.EnableMasterViewMode = false;
            this.viewMeasurement.OptionsDetail.ShowDetailTabs = false;
            this.viewMeasurement.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.viewMeasurement.OptionsFilter.UseNewCustomFilterDialog = true;
            this.viewMeasurement.OptionsLayout.Columns.AddNewColumns = false;
            this.viewMeasurement.OptionsLayout.Columns.RemoveOldColumns = false;
            this.viewMeasurement.OptionsLayout.Columns.StoreAllOptions = true;
            this.viewMeasurement.OptionsLayout.StoreAllOptions = true;
            this.viewMeasurement.OptionsLayout.StoreAppearance = true;
            this.viewMeasurement.OptionsMenu.EnableColumnMenu = false;
            this.viewMeasurement.OptionsMenu.EnableFooterMenu = false;
            this.viewMeasurement.OptionsMenu.EnableGroupPanelMenu = false;
            this.viewMeasurement.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.viewMeasurement.OptionsNavigation.AutoFocusNewRow = true;
            this.viewMeasurement.OptionsNavigation.AutoMoveRowFocus = false;
            this.viewMeasurement.OptionsNavigation.EnterMoveNextColumn = true;
            this.viewMeasurement.OptionsSelection.MultiSelect = true;
            this.viewMeasurement.OptionsView.ColumnAutoWidth = false;
            this.viewMeasurement.OptionsView.ShowAutoFilterRow = true;
            this.viewMeasurement.OptionsView.ShowDetailButtons = false;
            this.viewMeasurement.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.viewMeasurement.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.viewMeasurement.OptionsView.ShowGroupPanel = false;
            this.viewMeasurement.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.viewMeasurement.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColMeasDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.viewMeasurement.SynchronizeClones = false;
            this.viewMeasurement.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.viewMeasurement_CustomUnboundColumnData);
            this.viewMeasurement.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewMeasurement_FocusedRowChanged);
            this.viewMeasurement.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.viewMeasurement_SelectionChanged);
            this.viewMeasurement.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.viewMeasurement_CellValueChanged);
            this.viewMeasurement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.viewMeasurement_KeyDown);
            this.viewMeasurement.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.viewMeasurement_BeforeLeaveRow);
            this.viewMeasurement.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.viewMeasurement_RowCellStyle);
            this.viewMeasurement.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.viewMeasurement_ValidateRow);
            // 
            // gridBand63
            // 
            resources.ApplyResources(this.gridBand63, "gridBand63");
            this.gridBand63.Columns.Add(this.gridColIcon);
            this.gridBand63.Columns.Add(this.gridColMeasDate);
            this.gridBand63.Columns.Add(this.gridColPath);
            this.gridBand63.Columns.Add(this.gridColEquipment);
            // 
            // gridColIcon
            // 
            resources.ApplyResources(this.gridColIcon, "gridColIcon");
            this.gridColIcon.ColumnEdit = this.imageComboIcons;
            this.gridColIcon.FieldName = "gridColIcon";
            this.gridColIcon.Name = "gridColIcon";
            this.gridColIcon.OptionsColumn.AllowEdit = false;
            this.gridColIcon.OptionsColumn.AllowShowHide = false;
            this.gridColIcon.OptionsColumn.AllowSize = false;
            this.gridColIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColIcon.OptionsColumn.FixedWidth = true;
            this.gridColIcon.OptionsColumn.ReadOnly = true;
            this.gridColIcon.OptionsColumn.ShowCaption = false;
            this.gridColIcon.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColIcon.OptionsColumn.TabStop = false;
            this.gridColIcon.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals;
            this.gridColIcon.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.List;
            this.gridColIcon.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.True;
            this.gridColIcon.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.True;
            this.gridColIcon.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // imageComboIcons
            // 
            this.imageComboIcons.AccessibleDescription = null;
            this.imageComboIcons.AccessibleName = null;
            resources.ApplyResources(this.imageComboIcons, "imageComboIcons");
            this.imageComboIcons.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboIcons.Buttons"))))});
            this.imageComboIcons.Name = "imageComboIcons";
            // 
            // gridColMeasDate
            // 
            resources.ApplyResources(this.gridColMeasDate, "gridColMeasDate");
            this.gridColMeasDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.gridColMeasDate.FieldName = "Date";
            this.gridColMeasDate.MinWidth = 100;
            this.gridColMeasDate.Name = "gridColMeasDate";
            this.gridColMeasDate.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasDate.OptionsColumn.AllowShowHide = false;
            this.gridColMeasDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColMeasDate.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
            this.gridColMeasDate.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.True;
            this.gridColMeasDate.OptionsFilter.ImmediateUpdatePopupDateFilterOnDateChange = DevExpress.Utils.DefaultBoolean.True;
            this.gridColMeasDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AccessibleDescription = null;
            this.repositoryItemDateEdit1.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
            this.repositoryItemDateEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.Mask.EditMask");
            this.repositoryItemDateEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.Mask.MaskType")));
            this.repositoryItemDateEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.AccessibleDescription = null;
            this.repositoryItemDateEdit1.VistaTimeProperties.AccessibleName = null;
            this.repositoryItemDateEdit1.VistaTimeProperties.AutoHeight = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.AutoHeight")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.AutoComplete")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.BeepOnError")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.EditMask = resources.GetString("repositoryItemDateEdit1.VistaTimeProperties.Mask.EditMask");
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.IgnoreMaskBlank")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.MaskType")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.PlaceHolder")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.SaveLiteral")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.ShowPlaceHolders")));
            this.repositoryItemDateEdit1.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemDateEdit1.VistaTimeProperties.NullValuePrompt = resources.GetString("repositoryItemDateEdit1.VistaTimeProperties.NullValuePrompt");
            this.repositoryItemDateEdit1.VistaTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("repositoryItemDateEdit1.VistaTimeProperties.NullValuePromptShowForEmptyValue")));
            this.repositoryItemDateEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editorChanging);
            this.repositoryItemDateEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editorKeyDown);
            // 
            // gridColPath
            // 
            resources.ApplyResources(this.gridColPath, "gridColPath");
            this.gridColPath.FieldName = "gridColPath";
            this.gridColPath.MinWidth = 130;
            this.gridColPath.Name = "gridColPath";
            this.gridColPath.OptionsColumn.AllowEdit = false;
            this.gridColPath.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColPath.OptionsColumn.FixedWidth = true;
            this.gridColPath.OptionsColumn.ReadOnly = true;
            this.gridColPath.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridColEquipment
            // 
            resources.ApplyResources(this.gridColEquipment, "gridColEquipment");
            this.gridColEquipment.FieldName = "gridColEquipment";
            this.gridColEquipment.MinWidth = 100;
            this.gridColEquipment.Name = "gridColEquipment";
            this.gridColEquipment.OptionsColumn.AllowEdit = false;
            this.gridColEquipment.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.gridColEquipment.OptionsColumn.ReadOnly = true;
            this.gridColEquipment.OptionsFilter.AllowAutoFilter = false;
            this.gridColEquipment.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridBand64
            // 
            resources.ApplyResources(this.gridBand64, "gridBand64");
            this.gridBand64.Columns.Add(this.gridColMeasInspectionStatus);
            this.gridBand64.Columns.Add(this.gridColMeasInspectNote);
            // 
            // gridColMeasInspectionStatus
            // 
            this.gridColMeasInspectionStatus.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.gridColMeasInspectionStatus.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColMeasInspectionStatus, "gridColMeasInspectionStatus");
            this.gridColMeasInspectionStatus.ColumnEdit = this.imageComboBoxStatus;
            this.gridColMeasInspectionStatus.FieldName = "imageComboBoxStatus";
            this.gridColMeasInspectionStatus.MinWidth = 70;
            this.gridColMeasInspectionStatus.Name = "gridColMeasInspectionStatus";
            this.gridColMeasInspectionStatus.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasInspectionStatus.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // imageComboBoxStatus
            // 
            this.imageComboBoxStatus.AccessibleDescription = null;
            this.imageComboBoxStatus.AccessibleName = null;
            resources.ApplyResources(this.imageComboBoxStatus, "imageComboBoxStatus");
            this.imageComboBoxStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxStatus.Buttons"))))});
            this.imageComboBoxStatus.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxStatus.Items"), resources.GetObject("imageComboBoxStatus.Items1"), ((int)(resources.GetObject("imageComboBoxStatus.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxStatus.Items3"), resources.GetObject("imageComboBoxStatus.Items4"), ((int)(resources.GetObject("imageComboBoxStatus.Items5"))))});
            this.imageComboBoxStatus.Name = "imageComboBoxStatus";
            this.imageComboBoxStatus.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "onebit_36.png");
            this.imageCollection1.Images.SetKeyName(1, "onebit_33.png");
            this.imageCollection1.Images.SetKeyName(2, "001_06.png");
            this.imageCollection1.Images.SetKeyName(3, "001_30.png");
            this.imageCollection1.Images.SetKeyName(4, "onebit_34.png");
            // 
            // gridColMeasInspectNote
            // 
            resources.ApplyResources(this.gridColMeasInspectNote, "gridColMeasInspectNote");
            this.gridColMeasInspectNote.ColumnEdit = this.repositoryItemMemoExEdit7;
            this.gridColMeasInspectNote.FieldName = "Note";
            this.gridColMeasInspectNote.MinWidth = 70;
            this.gridColMeasInspectNote.Name = "gridColMeasInspectNote";
            this.gridColMeasInspectNote.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasInspectNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemMemoExEdit7
            // 
            this.repositoryItemMemoExEdit7.AccessibleDescription = null;
            this.repositoryItemMemoExEdit7.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemMemoExEdit7, "repositoryItemMemoExEdit7");
            this.repositoryItemMemoExEdit7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit7.Buttons"))))});
            this.repositoryItemMemoExEdit7.MaxLength = 4000;
            this.repositoryItemMemoExEdit7.Name = "repositoryItemMemoExEdit7";
            this.repositoryItemMemoExEdit7.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.repositoryItemMemoExEdit7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editorKeyDown);
            this.repositoryItemMemoExEdit7.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editorChanging);
            // 
            // gridBand65
            // 
            resources.ApplyResources(this.gridBand65, "gridBand65");
            this.gridBand65.Columns.Add(this.gridColMeasInsp);
            this.gridBand65.Columns.Add(this.gridColInspNote);
            // 
            // gridColMeasInsp
            // 
            resources.ApplyResources(this.gridColMeasInsp, "gridColMeasInsp");
            this.gridColMeasInsp.ColumnEdit = this.imageCombo3State;
            this.gridColMeasInsp.FieldName = "gridColMeasInsp";
            this.gridColMeasInsp.MinWidth = 70;
            this.gridColMeasInsp.Name = "gridColMeasInsp";
            this.gridColMeasInsp.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasInsp.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // imageCombo3State
            // 
            this.imageCombo3State.AccessibleDescription = null;
            this.imageCombo3State.AccessibleName = null;
            resources.ApplyResources(this.imageCombo3State, "imageCombo3State");
            this.imageCombo3State.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageCombo3State.Buttons"))))});
            this.imageCombo3State.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageCombo3State.Items"), resources.GetObject("imageCombo3State.Items1"), ((int)(resources.GetObject("imageCombo3State.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageCombo3State.Items3"), resources.GetObject("imageCombo3State.Items4"), ((int)(resources.GetObject("imageCombo3State.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageCombo3State.Items6"), resources.GetObject("imageCombo3State.Items7"), ((int)(resources.GetObject("imageCombo3State.Items8"))))});
            this.imageCombo3State.Name = "imageCombo3State";
            this.imageCombo3State.SmallImages = this.imageCollection1;
            // 
            // gridColInspNote
            // 
            resources.ApplyResources(this.gridColInspNote, "gridColInspNote");
            this.gridColInspNote.ColumnEdit = this.repositoryItemMemoExEdit8;
            this.gridColInspNote.FieldName = "InspectionNote";
            this.gridColInspNote.MinWidth = 70;
            this.gridColInspNote.Name = "gridColInspNote";
            this.gridColInspNote.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInspNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemMemoExEdit8
            // 
            this.repositoryItemMemoExEdit8.AccessibleDescription = null;
            this.repositoryItemMemoExEdit8.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemMemoExEdit8, "repositoryItemMemoExEdit8");
            this.repositoryItemMemoExEdit8.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit8.Buttons"))))});
            this.repositoryItemMemoExEdit8.MaxLength = 4000;
            this.repositoryItemMemoExEdit8.Name = "repositoryItemMemoExEdit8";
            this.repositoryItemMemoExEdit8.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.repositoryItemMemoExEdit8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editorKeyDown);
            this.repositoryItemMemoExEdit8.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editorChanging);
            // 
            // gridBand66
            // 
            resources.ApplyResources(this.gridBand66, "gridBand66");
            this.gridBand66.Columns.Add(this.gridColMeasOperationStat);
            this.gridBand66.Columns.Add(this.gridColTestNote);
            // 
            // gridColMeasOperationStat
            // 
            resources.ApplyResources(this.gridColMeasOperationStat, "gridColMeasOperationStat");
            this.gridColMeasOperationStat.ColumnEdit = this.imageCombo3State;
            this.gridColMeasOperationStat.FieldName = "gridColMeasOperationStat";
            this.gridColMeasOperationStat.MinWidth = 70;
            this.gridColMeasOperationStat.Name = "gridColMeasOperationStat";
            this.gridColMeasOperationStat.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasOperationStat.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // gridColTestNote
            // 
            resources.ApplyResources(this.gridColTestNote, "gridColTestNote");
            this.gridColTestNote.ColumnEdit = this.repositoryItemMemoExEdit9;
            this.gridColTestNote.FieldName = "TestOperationNote";
            this.gridColTestNote.MinWidth = 70;
            this.gridColTestNote.Name = "gridColTestNote";
            this.gridColTestNote.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColTestNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemMemoExEdit9
            // 
            this.repositoryItemMemoExEdit9.AccessibleDescription = null;
            this.repositoryItemMemoExEdit9.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemMemoExEdit9, "repositoryItemMemoExEdit9");
            this.repositoryItemMemoExEdit9.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit9.Buttons"))))});
            this.repositoryItemMemoExEdit9.MaxLength = 4000;
            this.repositoryItemMemoExEdit9.Name = "repositoryItemMemoExEdit9";
            this.repositoryItemMemoExEdit9.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.repositoryItemMemoExEdit9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editorKeyDown);
            this.repositoryItemMemoExEdit9.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editorChanging);
            // 
            // gridBand67
            // 
            resources.ApplyResources(this.gridBand67, "gridBand67");
            this.gridBand67.Columns.Add(this.gridColMeasMeasure);
            this.gridBand67.Columns.Add(this.gridColMeasValues);
            this.gridBand67.Columns.Add(this.gridColMeasNote);
            // 
            // gridColMeasMeasure
            // 
            resources.ApplyResources(this.gridColMeasMeasure, "gridColMeasMeasure");
            this.gridColMeasMeasure.ColumnEdit = this.imageCombo3State;
            this.gridColMeasMeasure.FieldName = "gridColMeasMeasure";
            this.gridColMeasMeasure.MinWidth = 70;
            this.gridColMeasMeasure.Name = "gridColMeasMeasure";
            this.gridColMeasMeasure.OptionsColumn.AllowEdit = false;
            this.gridColMeasMeasure.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasMeasure.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // gridColMeasValues
            // 
            resources.ApplyResources(this.gridColMeasValues, "gridColMeasValues");
            this.gridColMeasValues.ColumnEdit = this.popupContainerEdit1;
            this.gridColMeasValues.FieldName = "gridColMeasValues";
            this.gridColMeasValues.MinWidth = 150;
            this.gridColMeasValues.Name = "gridColMeasValues";
            this.gridColMeasValues.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasValues.OptionsColumn.FixedWidth = true;
            this.gridColMeasValues.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // popupContainerEdit1
            // 
            this.popupContainerEdit1.AccessibleDescription = null;
            this.popupContainerEdit1.AccessibleName = null;
            this.popupContainerEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.popupContainerEdit1, "popupContainerEdit1");
            this.popupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupContainerEdit1.Buttons"))))});
            this.popupContainerEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("popupContainerEdit1.Mask.AutoComplete")));
            this.popupContainerEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("popupContainerEdit1.Mask.BeepOnError")));
            this.popupContainerEdit1.Mask.EditMask = resources.GetString("popupContainerEdit1.Mask.EditMask");
            this.popupContainerEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("popupContainerEdit1.Mask.IgnoreMaskBlank")));
            this.popupContainerEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("popupContainerEdit1.Mask.MaskType")));
            this.popupContainerEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("popupContainerEdit1.Mask.PlaceHolder")));
            this.popupContainerEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("popupContainerEdit1.Mask.SaveLiteral")));
            this.popupContainerEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("popupContainerEdit1.Mask.ShowPlaceHolders")));
            this.popupContainerEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("popupContainerEdit1.Mask.UseMaskAsDisplayFormat")));
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit1.PopupSizeable = false;
            this.popupContainerEdit1.Enter += new System.EventHandler(this.popupContainerEdit1_Enter);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.AccessibleDescription = null;
            this.popupContainerControl1.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.popupContainerControl1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("popupContainerControl1.AllowHtmlText"))));
            resources.ApplyResources(this.popupContainerControl1, "popupContainerControl1");
            this.popupContainerControl1.Controls.Add(this.measurementValuesControl1);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.toolTipController1.SetTitle(this.popupContainerControl1, resources.GetString("popupContainerControl1.Title"));
            this.toolTipController1.SetToolTip(this.popupContainerControl1, resources.GetString("popupContainerControl1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.popupContainerControl1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("popupContainerControl1.ToolTipIconType"))));
            // 
            // measurementValuesControl1
            // 
            this.measurementValuesControl1.AccessibleDescription = null;
            this.measurementValuesControl1.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.measurementValuesControl1, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("measurementValuesControl1.AllowHtmlText"))));
            resources.ApplyResources(this.measurementValuesControl1, "measurementValuesControl1");
            this.measurementValuesControl1.BackgroundImage = null;
            this.measurementValuesControl1.DataList = null;
            this.measurementValuesControl1.IsLoading = false;
            this.measurementValuesControl1.Name = "measurementValuesControl1";
            this.toolTipController1.SetTitle(this.measurementValuesControl1, resources.GetString("measurementValuesControl1.Title"));
            this.toolTipController1.SetToolTip(this.measurementValuesControl1, resources.GetString("measurementValuesControl1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.measurementValuesControl1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("measurementValuesControl1.ToolTipIconType"))));
            // 
            // gridColMeasNote
            // 
            resources.ApplyResources(this.gridColMeasNote, "gridColMeasNote");
            this.gridColMeasNote.ColumnEdit = this.repositoryItemMemoExEdit10;
            this.gridColMeasNote.FieldName = "MeasurementNote";
            this.gridColMeasNote.MinWidth = 70;
            this.gridColMeasNote.Name = "gridColMeasNote";
            this.gridColMeasNote.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemMemoExEdit10
            // 
            this.repositoryItemMemoExEdit10.AccessibleDescription = null;
            this.repositoryItemMemoExEdit10.AccessibleName = null;
            resources.ApplyResources(this.repositoryItemMemoExEdit10, "repositoryItemMemoExEdit10");
            this.repositoryItemMemoExEdit10.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit10.Buttons"))))});
            this.repositoryItemMemoExEdit10.MaxLength = 4000;
            this.repositoryItemMemoExEdit10.Name = "repositoryItemMemoExEdit10";
            this.repositoryItemMemoExEdit10.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.repositoryItemMemoExEdit10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editorKeyDown);
            this.repositoryItemMemoExEdit10.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editorChanging);
            // 
            // gridBand68
            // 
            resources.ApplyResources(this.gridBand68, "gridBand68");
            this.gridBand68.Columns.Add(this.gridColMeasInstrument);
            this.gridBand68.Columns.Add(this.gridColInspectors);
            this.gridBand68.Columns.Add(this.gridColInspLicNum);
            this.gridBand68.Columns.Add(this.gridColSupplier);
            // 
            // gridColMeasInstrument
            // 
            resources.ApplyResources(this.gridColMeasInstrument, "gridColMeasInstrument");
            this.gridColMeasInstrument.ColumnEdit = this.checkedComboBoxEditMeasInstrument;
            this.gridColMeasInstrument.FieldName = "gridColMeasInstrument";
            this.gridColMeasInstrument.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColMeasInstrument.MinWidth = 150;
            this.gridColMeasInstrument.Name = "gridColMeasInstrument";
            this.gridColMeasInstrument.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColMeasInstrument.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // checkedComboBoxEditMeasInstrument
            // 
            this.checkedComboBoxEditMeasInstrument.AccessibleDescription = null;
            this.checkedComboBoxEditMeasInstrument.AccessibleName = null;
            resources.ApplyResources(this.checkedComboBoxEditMeasInstrument, "checkedComboBoxEditMeasInstrument");
            this.checkedComboBoxEditMeasInstrument.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEditMeasInstrument.Buttons"))))});
            this.checkedComboBoxEditMeasInstrument.CloseOnLostFocus = false;
            this.checkedComboBoxEditMeasInstrument.CloseOnOuterMouseClick = false;
            this.checkedComboBoxEditMeasInstrument.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.checkedComboBoxEditMeasInstrument.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.AutoComplete")));
            this.checkedComboBoxEditMeasInstrument.Mask.BeepOnError = ((bool)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.BeepOnError")));
            this.checkedComboBoxEditMeasInstrument.Mask.EditMask = resources.GetString("checkedComboBoxEditMeasInstrument.Mask.EditMask");
            this.checkedComboBoxEditMeasInstrument.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.IgnoreMaskBlank")));
            this.checkedComboBoxEditMeasInstrument.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.MaskType")));
            this.checkedComboBoxEditMeasInstrument.Mask.PlaceHolder = ((char)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.PlaceHolder")));
            this.checkedComboBoxEditMeasInstrument.Mask.SaveLiteral = ((bool)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.SaveLiteral")));
            this.checkedComboBoxEditMeasInstrument.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.ShowPlaceHolders")));
            this.checkedComboBoxEditMeasInstrument.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("checkedComboBoxEditMeasInstrument.Mask.UseMaskAsDisplayFormat")));
            this.checkedComboBoxEditMeasInstrument.Name = "checkedComboBoxEditMeasInstrument";
            this.checkedComboBoxEditMeasInstrument.ValidateOnEnterKey = true;
            // 
            // gridColInspectors
            // 
            resources.ApplyResources(this.gridColInspectors, "gridColInspectors");
            this.gridColInspectors.ColumnEdit = this.comboBoxInspectors;
            this.gridColInspectors.FieldName = "Inspector";
            this.gridColInspectors.MinWidth = 150;
            this.gridColInspectors.Name = "gridColInspectors";
            this.gridColInspectors.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColInspectors.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColInspectors.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // comboBoxInspectors
            // 
            this.comboBoxInspectors.AccessibleDescription = null;
            this.comboBoxInspectors.AccessibleName = null;
            resources.ApplyResources(this.comboBoxInspectors, "comboBoxInspectors");
            this.comboBoxInspectors.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxInspectors.Buttons"))))});
            this.comboBoxInspectors.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.comboBoxInspectors.ImmediatePopup = true;
            this.comboBoxInspectors.Name = "comboBoxInspectors";
            this.comboBoxInspectors.Sorted = true;
            this.comboBoxInspectors.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxInspectors.ValidateOnEnterKey = true;
            // 
            // gridColInspLicNum
            // 
            resources.ApplyResources(this.gridColInspLicNum, "gridColInspLicNum");
            this.gridColInspLicNum.FieldName = "LicNum";
            this.gridColInspLicNum.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColInspLicNum.MinWidth = 100;
            this.gridColInspLicNum.Name = "gridColInspLicNum";
            this.gridColInspLicNum.OptionsColumn.AllowEdit = false;
            this.gridColInspLicNum.OptionsColumn.AllowMove = false;
            this.gridColInspLicNum.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColInspLicNum.OptionsColumn.ReadOnly = true;
            this.gridColInspLicNum.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColInspLicNum.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridColSupplier
            // 
            resources.ApplyResources(this.gridColSupplier, "gridColSupplier");
            this.gridColSupplier.ColumnEdit = this.comboBoxSuplier;
            this.gridColSupplier.FieldName = "colSupplier";
            this.gridColSupplier.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColSupplier.MinWidth = 150;
            this.gridColSupplier.Name = "gridColSupplier";
            this.gridColSupplier.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColSupplier.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColSupplier.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColSupplier.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // comboBoxSuplier
            // 
            this.comboBoxSuplier.AccessibleDescription = null;
            this.comboBoxSuplier.AccessibleName = null;
            resources.ApplyResources(this.comboBoxSuplier, "comboBoxSuplier");
            this.comboBoxSuplier.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxSuplier.Buttons"))))});
            this.comboBoxSuplier.Name = "comboBoxSuplier";
            this.comboBoxSuplier.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxSuplier.ValidateOnEnterKey = true;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.AccessibleDescription = null;
            this.repositoryItemPictureEdit1.AccessibleName = null;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 30000;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.AccessibleDescription = null;
            this.barDockControlTop.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.barDockControlTop, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlTop.AllowHtmlText"))));
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Font = null;
            this.toolTipController1.SetTitle(this.barDockControlTop, resources.GetString("barDockControlTop.Title"));
            this.toolTipController1.SetToolTip(this.barDockControlTop, resources.GetString("barDockControlTop.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.barDockControlTop, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("barDockControlTop.ToolTipIconType"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.AccessibleDescription = null;
            this.barDockControlBottom.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.barDockControlBottom, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlBottom.AllowHtmlText"))));
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Font = null;
            this.toolTipController1.SetTitle(this.barDockControlBottom, resources.GetString("barDockControlBottom.Title"));
            this.toolTipController1.SetToolTip(this.barDockControlBottom, resources.GetString("barDockControlBottom.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.barDockControlBottom, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("barDockControlBottom.ToolTipIconType"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.AccessibleDescription = null;
            this.barDockControlLeft.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.barDockControlLeft, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlLeft.AllowHtmlText"))));
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Font = null;
            this.toolTipController1.SetTitle(this.barDockControlLeft, resources.GetString("barDockControlLeft.Title"));
            this.toolTipController1.SetToolTip(this.barDockControlLeft, resources.GetString("barDockControlLeft.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.barDockControlLeft, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("barDockControlLeft.ToolTipIconType"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.AccessibleDescription = null;
            this.barDockControlRight.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.barDockControlRight, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("barDockControlRight.AllowHtmlText"))));
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Font = null;
            this.toolTipController1.SetTitle(this.barDockControlRight, resources.GetString("barDockControlRight.Title"));
            this.toolTipController1.SetToolTip(this.barDockControlRight, resources.GetString("barDockControlRight.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.barDockControlRight, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("barDockControlRight.ToolTipIconType"))));
            // 
            // btnMultiEdit
            // 
            this.btnMultiEdit.AccessibleDescription = null;
            this.btnMultiEdit.AccessibleName = null;
            resources.ApplyResources(this.btnMultiEdit, "btnMultiEdit");
            this.btnMultiEdit.BackgroundImage = null;
            this.btnMultiEdit.Name = "btnMultiEdit";
            this.btnMultiEdit.ShowArrowButton = false;
            this.btnMultiEdit.Click += new System.EventHandler(this.btnMultiEdit_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtMeas,
            this.barButtDelete,
            this.barButtSelAll,
            this.barButtDeselect,
            this.barStaticItem1,
            this.barButtSend,
            this.barButtSaveRev,
            this.barSubItem1});
            this.barManager1.MaxItemId = 8;
            this.barManager1.UseAltKeyForMenu = false;
            this.barManager1.UseF10KeyForMenu = false;
            // 
            // barButtMeas
            // 
            this.barButtMeas.AccessibleDescription = null;
            this.barButtMeas.AccessibleName = null;
            resources.ApplyResources(this.barButtMeas, "barButtMeas");
            this.barButtMeas.Id = 0;
            this.barButtMeas.Name = "barButtMeas";
            this.barButtMeas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtDelete
            // 
            this.barButtDelete.AccessibleDescription = null;
            this.barButtDelete.AccessibleName = null;
            resources.ApplyResources(this.barButtDelete, "barButtDelete");
            this.barButtDelete.Id = 1;
            this.barButtDelete.Name = "barButtDelete";
            this.barButtDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtSelAll
            // 
            this.barButtSelAll.AccessibleDescription = null;
            this.barButtSelAll.AccessibleName = null;
            resources.ApplyResources(this.barButtSelAll, "barButtSelAll");
            this.barButtSelAll.Id = 2;
            this.barButtSelAll.Name = "barButtSelAll";
            this.barButtSelAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtDeselect
            // 
            this.barButtDeselect.AccessibleDescription = null;
            this.barButtDeselect.AccessibleName = null;
            resources.ApplyResources(this.barButtDeselect, "barButtDeselect");
            this.barButtDeselect.Id = 3;
            this.barButtDeselect.Name = "barButtDeselect";
            this.barButtDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.AccessibleDescription = null;
            this.barStaticItem1.AccessibleName = null;
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Enabled = false;
            this.barStaticItem1.Id = 4;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtSend
            // 
            this.barButtSend.AccessibleDescription = null;
            this.barButtSend.AccessibleName = null;
            resources.ApplyResources(this.barButtSend, "barButtSend");
            this.barButtSend.Enabled = false;
            this.barButtSend.Id = 5;
            this.barButtSend.Name = "barButtSend";
            this.barButtSend.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtSaveRev
            // 
            this.barButtSaveRev.AccessibleDescription = null;
            this.barButtSaveRev.AccessibleName = null;
            resources.ApplyResources(this.barButtSaveRev, "barButtSaveRev");
            this.barButtSaveRev.Enabled = false;
            this.barButtSaveRev.Id = 6;
            this.barButtSaveRev.Name = "barButtSaveRev";
            this.barButtSaveRev.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtSaveRev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.AccessibleDescription = null;
            this.barSubItem1.AccessibleName = null;
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 7;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtMeas)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // popupMenuMeasurement
            // 
            this.popupMenuMeasurement.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtSelAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtDeselect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtSend, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtSaveRev)});
            this.popupMenuMeasurement.Manager = this.barManager1;
            this.popupMenuMeasurement.Name = "popupMenuMeasurement";
            // 
            // TableViewMeasurementControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.btnMultiEdit);
            this.Controls.Add(this.gridControlMeasurement);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TableViewMeasurementControl";
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCombo3State)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditMeasInstrument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxInspectors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSuplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuMeasurement)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlMeasurement;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit12;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView viewMeasurement;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasInspectionStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboBoxStatus;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasInspectNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasInsp;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageCombo3State;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColInspNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasOperationStat;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColTestNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasMeasure;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit10;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasInstrument;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit checkedComboBoxEditMeasInstrument;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColInspectors;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxInspectors;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColSupplier;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboBoxSuplier;
        private System.Windows.Forms.BindingSource bindingSourceMeasurement;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColPath;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColEquipment;
        private DevExpress.XtraEditors.DropDownButton btnMultiEdit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColMeasValues;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit popupContainerEdit1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboIcons;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.PopupMenu popupMenuMeasurement;
        private DevExpress.XtraBars.BarButtonItem barButtMeas;
        private DevExpress.XtraBars.BarButtonItem barButtDelete;
        private DevExpress.XtraBars.BarButtonItem barButtSelAll;
        private DevExpress.XtraBars.BarButtonItem barButtDeselect;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtSend;
        private DevExpress.XtraBars.BarButtonItem barButtSaveRev;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private MeasurementValuesControl measurementValuesControl1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand63;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand64;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand65;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand66;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand67;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand68;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColInspLicNum;
    }
}
