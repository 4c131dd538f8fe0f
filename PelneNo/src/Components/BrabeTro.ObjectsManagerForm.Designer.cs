namespace PelneNo.Components
{
    partial class ObjectsManagerForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectsManagerForm));
            this.categories = new DevExpress.XtraTab.XtraTabControl();
            this.tabSuppliers = new DevExpress.XtraTab.XtraTabPage();
            this.suppliersEdit = new SuppliersEditControl();
            this.tabEngineers = new DevExpress.XtraTab.XtraTabPage();
            this.inspectorsEdit = new EngineeringInspectorsEditControl();
            this.tabInstruments = new DevExpress.XtraTab.XtraTabPage();
            this.instrumentsEdit = new MeasuringInstrumentsEditControl();
            this.tabReports = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.gridDefaultReports = new DevExpress.XtraGrid.GridControl();
            this.defaultReportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReport = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonEditReport = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lookUpEditReport = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.reportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabSequences = new DevExpress.XtraTab.XtraTabPage();
            this.gridSequences = new DevExpress.XtraGrid.GridControl();
            this.revizeSequenceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormatString = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncrement = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tabValues = new DevExpress.XtraTab.XtraTabPage();
            this.measuredValueTypesControl1 = new MeasuredValueTypesControl();
            this.tabProperties = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveProperties = new DevExpress.XtraEditors.SimpleButton();
            this.memoEditValues = new DevExpress.XtraEditors.MemoEdit();
            this.listBoxProperties = new DevExpress.XtraEditors.ListBoxControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.categories)).BeginInit();
            this.categories.SuspendLayout();
            this.tabSuppliers.SuspendLayout();
            this.tabEngineers.SuspendLayout();
            this.tabInstruments.SuspendLayout();
            this.tabReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDefaultReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportBindingSource)).BeginInit();
            this.tabSequences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSequences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revizeSequenceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.tabValues.SuspendLayout();
            this.tabProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // categories
            // 
            this.categories.AccessibleDescription = null;
            this.categories.AccessibleName = null;
            resources.ApplyResources(this.categories, "categories");
            this.categories.BackgroundImage = null;
            this.categories.Font = null;
            this.categories.Images = null;
            this.categories.MinimumSize = new System.Drawing.Size(460, 400);
            this.categories.Name = "categories";
            this.categories.SelectedTabPage = this.tabSuppliers;
            this.categories.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabSuppliers,
            this.tabEngineers,
            this.tabInstruments,
            this.tabReports,
            this.tabSequences,
            this.tabValues,
            this.tabProperties});
            // 
            // tabSuppliers
            // 
            this.tabSuppliers.AccessibleDescription = null;
            this.tabSuppliers.AccessibleName = null;
            resources.ApplyResources(this.tabSuppliers, "tabSuppliers");
            this.tabSuppliers.BackgroundImage = null;
            this.tabSuppliers.Controls.Add(this.suppliersEdit);
            this.tabSuppliers.Font = null;
            this.tabSuppliers.Name = "tabSuppliers";
            // 
            // suppliersEdit
            // 
            this.suppliersEdit.AccessibleDescription = null;
            this.suppliersEdit.AccessibleName = null;
            resources.ApplyResources(this.suppliersEdit, "suppliersEdit");
            this.suppliersEdit.BackgroundImage = null;
            this.suppliersEdit.DataSource = null;
            this.suppliersEdit.GlobalMode = false;
            this.suppliersEdit.MinimumSize = new System.Drawing.Size(0, 370);
            this.suppliersEdit.Name = "suppliersEdit";
            // 
            // tabEngineers
            // 
            this.tabEngineers.AccessibleDescription = null;
            this.tabEngineers.AccessibleName = null;
            resources.ApplyResources(this.tabEngineers, "tabEngineers");
            this.tabEngineers.BackgroundImage = null;
            this.tabEngineers.Controls.Add(this.inspectorsEdit);
            this.tabEngineers.Font = null;
            this.tabEngineers.Name = "tabEngineers";
            // 
            // inspectorsEdit
            // 
            this.inspectorsEdit.AccessibleDescription = null;
            this.inspectorsEdit.AccessibleName = null;
            resources.ApplyResources(this.inspectorsEdit, "inspectorsEdit");
            this.inspectorsEdit.BackgroundImage = null;
            this.inspectorsEdit.DataSource = null;
            this.inspectorsEdit.GlobalMode = false;
            this.inspectorsEdit.MinimumSize = new System.Drawing.Size(441, 0);
            this.inspectorsEdit.Name = "inspectorsEdit";
            // 
            // tabInstruments
            // 
            this.tabInstruments.AccessibleDescription = null;
            this.tabInstruments.AccessibleName = null;
            resources.ApplyResources(this.tabInstruments, "tabInstruments");
            this.tabInstruments.BackgroundImage = null;
            this.tabInstruments.Controls.Add(this.instrumentsEdit);
            this.tabInstruments.Font = null;
            this.tabInstruments.Name = "tabInstruments";
            // 
            // instrumentsEdit
            // 
            this.instrumentsEdit.AccessibleDescription = null;
            this.instrumentsEdit.AccessibleName = null;
            resources.ApplyResources(this.instrumentsEdit, "instrumentsEdit");
            this.instrumentsEdit.BackgroundImage = null;
            this.instrumentsEdit.DataSource = null;
            this.instrumentsEdit.GlobalMode = false;
            this.instrumentsEdit.Name = "instrumentsEdit";
            // 
            // tabReports
            // 
            this.tabReports.AccessibleDescription = null;
            this.tabReports.AccessibleName = null;
            resources.ApplyResources(this.tabReports, "tabReports");
            this.tabReports.BackgroundImage = null;
            this.tabReports.Controls.Add(this.labelControl10);
            this.tabReports.Controls.Add(this.gridDefaultReports);
            this.tabReports.Font = null;
            this.tabReports.Name = "tabReports";
            // 
            // labelControl10
            // 
            this.labelControl10.AccessibleDescription = null;
            this.labelControl10.AccessibleName = null;
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // gridDefaultReports
            // 
            this.gridDefaultReports.AccessibleDescription = null;
            this.gridDefaultReports.AccessibleName = null;
            resources.ApplyResources(this.gridDefaultReports, "gridDefaultReports");
            this.gridDefaultReports.BackgroundImage = null;
            this.gridDefaultReports.DataSource = this.defaultReportBindingSource;
            this.gridDefaultReports.EmbeddedNavigator.AccessibleDescription = null;
            this.gridDefaultReports.EmbeddedNavigator.AccessibleName = null;
            this.gridDefaultReports.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridDefaultReports.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridDefaultReports.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridDefaultReports.EmbeddedNavigator.Anchor")));
            this.gridDefaultReports.EmbeddedNavigator.BackgroundImage = null;
            this.gridDefaultReports.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridDefaultReports.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridDefaultReports.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridDefaultReports.EmbeddedNavigator.ImeMode")));
            this.gridDefaultReports.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridDefaultReports.EmbeddedNavigator.TextLocation")));
            this.gridDefaultReports.EmbeddedNavigator.ToolTip = resources.GetString("gridDefaultReports.EmbeddedNavigator.ToolTip");
            this.gridDefaultReports.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridDefaultReports.EmbeddedNavigator.ToolTipIconType")));
            this.gridDefaultReports.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridDefaultReports.EmbeddedNavigator.ToolTipTitle");
            this.gridDefaultReports.Font = null;
            this.gridDefaultReports.MainView = this.gridView1;
            this.gridDefaultReports.Name = "gridDefaultReports";
            this.gridDefaultReports.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lookUpEditReport,
            this.buttonEditReport});
            this.gridDefaultReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // defaultReportBindingSource
            // 
            this.defaultReportBindingSource.DataSource = typeof(PelneNo.Dao.DefaultReport);
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colText,
            this.colReport});
            this.gridView1.GridControl = this.gridDefaultReports;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowPreviewLines = false;
            // 
            // colId
            // 
            resources.ApplyResources(this.colId, "colId");
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            this.colId.OptionsColumn.ReadOnly = true;
            // 
            // colText
            // 
            resources.ApplyResources(this.colText, "colText");
            this.colText.FieldName = "Text";
            this.colText.MinWidth = 200;
            this.colText.Name = "colText";
            this.colText.OptionsColumn.AllowEdit = false;
            this.colText.OptionsColumn.AllowFocus = false;
            this.colText.OptionsColumn.AllowMove = false;
            this.colText.OptionsColumn.AllowShowHide = false;
            this.colText.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colText.OptionsColumn.ReadOnly = true;
            this.colText.OptionsFilter.AllowFilter = false;
            // 
            // colReport
            // 
            resources.ApplyResources(this.colReport, "colReport");
            this.colReport.ColumnEdit = this.buttonEditReport;
            this.colReport.FieldName = "Report";
            this.colReport.MinWidth = 200;
            this.colReport.Name = "colReport";
            this.colReport.OptionsColumn.AllowMove = false;
            this.colReport.OptionsColumn.AllowShowHide = false;
            this.colReport.OptionsColumn.ReadOnly = true;
            this.colReport.OptionsFilter.AllowFilter = false;
            this.colReport.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // buttonEditReport
            // 
            this.buttonEditReport.AccessibleDescription = null;
            this.buttonEditReport.AccessibleName = null;
            resources.ApplyResources(this.buttonEditReport, "buttonEditReport");
            this.buttonEditReport.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditReport.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEditReport.Mask.AutoComplete")));
            this.buttonEditReport.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditReport.Mask.BeepOnError")));
            this.buttonEditReport.Mask.EditMask = resources.GetString("buttonEditReport.Mask.EditMask");
            this.buttonEditReport.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEditReport.Mask.IgnoreMaskBlank")));
            this.buttonEditReport.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditReport.Mask.MaskType")));
            this.buttonEditReport.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEditReport.Mask.PlaceHolder")));
            this.buttonEditReport.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEditReport.Mask.SaveLiteral")));
            this.buttonEditReport.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditReport.Mask.ShowPlaceHolders")));
            this.buttonEditReport.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEditReport.Mask.UseMaskAsDisplayFormat")));
            this.buttonEditReport.Name = "buttonEditReport";
            this.buttonEditReport.ReadOnly = true;
            this.buttonEditReport.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEditReport.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditReport_ButtonClick);
            // 
            // lookUpEditReport
            // 
            this.lookUpEditReport.AccessibleDescription = null;
            this.lookUpEditReport.AccessibleName = null;
            resources.ApplyResources(this.lookUpEditReport, "lookUpEditReport");
            this.lookUpEditReport.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditReport.Buttons"))))});
            this.lookUpEditReport.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpEditReport.Columns"), resources.GetString("lookUpEditReport.Columns1"), ((int)(resources.GetObject("lookUpEditReport.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("lookUpEditReport.Columns3"))), resources.GetString("lookUpEditReport.Columns4"), ((bool)(resources.GetObject("lookUpEditReport.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("lookUpEditReport.Columns6"))))});
            this.lookUpEditReport.DataSource = this.reportBindingSource;
            this.lookUpEditReport.DisplayMember = "Name";
            this.lookUpEditReport.DropDownRows = 10;
            this.lookUpEditReport.Name = "lookUpEditReport";
            this.lookUpEditReport.ShowFooter = false;
            this.lookUpEditReport.ShowHeader = false;
            this.lookUpEditReport.ShowLines = false;
            this.lookUpEditReport.ShowPopupShadow = false;
            // 
            // reportBindingSource
            // 
            this.reportBindingSource.DataSource = typeof(PelneNo.Dao.Report);
            // 
            // tabSequences
            // 
            this.tabSequences.AccessibleDescription = null;
            this.tabSequences.AccessibleName = null;
            resources.ApplyResources(this.tabSequences, "tabSequences");
            this.tabSequences.BackgroundImage = null;
            this.tabSequences.Controls.Add(this.gridSequences);
            this.tabSequences.Font = null;
            this.tabSequences.Name = "tabSequences";
            // 
            // gridSequences
            // 
            this.gridSequences.AccessibleDescription = null;
            this.gridSequences.AccessibleName = null;
            resources.ApplyResources(this.gridSequences, "gridSequences");
            this.gridSequences.BackgroundImage = null;
            this.gridSequences.DataSource = this.revizeSequenceBindingSource;
            this.gridSequences.EmbeddedNavigator.AccessibleDescription = null;
            this.gridSequences.EmbeddedNavigator.AccessibleName = null;
            this.gridSequences.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridSequences.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridSequences.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridSequences.EmbeddedNavigator.Anchor")));
            this.gridSequences.EmbeddedNavigator.BackgroundImage = null;
            this.gridSequences.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridSequences.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridSequences.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridSequences.EmbeddedNavigator.ImeMode")));
            this.gridSequences.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridSequences.EmbeddedNavigator.TextLocation")));
            this.gridSequences.EmbeddedNavigator.ToolTip = resources.GetString("gridSequences.EmbeddedNavigator.ToolTip");
            this.gridSequences.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridSequences.EmbeddedNavigator.ToolTipIconType")));
            this.gridSequences.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridSequences.EmbeddedNavigator.ToolTipTitle");
            this.gridSequences.Font = null;
            this.gridSequences.MainView = this.gridView2;
            this.gridSequences.MenuManager = this.barManager1;
            this.gridSequences.Name = "gridSequences";
            this.gridSequences.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // revizeSequenceBindingSource
            // 
            this.revizeSequenceBindingSource.DataSource = typeof(PelneNo.Dao.RevizeSequence);
            // 
            // gridView2
            // 
            resources.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colCustomer,
            this.colFormatString,
            this.colStartNumber,
            this.colCurrentNumber,
            this.colIncrement});
            this.gridView2.GridControl = this.gridSequences;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsCustomization.AllowColumnMoving = false;
            this.gridView2.OptionsCustomization.AllowColumnResizing = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsView.ShowDetailButtons = false;
            this.gridView2.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gridView2_RowUpdated);
            // 
            // colType
            // 
            this.colType.AppearanceCell.Options.UseTextOptions = true;
            this.colType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colType, "colType");
            this.colType.FieldName = "Type";
            this.colType.MinWidth = 90;
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            // 
            // colCustomer
            // 
            resources.ApplyResources(this.colCustomer, "colCustomer");
            this.colCustomer.FieldName = "Customer";
            this.colCustomer.Name = "colCustomer";
            // 
            // colFormatString
            // 
            resources.ApplyResources(this.colFormatString, "colFormatString");
            this.colFormatString.FieldName = "FormatString";
            this.colFormatString.MinWidth = 130;
            this.colFormatString.Name = "colFormatString";
            // 
            // colStartNumber
            // 
            resources.ApplyResources(this.colStartNumber, "colStartNumber");
            this.colStartNumber.FieldName = "StartNumber";
            this.colStartNumber.Name = "colStartNumber";
            // 
            // colCurrentNumber
            // 
            resources.ApplyResources(this.colCurrentNumber, "colCurrentNumber");
            this.colCurrentNumber.FieldName = "CurrentNumber";
            this.colCurrentNumber.Name = "colCurrentNumber";
            // 
            // colIncrement
            // 
            resources.ApplyResources(this.colIncrement, "colIncrement");
            this.colIncrement.FieldName = "Increment";
            this.colIncrement.Name = "colIncrement";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.AccessibleDescription = null;
            this.barDockControlTop.AccessibleName = null;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Font = null;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.AccessibleDescription = null;
            this.barDockControlBottom.AccessibleName = null;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Font = null;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.AccessibleDescription = null;
            this.barDockControlLeft.AccessibleName = null;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Font = null;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.AccessibleDescription = null;
            this.barDockControlRight.AccessibleName = null;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Font = null;
            // 
            // tabValues
            // 
            this.tabValues.AccessibleDescription = null;
            this.tabValues.AccessibleName = null;
            resources.ApplyResources(this.tabValues, "tabValues");
            this.tabValues.BackgroundImage = null;
            this.tabValues.Controls.Add(this.measuredValueTypesControl1);
            this.tabValues.Font = null;
            this.tabValues.Name = "tabValues";
            // 
            // measuredValueTypesControl1
            // 
            this.measuredValueTypesControl1.AccessibleDescription = null;
            this.measuredValueTypesControl1.AccessibleName = null;
            resources.ApplyResources(this.measuredValueTypesControl1, "measuredValueTypesControl1");
            this.measuredValueTypesControl1.BackgroundImage = null;
            this.measuredValueTypesControl1.Name = "measuredValueTypesControl1";
            // 
            // tabProperties
            // 
            this.tabProperties.AccessibleDescription = null;
            this.tabProperties.AccessibleName = null;
            resources.ApplyResources(this.tabProperties, "tabProperties");
            this.tabProperties.BackgroundImage = null;
            this.tabProperties.Controls.Add(this.labelControl2);
            this.tabProperties.Controls.Add(this.labelControl1);
            this.tabProperties.Controls.Add(this.btnSaveProperties);
            this.tabProperties.Controls.Add(this.memoEditValues);
            this.tabProperties.Controls.Add(this.listBoxProperties);
            this.tabProperties.Font = null;
            this.tabProperties.Name = "tabProperties";
            // 
            // labelControl2
            // 
            this.labelControl2.AccessibleDescription = null;
            this.labelControl2.AccessibleName = null;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            this.labelControl1.AccessibleDescription = null;
            this.labelControl1.AccessibleName = null;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // btnSaveProperties
            // 
            this.btnSaveProperties.AccessibleDescription = null;
            this.btnSaveProperties.AccessibleName = null;
            resources.ApplyResources(this.btnSaveProperties, "btnSaveProperties");
            this.btnSaveProperties.BackgroundImage = null;
            this.btnSaveProperties.Name = "btnSaveProperties";
            this.btnSaveProperties.Click += new System.EventHandler(this.btnSaveProperties_Click);
            // 
            // memoEditValues
            // 
            resources.ApplyResources(this.memoEditValues, "memoEditValues");
            this.memoEditValues.BackgroundImage = null;
            this.memoEditValues.EditValue = null;
            this.memoEditValues.MenuManager = this.barManager1;
            this.memoEditValues.Name = "memoEditValues";
            this.memoEditValues.Properties.AccessibleDescription = null;
            this.memoEditValues.Properties.AccessibleName = null;
            this.memoEditValues.Properties.NullValuePrompt = resources.GetString("memoEditValues.Properties.NullValuePrompt");
            this.memoEditValues.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditValues.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // listBoxProperties
            // 
            this.listBoxProperties.AccessibleDescription = null;
            this.listBoxProperties.AccessibleName = null;
            resources.ApplyResources(this.listBoxProperties, "listBoxProperties");
            this.listBoxProperties.BackgroundImage = null;
            this.listBoxProperties.Name = "listBoxProperties";
            this.listBoxProperties.SelectedIndexChanged += new System.EventHandler(this.listBoxProperties_SelectedIndexChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.AccessibleDescription = null;
            this.labelControl11.AccessibleName = null;
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ObjectsManagerForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.categories);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ObjectsManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.categories)).EndInit();
            this.categories.ResumeLayout(false);
            this.tabSuppliers.ResumeLayout(false);
            this.tabEngineers.ResumeLayout(false);
            this.tabInstruments.ResumeLayout(false);
            this.tabReports.ResumeLayout(false);
            this.tabReports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDefaultReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportBindingSource)).EndInit();
            this.tabSequences.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSequences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revizeSequenceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.tabValues.ResumeLayout(false);
            this.tabProperties.ResumeLayout(false);
            this.tabProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxProperties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraTab.XtraTabControl categories;
        private DevExpress.XtraTab.XtraTabPage tabSuppliers;
        private DevExpress.XtraTab.XtraTabPage tabEngineers;
        private DevExpress.XtraTab.XtraTabPage tabInstruments;
        private SuppliersEditControl suppliersEdit;
        private EngineeringInspectorsEditControl inspectorsEdit;
        private MeasuringInstrumentsEditControl instrumentsEdit;
        private DevExpress.XtraTab.XtraTabPage tabReports;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraGrid.GridControl gridDefaultReports;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.BindingSource defaultReportBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colText;
        private DevExpress.XtraGrid.Columns.GridColumn colReport;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEditReport;
        private System.Windows.Forms.BindingSource reportBindingSource;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEditReport;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraTab.XtraTabPage tabSequences;
        private DevExpress.XtraGrid.GridControl gridSequences;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.BindingSource revizeSequenceBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomer;
        private DevExpress.XtraGrid.Columns.GridColumn colFormatString;
        private DevExpress.XtraGrid.Columns.GridColumn colStartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colIncrement;
        private DevExpress.XtraTab.XtraTabPage tabValues;
        private MeasuredValueTypesControl measuredValueTypesControl1;
        private DevExpress.XtraTab.XtraTabPage tabProperties;
        private DevExpress.XtraEditors.ListBoxControl listBoxProperties;
        private DevExpress.XtraEditors.MemoEdit memoEditValues;
        private DevExpress.XtraEditors.SimpleButton btnSaveProperties;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
