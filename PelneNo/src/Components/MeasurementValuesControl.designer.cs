using PelneNo.BussinessObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace PelneNo.Components
{
    partial class MeasurementValuesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementValuesControl));
            this.gridValues = new DevExpress.XtraGrid.GridControl();
            this.gridValuesView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridValuesCol1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridValuesCol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValuesCol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValuesCol5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barNotMeasured = new DevExpress.XtraBars.BarButtonItem();
            this.barLowerLimitOff = new DevExpress.XtraBars.BarButtonItem();
            this.barUpperLimitOff = new DevExpress.XtraBars.BarButtonItem();
            this.barEditValues = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.labelValues = new System.Windows.Forms.Label();
            this.popupMenuGrid = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // gridValues
            // 
            this.gridValues.AccessibleDescription = null;
            this.gridValues.AccessibleName = null;
            resources.ApplyResources(this.gridValues, "gridValues");
            this.gridValues.BackgroundImage = null;
            // 
            // gridValues.EmbeddedNavigator
            // 
            this.gridValues.EmbeddedNavigator.AccessibleDescription = null;
            this.gridValues.EmbeddedNavigator.AccessibleName = null;
            this.gridValues.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridValues.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridValues.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridValues.EmbeddedNavigator.Anchor")));
            this.gridValues.EmbeddedNavigator.BackgroundImage = null;
            this.gridValues.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridValues.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridValues.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridValues.EmbeddedNavigator.ImeMode")));
            this.gridValues.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridValues.EmbeddedNavigator.TextLocation")));
            this.gridValues.EmbeddedNavigator.ToolTip = resources.GetString("gridValues.EmbeddedNavigator.ToolTip");
            this.gridValues.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridValues.EmbeddedNavigator.ToolTipIconType")));
            this.gridValues.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridValues.EmbeddedNavigator.ToolTipTitle");
            this.gridValues.Font = null;
            this.gridValues.MainView = this.gridValuesView1;
            this.gridValues.MinimumSize = new System.Drawing.Size(200, 0);
            this.gridValues.Name = "gridValues";
            this.gridValues.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.gridValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridValuesView1});
            this.gridValues.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridValues_ProcessGridKey);
            // 
            // gridValuesView1
            // 
            this.gridValuesView1.Appearance.Empty.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridValuesView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridValuesView1.Appearance.FixedLine.BorderColor = Color.Transparent;
            this.gridValuesView1.Appearance.FixedLine.Options.UseBorderColor = true;
            this.gridValuesView1.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.Silver;
            this.gridValuesView1.Appearance.FocusedCell.BorderColor = Color.Red;
            this.gridValuesView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridValuesView1.Appearance.FocusedCell.Options.UseBorderColor = true;
            this.gridValuesView1.Appearance.FocusedCell.Options.UseFont = true;
            this.gridValuesView1.Appearance.FocusedRow.BackColor = Color.Transparent;
            this.gridValuesView1.Appearance.FocusedRow.BackColor2 = Color.Transparent;
            this.gridValuesView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridValuesView1.Appearance.HeaderPanel.BorderColor = Color.Transparent;
            this.gridValuesView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridValuesView1.Appearance.HorzLine.ForeColor = System.Drawing.Color.Transparent;
            this.gridValuesView1.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridValuesView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            resources.ApplyResources(this.gridValuesView1, "gridValuesView1");
            this.gridValuesView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridValuesCol1,
            this.gridValuesCol2,
            this.gridValuesCol4,
            this.gridValuesCol5});
            this.gridValuesView1.GridControl = this.gridValues;
            this.gridValuesView1.Name = "gridValuesView1";
            this.gridValuesView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridValuesView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridValuesView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridValuesView1.OptionsCustomization.AllowFilter = false;
            this.gridValuesView1.OptionsCustomization.AllowGroup = false;
            this.gridValuesView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridValuesView1.OptionsCustomization.AllowSort = false;
            this.gridValuesView1.OptionsMenu.EnableColumnMenu = false;
            this.gridValuesView1.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridValuesView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridValuesView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridValuesView1.OptionsView.ShowDetailButtons = false;
            this.gridValuesView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridValuesView1.OptionsView.ShowGroupPanel = false;
            this.gridValuesView1.OptionsView.ShowHorzLines = false;
            this.gridValuesView1.OptionsView.ShowIndicator = false;
            this.gridValuesView1.PaintStyleName = "Skin";
            this.gridValuesView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridValuesView1_CellValueChanged);
            this.gridValuesView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridValuesView1_CustomColumnDisplayText);
            this.gridValuesView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridValuesView1_ShowGridMenu);
            this.gridValuesView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridValuesView1_RowStyle);
            // 
            // gridValuesCol1
            // 
            this.gridValuesCol1.AppearanceHeader.BorderColor = Color.Transparent;
            this.gridValuesCol1.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol1, "gridValuesCol1");
            this.gridValuesCol1.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gridValuesCol1.FieldName = "Name";
            this.gridValuesCol1.Name = "gridValuesCol1";
            this.gridValuesCol1.OptionsColumn.AllowEdit = false;
            this.gridValuesCol1.OptionsColumn.AllowMove = false;
            this.gridValuesCol1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol1.OptionsColumn.ReadOnly = true;
            this.gridValuesCol1.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol1.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AccessibleDescription = null;
            this.repositoryItemTextEdit1.AccessibleName = null;
            this.repositoryItemTextEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridValuesCol2
            // 
            this.gridValuesCol2.AppearanceCell.BorderColor = Color.Transparent;
            this.gridValuesCol2.AppearanceCell.Options.UseBorderColor = true;
            this.gridValuesCol2.AppearanceCell.Options.UseTextOptions = true;
            this.gridValuesCol2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridValuesCol2.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridValuesCol2.AppearanceHeader.BorderColor = Color.Transparent;
            this.gridValuesCol2.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol2, "gridValuesCol2");
            this.gridValuesCol2.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol2.FieldName = "ValueText";
            this.gridValuesCol2.MinWidth = 80;
            this.gridValuesCol2.Name = "gridValuesCol2";
            this.gridValuesCol2.OptionsColumn.AllowMove = false;
            this.gridValuesCol2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol2.OptionsColumn.FixedWidth = true;
            // 
            // gridValuesCol4
            // 
            this.gridValuesCol4.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol4, "gridValuesCol4");
            this.gridValuesCol4.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol4.DisplayFormat.FormatString = "f2";
            this.gridValuesCol4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridValuesCol4.FieldName = "LowerLimit";
            this.gridValuesCol4.MinWidth = 60;
            this.gridValuesCol4.Name = "gridValuesCol4";
            this.gridValuesCol4.OptionsColumn.AllowMove = false;
            this.gridValuesCol4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol4.OptionsColumn.FixedWidth = true;
            // 
            // gridValuesCol5
            // 
            this.gridValuesCol5.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol5, "gridValuesCol5");
            this.gridValuesCol5.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol5.DisplayFormat.FormatString = "f2";
            this.gridValuesCol5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridValuesCol5.FieldName = "UpperLimit";
            this.gridValuesCol5.MinWidth = 60;
            this.gridValuesCol5.Name = "gridValuesCol5";
            this.gridValuesCol5.OptionsColumn.AllowMove = false;
            this.gridValuesCol5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol5.OptionsColumn.FixedWidth = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(MeasurementEdit);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barNotMeasured,
            this.barLowerLimitOff,
            this.barUpperLimitOff,
            this.barEditValues});
            this.barManager1.MaxItemId = 5;
            this.barManager1.UseAltKeyForMenu = false;
            this.barManager1.UseF10KeyForMenu = false;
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
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // barNotMeasured
            // 
            this.barNotMeasured.AccessibleDescription = null;
            this.barNotMeasured.AccessibleName = null;
            resources.ApplyResources(this.barNotMeasured, "barNotMeasured");
            this.barNotMeasured.Id = 0;
            this.barNotMeasured.ImageIndex = 0;
            this.barNotMeasured.Name = "barNotMeasured";
            this.barNotMeasured.Tag = "NotMeasured";
            this.barNotMeasured.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuGrid_ItemClick);
            // 
            // barLowerLimitOff
            // 
            this.barLowerLimitOff.AccessibleDescription = null;
            this.barLowerLimitOff.AccessibleName = null;
            resources.ApplyResources(this.barLowerLimitOff, "barLowerLimitOff");
            this.barLowerLimitOff.Id = 1;
            this.barLowerLimitOff.Name = "barLowerLimitOff";
            this.barLowerLimitOff.Tag = "LowerLimitOff";
            this.barLowerLimitOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuGrid_ItemClick);
            // 
            // barUpperLimitOff
            // 
            this.barUpperLimitOff.AccessibleDescription = null;
            this.barUpperLimitOff.AccessibleName = null;
            resources.ApplyResources(this.barUpperLimitOff, "barUpperLimitOff");
            this.barUpperLimitOff.Id = 2;
            this.barUpperLimitOff.Name = "barUpperLimitOff";
            this.barUpperLimitOff.Tag = "UpperLimitOff";
            this.barUpperLimitOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuGrid_ItemClick);
            // 
            // barEditValues
            // 
            this.barEditValues.AccessibleDescription = null;
            this.barEditValues.AccessibleName = null;
            resources.ApplyResources(this.barEditValues, "barEditValues");
            this.barEditValues.Id = 3;
            this.barEditValues.Name = "barEditValues";
            this.barEditValues.Tag = "EditValues";
            this.barEditValues.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuGrid_ItemClick);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // labelValues
            // 
            this.labelValues.AccessibleDescription = null;
            this.labelValues.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this.labelValues, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("labelValues.AllowHtmlText"))));
            resources.ApplyResources(this.labelValues, "labelValues");
            this.labelValues.Font = null;
            this.labelValues.Name = "labelValues";
            this.toolTipController1.SetTitle(this.labelValues, resources.GetString("labelValues.Title"));
            this.toolTipController1.SetToolTip(this.labelValues, resources.GetString("labelValues.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.labelValues, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("labelValues.ToolTipIconType"))));
            this.labelValues.Click += new System.EventHandler(this.labelValues_Click);
            // 
            // popupMenuGrid
            // 
            this.popupMenuGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barNotMeasured),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLowerLimitOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.barUpperLimitOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditValues, true)});
            this.popupMenuGrid.Manager = this.barManager1;
            this.popupMenuGrid.Name = "popupMenuGrid";
            // 
            // MeasurementValuesControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.toolTipController1.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.labelValues);
            this.Controls.Add(this.gridValues);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MeasurementValuesControl";
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridValues;
        private DevExpress.XtraGrid.Views.Grid.GridView gridValuesView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol2;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol4;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol5;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barNotMeasured;
        private DevExpress.XtraBars.BarButtonItem barLowerLimitOff;
        private DevExpress.XtraBars.BarButtonItem barUpperLimitOff;
        private DevExpress.XtraBars.BarButtonItem barEditValues;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraBars.PopupMenu popupMenuGrid;
        private System.Windows.Forms.Label labelValues;
        private DevExpress.Utils.ImageCollection imageCollection1;
    }
}
