using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
namespace PelneNo.Components
{
	public partial class TableViewCustomerControl : XtraUserControl
	{
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
	private IContainer components;
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
		#region "Windows Form Designer generated code "
	
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0"), global::System.Diagnostics.DebuggerNonUserCode()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewCustomerControl));
			DevExpress.XtraGrid.StyleFormatCondition StyleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			this.bandedGridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gridColumn27 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridColumn28 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridControlCustomers = new DevExpress.XtraGrid.GridControl();
			this.gridCustomerView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBandCustomer = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.columnIcon = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.imageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.columnId = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.textEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.columnFirm = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnSecondName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnICO = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnDIC = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnSortKey = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnNote = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.memoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.gridBandAddress = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.columnStreet = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnTown = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnPostCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBandContact = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.columnPhone = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnFax = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.columnEmail = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colUserName1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserName9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUserValue9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.pictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.bandedGridView2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridView5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand10 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandedGridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridView7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand22 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandedGridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridColumn11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridView20 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.gridBand62 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.bandedGridColumn97 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandedGridColumn98 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.bindingSourceCustomer = new System.Windows.Forms.BindingSource(this.components);
			this.btnMultiEdit = new DevExpress.XtraEditors.DropDownButton();
			this.popupMenuCustomer = new DevExpress.XtraBars.PopupMenu(this.components);
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barButCust = new DevExpress.XtraBars.BarButtonItem();
			this.barButtDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barButtSelAll = new DevExpress.XtraBars.BarButtonItem();
			this.barButtDeselect = new DevExpress.XtraBars.BarButtonItem();
			this.barButtSend = new DevExpress.XtraBars.BarButtonItem();
			this.barButtSaveRev = new DevExpress.XtraBars.BarButtonItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridControlCustomers).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridCustomerView).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.imageComboBox1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.textEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.memoExEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pictureEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView5).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView7).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView20).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.bindingSourceCustomer).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.popupMenuCustomer).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
			this.SuspendLayout();
			//
			//bandedGridView1
			//
			this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {this.gridBand1});
			this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {this.gridColumn27, this.gridColumn28});
			this.bandedGridView1.GridControl = this.gridControlCustomers;
			this.bandedGridView1.Name = "bandedGridView1";
			this.bandedGridView1.OptionsView.ShowGroupPanel = false;
			//
			//gridBand1
			//
			resources.ApplyResources(this.gridBand1, "gridBand1");
			this.gridBand1.Columns.Add(this.gridColumn27);
			this.gridBand1.Columns.Add(this.gridColumn28);
			//
			//gridColumn27
			//
			resources.ApplyResources(this.gridColumn27, "gridColumn27");
			this.gridColumn27.FieldName = "Name";
			this.gridColumn27.Name = "gridColumn27";
			this.gridColumn27.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//gridColumn28
			//
			resources.ApplyResources(this.gridColumn28, "gridColumn28");
			this.gridColumn28.FieldName = "Value";
			this.gridColumn28.Name = "gridColumn28";
			this.gridColumn28.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//gridControlCustomers
			//
			resources.ApplyResources(this.gridControlCustomers, "gridControlCustomers");
			this.gridControlCustomers.EmbeddedNavigator.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.gridControlCustomers.MainView = this.gridCustomerView;
			this.gridControlCustomers.Name = "gridControlCustomers";
			this.gridControlCustomers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {this.memoExEdit1, this.textEdit1, this.pictureEdit1, this.imageComboBox1});
			this.gridControlCustomers.ShowOnlyPredefinedDetails = true;
			this.gridControlCustomers.ToolTipController = this.toolTipController1;
			this.gridControlCustomers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {this.gridCustomerView, this.bandedGridView2, this.bandedGridView5, this.bandedGridView7, this.bandedGridView20, this.bandedGridView1});
			this.gridControlCustomers.Load += new System.EventHandler(this.gridControlCustomers_Load);
			this.gridControlCustomers.Validating += new System.ComponentModel.CancelEventHandler(this.gridControlCustomers_Validating);
			this.gridControlCustomers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControlCustomers_MouseDown);
			//
			//gridCustomerView
			//
			this.gridCustomerView.Appearance.FilterPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.gridCustomerView.Appearance.FilterPanel.BackColor2 = System.Drawing.SystemColors.ButtonFace;
			this.gridCustomerView.Appearance.FilterPanel.BorderColor = System.Drawing.SystemColors.ButtonFace;
			this.gridCustomerView.Appearance.FilterPanel.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold);
			this.gridCustomerView.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Maroon;
			this.gridCustomerView.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridCustomerView.Appearance.FilterPanel.Options.UseBorderColor = true;
			this.gridCustomerView.Appearance.FilterPanel.Options.UseFont = true;
			this.gridCustomerView.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridCustomerView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
				this.gridBandCustomer,
				this.gridBandAddress,
				this.gridBandContact,
				this.gridBand3
			});
			this.gridCustomerView.ColumnPanelRowHeight = 1;
			this.gridCustomerView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
				this.columnIcon,
				this.columnId,
				this.columnFirm,
				this.columnName,
				this.columnSecondName,
				this.columnICO,
				this.columnDIC,
				this.columnStreet,
				this.columnTown,
				this.columnPostCode,
				this.columnPhone,
				this.columnFax,
				this.columnSortKey,
				this.columnEmail,
				this.columnNote,
				this.colUserName1,
				this.colUserValue1,
				this.colUserName2,
				this.colUserValue2,
				this.colUserName3,
				this.colUserValue3,
				this.colUserName4,
				this.colUserValue4,
				this.colUserName5,
				this.colUserValue5,
				this.colUserName6,
				this.colUserValue6,
				this.colUserName7,
				this.colUserValue7,
				this.colUserName8,
				this.colUserValue8,
				this.colUserName9,
				this.colUserValue9
			});
			this.gridCustomerView.FixedLineWidth = 1;
			this.gridCustomerView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridCustomerView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {StyleFormatCondition1});
			this.gridCustomerView.GridControl = this.gridControlCustomers;
			this.gridCustomerView.Name = "gridCustomerView";
			this.gridCustomerView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridCustomerView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridCustomerView.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridCustomerView.OptionsBehavior.AutoPopulateColumns = false;
			this.gridCustomerView.OptionsBehavior.AutoSelectAllInEditor = false;
			this.gridCustomerView.OptionsBehavior.AutoUpdateTotalSummary = false;
			this.gridCustomerView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridCustomerView.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridCustomerView.OptionsCustomization.AllowBandMoving = false;
			this.gridCustomerView.OptionsCustomization.AllowColumnMoving = false;
			this.gridCustomerView.OptionsCustomization.AllowGroup = false;
			this.gridCustomerView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridCustomerView.OptionsCustomization.ShowBandsInCustomizationForm = false;
			this.gridCustomerView.OptionsDetail.AllowZoomDetail = false;
			this.gridCustomerView.OptionsDetail.EnableMasterViewMode = false;
			this.gridCustomerView.OptionsDetail.ShowDetailTabs = false;
			this.gridCustomerView.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
			this.gridCustomerView.OptionsFilter.UseNewCustomFilterDialog = true;
			this.gridCustomerView.OptionsLayout.Columns.AddNewColumns = false;
			this.gridCustomerView.OptionsLayout.Columns.RemoveOldColumns = false;
			this.gridCustomerView.OptionsLayout.Columns.StoreAllOptions = true;
			this.gridCustomerView.OptionsLayout.StoreAllOptions = true;
			this.gridCustomerView.OptionsLayout.StoreAppearance = true;
			this.gridCustomerView.OptionsMenu.EnableColumnMenu = false;
			this.gridCustomerView.OptionsMenu.EnableFooterMenu = false;
			this.gridCustomerView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridCustomerView.OptionsNavigation.AutoFocusNewRow = true;
			this.gridCustomerView.OptionsNavigation.AutoMoveRowFocus = false;
			this.gridCustomerView.OptionsNavigation.EnterMoveNextColumn = true;
			this.gridCustomerView.OptionsSelection.MultiSelect = true;
			this.gridCustomerView.OptionsView.ColumnAutoWidth = false;
			this.gridCustomerView.OptionsView.ShowAutoFilterRow = true;
			this.gridCustomerView.OptionsView.ShowDetailButtons = false;
			this.gridCustomerView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
			this.gridCustomerView.OptionsView.ShowGroupPanel = false;
			this.gridCustomerView.RowHeight = 2;
			this.gridCustomerView.SynchronizeClones = false;
			this.gridCustomerView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridCustomerView_CustomUnboundColumnData);
			this.gridCustomerView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridCustomerView_FocusedRowChanged);
			this.gridCustomerView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridCustomerView_SelectionChanged);
			this.gridCustomerView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridCustomerView_CellValueChanged);
			this.gridCustomerView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridCustomerView_KeyDown);
			this.gridCustomerView.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.gridCustomerView_BeforeLeaveRow);
			this.gridCustomerView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.gridCustomerView_InvalidRowException);
			this.gridCustomerView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridCustomerView_ValidateRow);
			//
			//gridBandCustomer
			//
			resources.ApplyResources(this.gridBandCustomer, "gridBandCustomer");
			this.gridBandCustomer.Columns.Add(this.columnIcon);
			this.gridBandCustomer.Columns.Add(this.columnId);
			this.gridBandCustomer.Columns.Add(this.columnFirm);
			this.gridBandCustomer.Columns.Add(this.columnName);
			this.gridBandCustomer.Columns.Add(this.columnSecondName);
			this.gridBandCustomer.Columns.Add(this.columnICO);
			this.gridBandCustomer.Columns.Add(this.columnDIC);
			this.gridBandCustomer.Columns.Add(this.columnSortKey);
			this.gridBandCustomer.Columns.Add(this.columnNote);
			this.gridBandCustomer.OptionsBand.AllowMove = false;
			this.gridBandCustomer.OptionsBand.AllowPress = false;
			this.gridBandCustomer.OptionsBand.ShowInCustomizationForm = false;
			//
			//columnIcon
			//
			resources.ApplyResources(this.columnIcon, "columnIcon");
			this.columnIcon.ColumnEdit = this.imageComboBox1;
			this.columnIcon.FieldName = "columnIcon";
			this.columnIcon.Name = "columnIcon";
			this.columnIcon.OptionsColumn.AllowEdit = false;
			this.columnIcon.OptionsColumn.AllowFocus = false;
			this.columnIcon.OptionsColumn.AllowSize = false;
			this.columnIcon.OptionsColumn.FixedWidth = true;
			this.columnIcon.OptionsColumn.ReadOnly = true;
			this.columnIcon.OptionsColumn.ShowCaption = false;
			this.columnIcon.OptionsColumn.ShowInCustomizationForm = false;
			this.columnIcon.OptionsColumn.TabStop = false;
			this.columnIcon.OptionsFilter.AllowFilter = false;
			this.columnIcon.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			//
			//imageComboBox1
			//
			resources.ApplyResources(this.imageComboBox1, "imageComboBox1");
			this.imageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("imageComboBox1.Buttons")))});
			this.imageComboBox1.Name = "imageComboBox1";
			//
			//columnId
			//
			resources.ApplyResources(this.columnId, "columnId");
			this.columnId.ColumnEdit = this.textEdit1;
			this.columnId.FieldName = "Id";
			this.columnId.MinWidth = 90;
			this.columnId.Name = "columnId";
			this.columnId.OptionsColumn.AllowShowHide = false;
			this.columnId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			//
			//textEdit1
			//
			resources.ApplyResources(this.textEdit1, "textEdit1");
			this.textEdit1.MaxLength = 100;
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.ValidateOnEnterKey = true;
			this.textEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(textEdit1_EditValueChanging);
			this.textEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(editorsKeyDown);
			//
			//columnFirm
			//
			resources.ApplyResources(this.columnFirm, "columnFirm");
			this.columnFirm.ColumnEdit = this.textEdit1;
			this.columnFirm.FieldName = "Firm";
			this.columnFirm.MinWidth = 70;
			this.columnFirm.Name = "columnFirm";
			//
			//columnName
			//
			resources.ApplyResources(this.columnName, "columnName");
			this.columnName.ColumnEdit = this.textEdit1;
			this.columnName.FieldName = "FirstName";
			this.columnName.MinWidth = 70;
			this.columnName.Name = "columnName";
			//
			//columnSecondName
			//
			resources.ApplyResources(this.columnSecondName, "columnSecondName");
			this.columnSecondName.ColumnEdit = this.textEdit1;
			this.columnSecondName.FieldName = "SecondName";
			this.columnSecondName.MinWidth = 70;
			this.columnSecondName.Name = "columnSecondName";
			this.columnSecondName.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//columnICO
			//
			resources.ApplyResources(this.columnICO, "columnICO");
			this.columnICO.ColumnEdit = this.textEdit1;
			this.columnICO.FieldName = "ICO";
			this.columnICO.MinWidth = 70;
			this.columnICO.Name = "columnICO";
			//
			//columnDIC
			//
			resources.ApplyResources(this.columnDIC, "columnDIC");
			this.columnDIC.ColumnEdit = this.textEdit1;
			this.columnDIC.FieldName = "DIC";
			this.columnDIC.MinWidth = 70;
			this.columnDIC.Name = "columnDIC";
			//
			//columnSortKey
			//
			resources.ApplyResources(this.columnSortKey, "columnSortKey");
			this.columnSortKey.ColumnEdit = this.textEdit1;
			this.columnSortKey.FieldName = "SortingKey";
			this.columnSortKey.MinWidth = 70;
			this.columnSortKey.Name = "columnSortKey";
			//
			//columnNote
			//
			resources.ApplyResources(this.columnNote, "columnNote");
			this.columnNote.ColumnEdit = this.memoExEdit1;
			this.columnNote.FieldName = "Note";
			this.columnNote.MinWidth = 50;
			this.columnNote.Name = "columnNote";
			this.columnNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			//
			//memoExEdit1
			//
			resources.ApplyResources(this.memoExEdit1, "memoExEdit1");
			this.memoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("memoExEdit1.Buttons")))});
			this.memoExEdit1.MaxLength = 4000;
			this.memoExEdit1.Name = "memoExEdit1";
			this.memoExEdit1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.memoExEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(editorsKeyDown);
			this.memoExEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(textEdit1_EditValueChanging);
			//
			//gridBandAddress
			//
			resources.ApplyResources(this.gridBandAddress, "gridBandAddress");
			this.gridBandAddress.Columns.Add(this.columnStreet);
			this.gridBandAddress.Columns.Add(this.columnTown);
			this.gridBandAddress.Columns.Add(this.columnPostCode);
			//
			//columnStreet
			//
			resources.ApplyResources(this.columnStreet, "columnStreet");
			this.columnStreet.ColumnEdit = this.textEdit1;
			this.columnStreet.FieldName = "Address Street";
			this.columnStreet.MinWidth = 70;
			this.columnStreet.Name = "columnStreet";
			this.columnStreet.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//columnTown
			//
			resources.ApplyResources(this.columnTown, "columnTown");
			this.columnTown.ColumnEdit = this.textEdit1;
			this.columnTown.FieldName = "Address City";
			this.columnTown.MinWidth = 70;
			this.columnTown.Name = "columnTown";
			this.columnTown.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//columnPostCode
			//
			resources.ApplyResources(this.columnPostCode, "columnPostCode");
			this.columnPostCode.ColumnEdit = this.textEdit1;
			this.columnPostCode.FieldName = "Address Postcode";
			this.columnPostCode.MinWidth = 50;
			this.columnPostCode.Name = "columnPostCode";
			this.columnPostCode.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//gridBandContact
			//
			resources.ApplyResources(this.gridBandContact, "gridBandContact");
			this.gridBandContact.Columns.Add(this.columnPhone);
			this.gridBandContact.Columns.Add(this.columnFax);
			this.gridBandContact.Columns.Add(this.columnEmail);
			//
			//columnPhone
			//
			resources.ApplyResources(this.columnPhone, "columnPhone");
			this.columnPhone.ColumnEdit = this.textEdit1;
			this.columnPhone.FieldName = "Contact Telephone";
			this.columnPhone.MinWidth = 70;
			this.columnPhone.Name = "columnPhone";
			this.columnPhone.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//columnFax
			//
			resources.ApplyResources(this.columnFax, "columnFax");
			this.columnFax.ColumnEdit = this.textEdit1;
			this.columnFax.FieldName = "Contact Fax";
			this.columnFax.MinWidth = 70;
			this.columnFax.Name = "columnFax";
			this.columnFax.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//columnEmail
			//
			resources.ApplyResources(this.columnEmail, "columnEmail");
			this.columnEmail.ColumnEdit = this.textEdit1;
			this.columnEmail.FieldName = "Contact Email";
			this.columnEmail.MinWidth = 70;
			this.columnEmail.Name = "columnEmail";
			this.columnEmail.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//gridBand3
			//
			resources.ApplyResources(this.gridBand3, "gridBand3");
			this.gridBand3.Columns.Add(this.colUserName1);
			this.gridBand3.Columns.Add(this.colUserValue1);
			this.gridBand3.Columns.Add(this.colUserName2);
			this.gridBand3.Columns.Add(this.colUserValue2);
			this.gridBand3.Columns.Add(this.colUserName3);
			this.gridBand3.Columns.Add(this.colUserValue3);
			this.gridBand3.Columns.Add(this.colUserName4);
			this.gridBand3.Columns.Add(this.colUserValue4);
			this.gridBand3.Columns.Add(this.colUserName5);
			this.gridBand3.Columns.Add(this.colUserValue5);
			this.gridBand3.Columns.Add(this.colUserName6);
			this.gridBand3.Columns.Add(this.colUserValue6);
			this.gridBand3.Columns.Add(this.colUserName7);
			this.gridBand3.Columns.Add(this.colUserValue7);
			this.gridBand3.Columns.Add(this.colUserName8);
			this.gridBand3.Columns.Add(this.colUserValue8);
			this.gridBand3.Columns.Add(this.colUserName9);
			this.gridBand3.Columns.Add(this.colUserValue9);
			this.gridBand3.OptionsBand.AllowPress = false;
			//
			//colUserName1
			//
			resources.ApplyResources(this.colUserName1, "colUserName1");
			this.colUserName1.ColumnEdit = this.textEdit1;
			this.colUserName1.FieldName = "colUserName1";
			this.colUserName1.MinWidth = 70;
			this.colUserName1.Name = "colUserName1";
			this.colUserName1.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue1
			//
			resources.ApplyResources(this.colUserValue1, "colUserValue1");
			this.colUserValue1.ColumnEdit = this.textEdit1;
			this.colUserValue1.FieldName = "colUserValue1";
			this.colUserValue1.MinWidth = 70;
			this.colUserValue1.Name = "colUserValue1";
			this.colUserValue1.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName2
			//
			resources.ApplyResources(this.colUserName2, "colUserName2");
			this.colUserName2.ColumnEdit = this.textEdit1;
			this.colUserName2.FieldName = "colUserName2";
			this.colUserName2.MinWidth = 70;
			this.colUserName2.Name = "colUserName2";
			this.colUserName2.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue2
			//
			resources.ApplyResources(this.colUserValue2, "colUserValue2");
			this.colUserValue2.ColumnEdit = this.textEdit1;
			this.colUserValue2.FieldName = "colUserValue2";
			this.colUserValue2.MinWidth = 70;
			this.colUserValue2.Name = "colUserValue2";
			this.colUserValue2.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName3
			//
			resources.ApplyResources(this.colUserName3, "colUserName3");
			this.colUserName3.ColumnEdit = this.textEdit1;
			this.colUserName3.FieldName = "colUserName3";
			this.colUserName3.MinWidth = 70;
			this.colUserName3.Name = "colUserName3";
			this.colUserName3.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue3
			//
			resources.ApplyResources(this.colUserValue3, "colUserValue3");
			this.colUserValue3.ColumnEdit = this.textEdit1;
			this.colUserValue3.FieldName = "colUserValue3";
			this.colUserValue3.MinWidth = 70;
			this.colUserValue3.Name = "colUserValue3";
			this.colUserValue3.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName4
			//
			resources.ApplyResources(this.colUserName4, "colUserName4");
			this.colUserName4.ColumnEdit = this.textEdit1;
			this.colUserName4.FieldName = "colUserName4";
			this.colUserName4.MinWidth = 70;
			this.colUserName4.Name = "colUserName4";
			this.colUserName4.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue4
			//
			resources.ApplyResources(this.colUserValue4, "colUserValue4");
			this.colUserValue4.ColumnEdit = this.textEdit1;
			this.colUserValue4.FieldName = "colUserValue4";
			this.colUserValue4.MinWidth = 70;
			this.colUserValue4.Name = "colUserValue4";
			this.colUserValue4.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName5
			//
			resources.ApplyResources(this.colUserName5, "colUserName5");
			this.colUserName5.ColumnEdit = this.textEdit1;
			this.colUserName5.FieldName = "colUserName5";
			this.colUserName5.MinWidth = 70;
			this.colUserName5.Name = "colUserName5";
			this.colUserName5.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue5
			//
			resources.ApplyResources(this.colUserValue5, "colUserValue5");
			this.colUserValue5.ColumnEdit = this.textEdit1;
			this.colUserValue5.FieldName = "colUserValue5";
			this.colUserValue5.MinWidth = 70;
			this.colUserValue5.Name = "colUserValue5";
			this.colUserValue5.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName6
			//
			resources.ApplyResources(this.colUserName6, "colUserName6");
			this.colUserName6.ColumnEdit = this.textEdit1;
			this.colUserName6.FieldName = "colUserName6";
			this.colUserName6.MinWidth = 70;
			this.colUserName6.Name = "colUserName6";
			this.colUserName6.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue6
			//
			resources.ApplyResources(this.colUserValue6, "colUserValue6");
			this.colUserValue6.ColumnEdit = this.textEdit1;
			this.colUserValue6.FieldName = "colUserValue6";
			this.colUserValue6.MinWidth = 70;
			this.colUserValue6.Name = "colUserValue6";
			this.colUserValue6.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName7
			//
			resources.ApplyResources(this.colUserName7, "colUserName7");
			this.colUserName7.ColumnEdit = this.textEdit1;
			this.colUserName7.FieldName = "colUserName7";
			this.colUserName7.MinWidth = 70;
			this.colUserName7.Name = "colUserName7";
			this.colUserName7.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue7
			//
			resources.ApplyResources(this.colUserValue7, "colUserValue7");
			this.colUserValue7.ColumnEdit = this.textEdit1;
			this.colUserValue7.FieldName = "colUserValue7";
			this.colUserValue7.MinWidth = 70;
			this.colUserValue7.Name = "colUserValue7";
			this.colUserValue7.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName8
			//
			resources.ApplyResources(this.colUserName8, "colUserName8");
			this.colUserName8.ColumnEdit = this.textEdit1;
			this.colUserName8.FieldName = "colUserName8";
			this.colUserName8.MinWidth = 70;
			this.colUserName8.Name = "colUserName8";
			this.colUserName8.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue8
			//
			resources.ApplyResources(this.colUserValue8, "colUserValue8");
			this.colUserValue8.ColumnEdit = this.textEdit1;
			this.colUserValue8.FieldName = "colUserValue8";
			this.colUserValue8.MinWidth = 70;
			this.colUserValue8.Name = "colUserValue8";
			this.colUserValue8.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserName9
			//
			resources.ApplyResources(this.colUserName9, "colUserName9");
			this.colUserName9.ColumnEdit = this.textEdit1;
			this.colUserName9.FieldName = "colUserName9";
			this.colUserName9.MinWidth = 70;
			this.colUserName9.Name = "colUserName9";
			this.colUserName9.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//colUserValue9
			//
			resources.ApplyResources(this.colUserValue9, "colUserValue9");
			this.colUserValue9.ColumnEdit = this.textEdit1;
			this.colUserValue9.FieldName = "colUserValue9";
			this.colUserValue9.MinWidth = 70;
			this.colUserValue9.Name = "colUserValue9";
			this.colUserValue9.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//pictureEdit1
			//
			this.pictureEdit1.Name = "pictureEdit1";
			this.pictureEdit1.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
			this.pictureEdit1.ReadOnly = true;
			//
			//toolTipController1
			//
			this.toolTipController1.AutoPopDelay = 30000;
			this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(toolTipController1_GetActiveObjectInfo);
			//
			//bandedGridView2
			//
			this.bandedGridView2.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {this.gridBand2});
			this.bandedGridView2.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {this.bandedGridColumn3, this.bandedGridColumn4});
			this.bandedGridView2.GridControl = this.gridControlCustomers;
			this.bandedGridView2.Name = "bandedGridView2";
			this.bandedGridView2.OptionsView.ShowGroupPanel = false;
			//
			//gridBand2
			//
			resources.ApplyResources(this.gridBand2, "gridBand2");
			this.gridBand2.Columns.Add(this.bandedGridColumn3);
			this.gridBand2.Columns.Add(this.bandedGridColumn4);
			//
			//bandedGridColumn3
			//
			resources.ApplyResources(this.bandedGridColumn3, "bandedGridColumn3");
			this.bandedGridColumn3.FieldName = "Name";
			this.bandedGridColumn3.Name = "bandedGridColumn3";
			this.bandedGridColumn3.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridColumn4
			//
			resources.ApplyResources(this.bandedGridColumn4, "bandedGridColumn4");
			this.bandedGridColumn4.FieldName = "Value";
			this.bandedGridColumn4.Name = "bandedGridColumn4";
			this.bandedGridColumn4.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridView5
			//
			this.bandedGridView5.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {this.gridBand10});
			this.bandedGridView5.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {this.bandedGridColumn8, this.bandedGridColumn9});
			this.bandedGridView5.GridControl = this.gridControlCustomers;
			this.bandedGridView5.Name = "bandedGridView5";
			this.bandedGridView5.OptionsView.ShowGroupPanel = false;
			//
			//gridBand10
			//
			resources.ApplyResources(this.gridBand10, "gridBand10");
			this.gridBand10.Columns.Add(this.bandedGridColumn8);
			this.gridBand10.Columns.Add(this.bandedGridColumn9);
			//
			//bandedGridColumn8
			//
			resources.ApplyResources(this.bandedGridColumn8, "bandedGridColumn8");
			this.bandedGridColumn8.FieldName = "Name";
			this.bandedGridColumn8.Name = "bandedGridColumn8";
			this.bandedGridColumn8.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridColumn9
			//
			resources.ApplyResources(this.bandedGridColumn9, "bandedGridColumn9");
			this.bandedGridColumn9.FieldName = "Value";
			this.bandedGridColumn9.Name = "bandedGridColumn9";
			this.bandedGridColumn9.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridView7
			//
			this.bandedGridView7.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {this.gridBand22});
			this.bandedGridView7.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {this.bandedGridColumn10, this.bandedGridColumn11});
			this.bandedGridView7.GridControl = this.gridControlCustomers;
			this.bandedGridView7.Name = "bandedGridView7";
			this.bandedGridView7.OptionsView.ShowGroupPanel = false;
			//
			//gridBand22
			//
			resources.ApplyResources(this.gridBand22, "gridBand22");
			this.gridBand22.Columns.Add(this.bandedGridColumn10);
			this.gridBand22.Columns.Add(this.bandedGridColumn11);
			//
			//bandedGridColumn10
			//
			resources.ApplyResources(this.bandedGridColumn10, "bandedGridColumn10");
			this.bandedGridColumn10.FieldName = "Name";
			this.bandedGridColumn10.Name = "bandedGridColumn10";
			this.bandedGridColumn10.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridColumn11
			//
			resources.ApplyResources(this.bandedGridColumn11, "bandedGridColumn11");
			this.bandedGridColumn11.FieldName = "Value";
			this.bandedGridColumn11.Name = "bandedGridColumn11";
			this.bandedGridColumn11.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridView20
			//
			this.bandedGridView20.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {this.gridBand62});
			this.bandedGridView20.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {this.bandedGridColumn97, this.bandedGridColumn98});
			this.bandedGridView20.GridControl = this.gridControlCustomers;
			this.bandedGridView20.Name = "bandedGridView20";
			this.bandedGridView20.OptionsView.ShowGroupPanel = false;
			//
			//gridBand62
			//
			resources.ApplyResources(this.gridBand62, "gridBand62");
			this.gridBand62.Columns.Add(this.bandedGridColumn97);
			this.gridBand62.Columns.Add(this.bandedGridColumn98);
			//
			//bandedGridColumn97
			//
			resources.ApplyResources(this.bandedGridColumn97, "bandedGridColumn97");
			this.bandedGridColumn97.FieldName = "Name";
			this.bandedGridColumn97.Name = "bandedGridColumn97";
			this.bandedGridColumn97.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bandedGridColumn98
			//
			resources.ApplyResources(this.bandedGridColumn98, "bandedGridColumn98");
			this.bandedGridColumn98.FieldName = "Value";
			this.bandedGridColumn98.Name = "bandedGridColumn98";
			this.bandedGridColumn98.UnboundType = DevExpress.Data.UnboundColumnType.String;
			//
			//bindingSourceCustomer
			//
			this.bindingSourceCustomer.AllowNew = true;
			//
			//btnMultiEdit
			//
			resources.ApplyResources(this.btnMultiEdit, "btnMultiEdit");
			this.btnMultiEdit.Name = "btnMultiEdit";
			this.btnMultiEdit.ShowArrowButton = false;
			this.btnMultiEdit.Click += new System.EventHandler(btnMultiEdit_Click);
			//
			//popupMenuCustomer
			//
			this.popupMenuCustomer.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1), new DevExpress.XtraBars.LinkPersistInfo(this.barButtDelete), new DevExpress.XtraBars.LinkPersistInfo(this.barButtSelAll, true), new DevExpress.XtraBars.LinkPersistInfo(this.barButtDeselect), new DevExpress.XtraBars.LinkPersistInfo(this.barButtSend, true), new DevExpress.XtraBars.LinkPersistInfo(this.barButtSaveRev)});
			this.popupMenuCustomer.Manager = this.barManager1;
			this.popupMenuCustomer.Name = "popupMenuCustomer";
			//
			//barSubItem1
			//
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 23;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {new DevExpress.XtraBars.LinkPersistInfo(this.barButCust)});
			this.barSubItem1.Name = "barSubItem1";
			//
			//barButCust
			//
			resources.ApplyResources(this.barButCust, "barButCust");
			this.barButCust.Id = 17;
			this.barButCust.Name = "barButCust";
			this.barButCust.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButCust_ItemClick);
			//
			//barButtDelete
			//
			resources.ApplyResources(this.barButtDelete, "barButtDelete");
			this.barButtDelete.Id = 13;
			this.barButtDelete.Name = "barButtDelete";
			this.barButtDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtDelete_ItemClick);
			//
			//barButtSelAll
			//
			resources.ApplyResources(this.barButtSelAll, "barButtSelAll");
			this.barButtSelAll.Id = 14;
			this.barButtSelAll.Name = "barButtSelAll";
			this.barButtSelAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtSelAll_ItemClick);
			//
			//barButtDeselect
			//
			resources.ApplyResources(this.barButtDeselect, "barButtDeselect");
			this.barButtDeselect.Id = 15;
			this.barButtDeselect.Name = "barButtDeselect";
			this.barButtDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtDeselect_ItemClick);
			//
			//barButtSend
			//
			resources.ApplyResources(this.barButtSend, "barButtSend");
			this.barButtSend.Id = 12;
			this.barButtSend.Name = "barButtSend";
			this.barButtSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtSend_ItemClick);
			//
			//barButtSaveRev
			//
			resources.ApplyResources(this.barButtSaveRev, "barButtSaveRev");
			this.barButtSaveRev.Id = 21;
			this.barButtSaveRev.Name = "barButtSaveRev";
			this.barButtSaveRev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtSaveRev_ItemClick);
			//
			//barManager1
			//
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {this.barButtSend, this.barButtDelete, this.barButtSelAll, this.barButtDeselect, this.barButCust, this.barButtSaveRev, this.barStaticItem1, this.barSubItem1});
			this.barManager1.MaxItemId = 24;
			//
			//barStaticItem1
			//
			resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
			this.barStaticItem1.Enabled = false;
			this.barStaticItem1.Id = 22;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			//
			//$this
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnMultiEdit);
			this.Controls.Add(this.gridControlCustomers);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "TableViewCustomerControl";
			((System.ComponentModel.ISupportInitialize)this.bandedGridView1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridControlCustomers).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridCustomerView).EndInit();
			((System.ComponentModel.ISupportInitialize)this.imageComboBox1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.textEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.memoExEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictureEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView5).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView7).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bandedGridView20).EndInit();
			((System.ComponentModel.ISupportInitialize)this.bindingSourceCustomer).EndInit();
			((System.ComponentModel.ISupportInitialize)this.popupMenuCustomer).EndInit();
			((System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
			this.ResumeLayout(false);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.GridControl gridControlCustomers;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn27;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn28;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridCustomerView;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnId;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnFirm;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnICO;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnDIC;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnSecondName;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnStreet;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnTown;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnPostCode;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnPhone;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnFax;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnEmail;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnNote;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView2;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView5;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand10;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn8;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn9;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView7;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand22;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn10;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn11;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView20;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand62;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn97;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn98;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private System.Windows.Forms.BindingSource bindingSourceCustomer;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName2;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue2;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName3;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue3;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName4;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue4;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName5;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue5;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName6;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue6;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName7;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue7;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName8;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue8;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserName9;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUserValue9;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraEditors.DropDownButton btnMultiEdit;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnName;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit memoExEdit1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnSortKey;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn columnIcon;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit pictureEdit1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboBox1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.Utils.ToolTipController toolTipController1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.PopupMenu popupMenuCustomer;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarButtonItem barButtSend;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarManager barManager1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarButtonItem barButCust;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarButtonItem barButtDelete;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarButtonItem barButtSelAll;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarButtonItem barButtDeselect;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarButtonItem barButtSaveRev;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandCustomer;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandAddress;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandContact;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "8.0")]
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
#endregion
	}
}
