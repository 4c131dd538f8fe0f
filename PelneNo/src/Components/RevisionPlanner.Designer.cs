using System;
using System.Collections.Generic;
using System.Text;

using System.ComponentModel;
using System.Reflection;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.Data;
using DevExpress.XtraEditors;

namespace PelneNo.Components
{
	public class RevisionPlanner : DevExpress.XtraEditors.XtraUserControl	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraCharts.ChartControl chart;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarEditItem barDateFrom;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
		private DevExpress.XtraBars.BarEditItem barDateTo;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
		private DevExpress.XtraBars.BarEditItem barZoomLevel;
		private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarStaticItem barInfo;
		private DevExpress.XtraBars.BarButtonItem barReset;
		private DevExpress.XtraBars.BarStaticItem barInfo2;
		private DevExpress.XtraBars.BarButtonItem barOk;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DevExpress.XtraBars.BarEditItem barEditItem1;
		private DevExpress.XtraBars.BarEditItem barEditItem2;
		private DevExpress.XtraBars.BarEditItem barEditItem3;
		private DevExpress.XtraBars.BarEditItem barDateRevisionFrom;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit3;
		private DevExpress.XtraBars.BarEditItem barDateRevisionTo;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit4;
		private DevExpress.XtraBars.BarButtonItem barPrint;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			DevExpress.XtraCharts.GanttDiagram ganttDiagram1 = new DevExpress.XtraCharts.GanttDiagram();
			DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RevisionPlanner));
			DevExpress.XtraCharts.ConstantLine constantLine2 = new DevExpress.XtraCharts.ConstantLine();
			DevExpress.XtraCharts.ConstantLine constantLine3 = new DevExpress.XtraCharts.ConstantLine();
			DevExpress.XtraCharts.ConstantLine constantLine4 = new DevExpress.XtraCharts.ConstantLine();
			DevExpress.XtraCharts.Strip strip1 = new DevExpress.XtraCharts.Strip();
			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel1 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
			DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView1 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
			DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel2 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
			DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView2 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
			DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel3 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
			DevExpress.XtraCharts.OverlappedGanttSeriesView overlappedGanttSeriesView3 = new DevExpress.XtraCharts.OverlappedGanttSeriesView();
			DevExpress.XtraCharts.HatchFillOptions hatchFillOptions1 = new DevExpress.XtraCharts.HatchFillOptions();
			DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel4 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
			DevExpress.XtraCharts.SideBySideGanttSeriesView sideBySideGanttSeriesView1 = new DevExpress.XtraCharts.SideBySideGanttSeriesView();
			this.chart = new DevExpress.XtraCharts.ChartControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barZoomLevel = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
			this.barDateFrom = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.barDateTo = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.barReset = new DevExpress.XtraBars.BarButtonItem();
			this.barDateRevisionFrom = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemDateEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.barDateRevisionTo = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemDateEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.barOk = new DevExpress.XtraBars.BarButtonItem();
			this.barPrint = new DevExpress.XtraBars.BarButtonItem();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barInfo = new DevExpress.XtraBars.BarStaticItem();
			this.barInfo2 = new DevExpress.XtraBars.BarStaticItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
			this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
			this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
			this.barEditItem3 = new DevExpress.XtraBars.BarEditItem();
			((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ganttDiagram1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(strip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideGanttSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// chart
			// 
			this.chart.AppearanceName = "Gray";
			ganttDiagram1.AxisX.AutoScaleBreaks.Enabled = true;
			ganttDiagram1.AxisX.GridLines.MinorVisible = true;
			ganttDiagram1.AxisX.MinorCount = 1;
			ganttDiagram1.AxisX.Range.Auto = false;
			ganttDiagram1.AxisX.Range.MaxValueInternal = 4.5;
			ganttDiagram1.AxisX.Range.MinValueSerializable = "A";
			ganttDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
			ganttDiagram1.AxisX.Range.SideMarginsEnabled = true;
			ganttDiagram1.AxisX.Tickmarks.MinorVisible = false;
			ganttDiagram1.AxisX.VisibleInPanesSerializable = "-1";
			ganttDiagram1.AxisY.AutoScaleBreaks.Enabled = true;
			constantLine1.AxisValueSerializable = "11/10/2009 00:00:00.000";
			constantLine1.Color = System.Drawing.Color.OrangeRed;
			constantLine1.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Solid;
			constantLine1.LineStyle.Thickness = 3;
			resources.ApplyResources(constantLine1, "constantLine1");
			constantLine1.ShowBehind = true;
			constantLine1.ShowInLegend = false;
			constantLine1.Title.Visible = false;
			constantLine2.AxisValueSerializable = "11/03/2009 00:00:00.000";
			constantLine2.Color = System.Drawing.Color.OrangeRed;
			constantLine2.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Solid;
			constantLine2.LineStyle.Thickness = 3;
			resources.ApplyResources(constantLine2, "constantLine2");
			constantLine2.ShowBehind = true;
			constantLine2.ShowInLegend = false;
			constantLine2.Title.Visible = false;
			constantLine3.AxisValueSerializable = "11/02/2009 00:00:00.000";
			constantLine3.Color = System.Drawing.Color.Blue;
			resources.ApplyResources(constantLine3, "constantLine3");
			constantLine3.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dash;
			constantLine3.LineStyle.Thickness = 3;
			constantLine3.ShowInLegend = false;
			constantLine3.Title.Visible = false;
			constantLine4.AxisValueSerializable = "11/02/2009 00:00:00.000";
			constantLine4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			constantLine4.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Solid;
			constantLine4.LineStyle.Thickness = 2;
			resources.ApplyResources(constantLine4, "constantLine4");
			constantLine4.ShowInLegend = false;
			constantLine4.Title.Visible = false;
			ganttDiagram1.AxisY.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine1,
            constantLine2,
            constantLine3,
            constantLine4});
			ganttDiagram1.AxisY.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Week;
			ganttDiagram1.AxisY.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
			ganttDiagram1.AxisY.DateTimeOptions.FormatString = resources.GetString("resource.FormatString");
			ganttDiagram1.AxisY.GridSpacingAuto = false;
			ganttDiagram1.AxisY.InterlacedFillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
			ganttDiagram1.AxisY.Label.Angle = ((int)(resources.GetObject("resource.Angle")));
			ganttDiagram1.AxisY.Label.Antialiasing = true;
			ganttDiagram1.AxisY.MinorCount = 6;
			ganttDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = false;
			ganttDiagram1.AxisY.Range.SideMarginsEnabled = false;
			ganttDiagram1.AxisY.ScaleBreakOptions.SizeInPixels = 2;
			strip1.Color = System.Drawing.Color.Bisque;
			strip1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
			strip1.MaxLimit.AxisValueSerializable = "11/09/2009 00:00:00.000";
			strip1.MinLimit.AxisValueSerializable = "11/02/2009 00:00:00.000";
			resources.ApplyResources(strip1, "strip1");
			ganttDiagram1.AxisY.Strips.AddRange(new DevExpress.XtraCharts.Strip[] {
            strip1});
			ganttDiagram1.AxisY.Tickmarks.Length = 6;
			ganttDiagram1.AxisY.VisibleInPanesSerializable = "-1";
			ganttDiagram1.DefaultPane.BackColor = System.Drawing.Color.White;
			ganttDiagram1.DefaultPane.ScrollBarOptions.BarThickness = 10;
			ganttDiagram1.DefaultPane.ScrollBarOptions.XAxisScrollBarAlignment = DevExpress.XtraCharts.ScrollBarAlignment.Far;
			ganttDiagram1.DefaultPane.Shadow.Visible = true;
			ganttDiagram1.DefaultPane.SizeInPixels = 424;
			ganttDiagram1.DefaultPane.SizeMode = DevExpress.XtraCharts.PaneSizeMode.UseSizeInPixels;
			ganttDiagram1.EnableScrolling = true;
			ganttDiagram1.Margins.Left = 100;
			ganttDiagram1.PaneDistance = 0;
			this.chart.Diagram = ganttDiagram1;
			resources.ApplyResources(this.chart, "chart");
			this.chart.Legend.Visible = false;
			this.chart.Name = "chart";
			this.chart.PaletteBaseColorNumber = 4;
			this.chart.PaletteName = "Black and White";
			this.chart.RuntimeSeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Series;
			rangeBarSeriesLabel1.Visible = false;
			series1.Label = rangeBarSeriesLabel1;
			resources.ApplyResources(series1, "series1");
			series1.ValueScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			overlappedGanttSeriesView1.BarWidth = 0.3;
			overlappedGanttSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			overlappedGanttSeriesView1.MinValueMarker.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			series1.View = overlappedGanttSeriesView1;
			rangeBarSeriesLabel2.Visible = false;
			series2.Label = rangeBarSeriesLabel2;
			resources.ApplyResources(series2, "series2");
			series2.ValueScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			overlappedGanttSeriesView2.BarWidth = 0.3;
			overlappedGanttSeriesView2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			series2.View = overlappedGanttSeriesView2;
			rangeBarSeriesLabel3.Visible = false;
			series3.Label = rangeBarSeriesLabel3;
			resources.ApplyResources(series3, "series3");
			series3.ValueScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			overlappedGanttSeriesView3.BarWidth = 0.3;
			overlappedGanttSeriesView3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			overlappedGanttSeriesView3.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Hatch;
			hatchFillOptions1.Color2 = System.Drawing.Color.Transparent;
			hatchFillOptions1.HatchStyle = System.Drawing.Drawing2D.HatchStyle.WideUpwardDiagonal;
			overlappedGanttSeriesView3.FillStyle.Options = hatchFillOptions1;
			series3.View = overlappedGanttSeriesView3;
			this.chart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3};
			this.chart.SeriesTemplate.Label = rangeBarSeriesLabel4;
			this.chart.SeriesTemplate.View = sideBySideGanttSeriesView1;
			this.chart.SideBySideBarDistanceFixed = 0;
			this.chart.SideBySideEqualBarWidth = true;
			this.chart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chart_MouseUp);
			this.chart.Scroll += new DevExpress.XtraCharts.ChartScrollEventHandler(this.chart_Scroll);
			this.chart.Resize += new System.EventHandler(this.chart_Resize);
			this.chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart_MouseMove);
			this.chart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart_MouseDown);
			this.chart.Zoom += new DevExpress.XtraCharts.ChartZoomEventHandler(this.chart_Zoom);
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowItemAnimatedHighlighting = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageCollection1;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barDateFrom,
            this.barDateTo,
            this.barZoomLevel,
            this.barInfo,
            this.barReset,
            this.barInfo2,
            this.barOk,
            this.barDateRevisionFrom,
            this.barDateRevisionTo,
            this.barPrint});
			this.barManager1.MaxItemId = 13;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTrackBar1,
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemZoomTrackBar1,
            this.repositoryItemDateEdit3,
            this.repositoryItemDateEdit4});
			this.barManager1.StatusBar = this.bar2;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barZoomLevel, "", false, true, true, 77),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barDateFrom, "", false, true, true, 77),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barDateTo, "", false, true, true, 77),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReset),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barDateRevisionFrom, "", true, true, true, 77),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barDateRevisionTo, "", false, true, true, 77),
            new DevExpress.XtraBars.LinkPersistInfo(this.barOk),
            new DevExpress.XtraBars.LinkPersistInfo(this.barPrint)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barZoomLevel
			// 
			resources.ApplyResources(this.barZoomLevel, "barZoomLevel");
			this.barZoomLevel.Edit = this.repositoryItemZoomTrackBar1;
			this.barZoomLevel.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.barZoomLevel.EditValue = "4";
			this.barZoomLevel.Id = 4;
			this.barZoomLevel.ItemClickFireMode = DevExpress.XtraBars.BarItemEventFireMode.Immediate;
			this.barZoomLevel.Name = "barZoomLevel";
			this.barZoomLevel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// repositoryItemZoomTrackBar1
			// 
			this.repositoryItemZoomTrackBar1.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
			this.repositoryItemZoomTrackBar1.LargeChange = 2;
			this.repositoryItemZoomTrackBar1.Maximum = 7;
			this.repositoryItemZoomTrackBar1.Minimum = 1;
			this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
			this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
			this.repositoryItemZoomTrackBar1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemZoomTrackBar1_EditValueChanging);
			// 
			// barDateFrom
			// 
			resources.ApplyResources(this.barDateFrom, "barDateFrom");
			this.barDateFrom.Edit = this.repositoryItemDateEdit1;
			this.barDateFrom.Id = 1;
			this.barDateFrom.Name = "barDateFrom";
			this.barDateFrom.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// repositoryItemDateEdit1
			// 
			resources.ApplyResources(this.repositoryItemDateEdit1, "repositoryItemDateEdit1");
			this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit1.Buttons"))))});
			this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
			this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemDateEdit1_EditValueChanging);
			// 
			// barDateTo
			// 
			resources.ApplyResources(this.barDateTo, "barDateTo");
			this.barDateTo.Edit = this.repositoryItemDateEdit2;
			this.barDateTo.Id = 2;
			this.barDateTo.Name = "barDateTo";
			// 
			// repositoryItemDateEdit2
			// 
			resources.ApplyResources(this.repositoryItemDateEdit2, "repositoryItemDateEdit2");
			this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit2.Buttons"))))});
			this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
			this.repositoryItemDateEdit2.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEdit2.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemDateEdit2_EditValueChanging);
			// 
			// barReset
			// 
			resources.ApplyResources(this.barReset, "barReset");
			this.barReset.Id = 6;
			this.barReset.ImageIndex = 4;
			this.barReset.Name = "barReset";
			this.barReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReset_ItemClick);
			// 
			// barDateRevisionFrom
			// 
			resources.ApplyResources(this.barDateRevisionFrom, "barDateRevisionFrom");
			this.barDateRevisionFrom.Edit = this.repositoryItemDateEdit3;
			this.barDateRevisionFrom.Id = 9;
			this.barDateRevisionFrom.Name = "barDateRevisionFrom";
			this.barDateRevisionFrom.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// repositoryItemDateEdit3
			// 
			this.repositoryItemDateEdit3.Appearance.BorderColor = System.Drawing.Color.Red;
			this.repositoryItemDateEdit3.Appearance.Options.UseBorderColor = true;
			resources.ApplyResources(this.repositoryItemDateEdit3, "repositoryItemDateEdit3");
			this.repositoryItemDateEdit3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.repositoryItemDateEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit3.Buttons"))))});
			this.repositoryItemDateEdit3.Name = "repositoryItemDateEdit3";
			this.repositoryItemDateEdit3.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEdit3.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemDateEdit3_EditValueChanging);
			// 
			// barDateRevisionTo
			// 
			resources.ApplyResources(this.barDateRevisionTo, "barDateRevisionTo");
			this.barDateRevisionTo.Edit = this.repositoryItemDateEdit4;
			this.barDateRevisionTo.Id = 10;
			this.barDateRevisionTo.Name = "barDateRevisionTo";
			// 
			// repositoryItemDateEdit4
			// 
			this.repositoryItemDateEdit4.Appearance.BorderColor = System.Drawing.Color.Red;
			this.repositoryItemDateEdit4.Appearance.Options.UseBorderColor = true;
			resources.ApplyResources(this.repositoryItemDateEdit4, "repositoryItemDateEdit4");
			this.repositoryItemDateEdit4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.repositoryItemDateEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEdit4.Buttons"))))});
			this.repositoryItemDateEdit4.Name = "repositoryItemDateEdit4";
			this.repositoryItemDateEdit4.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEdit4.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemDateEdit4_EditValueChanging);
			// 
			// barOk
			// 
			resources.ApplyResources(this.barOk, "barOk");
			this.barOk.Id = 8;
			this.barOk.ImageIndex = 3;
			this.barOk.Name = "barOk";
			this.barOk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barOk_ItemClick);
			// 
			// barPrint
			// 
			resources.ApplyResources(this.barPrint, "barPrint");
			this.barPrint.Id = 12;
			this.barPrint.ImageIndex = 7;
			this.barPrint.Name = "barPrint";
			this.barPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPrint_ItemClick);
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 3";
			this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barInfo2)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar2, "bar2");
			// 
			// barInfo
			// 
			this.barInfo.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			resources.ApplyResources(this.barInfo, "barInfo");
			this.barInfo.Id = 5;
			this.barInfo.Name = "barInfo";
			this.barInfo.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barInfo2
			// 
			resources.ApplyResources(this.barInfo2, "barInfo2");
			this.barInfo2.Id = 7;
			this.barInfo2.Name = "barInfo2";
			this.barInfo2.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			resources.ApplyResources(this.imageCollection1, "imageCollection1");
			this.imageCollection1.Images.SetKeyName(0, "07008.bmp");
			this.imageCollection1.Images.SetKeyName(1, "09024.bmp");
			this.imageCollection1.Images.SetKeyName(2, "02792.bmp");
			this.imageCollection1.Images.SetKeyName(3, "01997.bmp");
			this.imageCollection1.Images.SetKeyName(4, "02608.bmp");
			this.imageCollection1.Images.SetKeyName(5, "09961.bmp");
			this.imageCollection1.Images.SetKeyName(6, "09935.bmp");
			this.imageCollection1.Images.SetKeyName(7, "printer.png");
			// 
			// repositoryItemTrackBar1
			// 
			this.repositoryItemTrackBar1.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.repositoryItemTrackBar1.Maximum = 30;
			this.repositoryItemTrackBar1.Minimum = 10;
			this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
			// 
			// barEditItem1
			// 
			resources.ApplyResources(this.barEditItem1, "barEditItem1");
			this.barEditItem1.Edit = this.repositoryItemDateEdit2;
			this.barEditItem1.Id = 2;
			this.barEditItem1.Name = "barEditItem1";
			// 
			// barEditItem2
			// 
			resources.ApplyResources(this.barEditItem2, "barEditItem2");
			this.barEditItem2.Edit = this.repositoryItemDateEdit2;
			this.barEditItem2.Id = 2;
			this.barEditItem2.Name = "barEditItem2";
			// 
			// barEditItem3
			// 
			resources.ApplyResources(this.barEditItem3, "barEditItem3");
			this.barEditItem3.Edit = this.repositoryItemDateEdit2;
			this.barEditItem3.Id = 2;
			this.barEditItem3.Name = "barEditItem3";
			// 
			// RevisionPlanner
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chart);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "RevisionPlanner";
			this.Load += new System.EventHandler(this.RevisionPlanner_Load);
			((System.ComponentModel.ISupportInitialize)(strip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ganttDiagram1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(overlappedGanttSeriesView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideGanttSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public event EventHandler PlanChanged;

		private int draggingItem = -1;
		private bool dragging;
		private DateTime draggingStart;
		System.Windows.Forms.Cursor defaultCursor;

		private double ZoomX;
		private double ZoomY;
		private double ZoomLevel = 1;

		private ConstantLine RevisionBegin;
		private ConstantLine RevisionEnd;
		private ConstantLine Liner;

		private DateTime DateFrom;
		private DateTime DateTo;
		private DateTime DateCurrent;
		private Strip Revision;

		private System.Collections.ArrayList equipments;

		private DiagramCoordinates CurrentCoords;
		private bool loaded; 
		
		public RevisionPlanner(): base() {
			InitializeComponent();
			chart.BeginInit();
			chart.Series[0].ArgumentDataMember = "IdText";
			chart.Series[0].ValueDataMembers.AddRange(new string[] {"TakenIntoEvidence", "NextRevision"});

			chart.Series[1].ArgumentDataMember = "IdText";
			chart.Series[1].ValueDataMembers.AddRange(new string[] {"NextRevision", "RPEnd"});

			chart.Series[2].ArgumentDataMember = "IdText";
			chart.Series[2].ValueDataMembers.AddRange(new string[] {"PlannedRevisionBegin", "PlannedRevisionEnd"});
			
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			diagram.Margins.Left = 100;
			diagram.Margins.Bottom = 50;
			diagram.AxisY.Range.Auto = false;
			diagram.AxisY.Range.ScrollingRange.Auto = false;
			diagram.AxisX.Range.Auto = false;
			diagram.EnableScrolling = true;
			diagram.AxisY.ConstantLines[2].AxisValue = DateTime.Now.Date;

			RevisionBegin = diagram.AxisY.ConstantLines[0];
			RevisionEnd = diagram.AxisY.ConstantLines[1];
			Revision = diagram.AxisY.Strips[0];
			Liner = diagram.AxisY.ConstantLines[3];
			CurrentCoords = null;
			chart.EndInit();
		}

		private void RevisionPlanner_Load(object sender, EventArgs e) {
			setDefaultView();
		}

		private void onChange() {
			if (PlanChanged != null) {
				PlanChanged(this, EventArgs.Empty);
			}
		}

        private System.Drawing.Rectangle getDiagramSize() {
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			FieldInfo pi = typeof(XYDiagramPaneBase).GetField(
				"lastMappingBounds",
				BindingFlags.NonPublic |
				BindingFlags.Instance | BindingFlags.GetField);
            System.Drawing.Rectangle bounds = (System.Drawing.Rectangle)pi.GetValue(diagram.DefaultPane);
			return bounds;
		}

		private void setDefaultView() {
			ZoomLevel = 4;
			DateFrom = DateCurrent = DateTime.Now.AddMonths(-2);
			DateTo = DateTime.Now.AddMonths(4);

			chart.BeginInit();
			DateTime revDate = DateTime.Now.Date;
			RevisionBegin.AxisValue = revDate;
			RevisionEnd.AxisValue = revDate.AddDays(StartForm.Settings.Layout.ChildForm.PlannerView.IntervalSize);
			Revision.MaxLimit.AxisValue = RevisionEnd.AxisValue;
			Revision.MinLimit.AxisValue = RevisionBegin.AxisValue;
			barZoomLevel.EditValue = (int)ZoomLevel;
			barDateFrom.EditValue = DateFrom;
			barDateTo.EditValue = DateTo;

			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			diagram.AxisX.Range.SetInternalMinMaxValues(-0.5, 25.5);
			
			chart.EndInit();
			loaded = true;
			updateView(true);
		}

		private void refresh() {
			if (loaded) {
				chart.Invalidate();
				chart.RefreshData();
			}
		}

		private void updateView(bool refresh) {
			// only when view is completeley loaded
			if (!loaded) return;

			// only when chart showed
			if (chart.Height == 0) return;

			// recalculate chart values
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			System.Drawing.Rectangle bounds = getDiagramSize();

			chart.BeginInit();
			double daysOnEachPage = (8 - (int)ZoomLevel) * (chart.Width - diagram.Margins.Left) / 20d;
			double pixelsOnPage = (chart.Height - diagram.Margins.Bottom) / 15d;

			DateCurrent = DateFrom;
			diagram.AxisY.DateTimeMeasureUnit = DateTimeMeasurementUnit.Day;
			diagram.AxisY.Range.ScrollingRange.SetMinMaxValues(DateFrom, DateTo);
			diagram.AxisY.Range.SetMinMaxValues(DateCurrent, DateCurrent.AddDays(Convert.ToInt32(daysOnEachPage)));
			diagram.AxisX.Range.MaxValueInternal = diagram.AxisX.Range.MinValueInternal + pixelsOnPage;
			chart.EndInit();

			if (refresh) this.refresh();
			updateInfo("");
		}

		private void updateInfo(string debugText) {
			barInfo.Caption = string.Format("{0}", 
				((DateTime)Liner.AxisValue).ToShortDateString());
				
			if (debugText != "") {
				debugText = " [" + debugText + "]";
			}
			
			barInfo2.Caption = string.Format("{0} - {1}{2}", 
				((DateTime)RevisionBegin.AxisValue).ToShortDateString(),
				((DateTime)RevisionEnd.AxisValue).ToShortDateString(),
				debugText
			)	;
		}
		
		public void LoadObjects(System.Collections.Generic.Dictionary<int, Dao.Customer> customers) {
			equipments = new System.Collections.ArrayList();
			Dao.EquipmentDao.ReturnArchive = false;
			foreach (Dao.Customer c in customers.Values) {
				System.Collections.IList equips = Dao.EquipmentDao.GetEquipmentsByCustomer(c);
				foreach (Dao.Equipment eq in equips) {
					equipments.Add(new Dao.RevisionPlannerItem(eq));
				}
			}
			Dao.EquipmentDao.ReturnArchive = true;

			loadEquipments();
		}

		public void LoadObjects(System.Collections.Generic.Dictionary<int, Dao.Place> places) {
			equipments = new System.Collections.ArrayList();
			Dao.EquipmentDao.ReturnArchive = false;
			foreach (Dao.Place p in places.Values) {
				System.Collections.IList equips = Dao.EquipmentDao.GetEquipmentsByPlaceChilds(p, true);
				foreach (Dao.Equipment eq in equips) {
					equipments.Add(new Dao.RevisionPlannerItem(eq));
				}
			}
			Dao.EquipmentDao.ReturnArchive = true;

			loadEquipments();
		}

		public void LoadObjects(System.Collections.Generic.Dictionary<int,Dao.Equipment> equips) {
			equipments = new System.Collections.ArrayList();
			foreach (Dao.Equipment eq in equips.Values) {
				if (!eq.Archive) {
					equipments.Add(new Dao.RevisionPlannerItem(eq));
				}
			}
			
			loadEquipments();
		}
		public void loadEquipments() {
			if (equipments != null && equipments.Count > 0) {
				GanttDiagram diagram = chart.Diagram as GanttDiagram;

				DateFrom = (DateTime)diagram.AxisY.Range.ScrollingRange.MinValue;
				DateTo = (DateTime)diagram.AxisY.Range.ScrollingRange.MaxValue;

				System.Collections.IEnumerator enumerator = equipments.GetEnumerator();
				enumerator.MoveNext();
				Dao.RevisionPlannerItem eq = enumerator.Current as Dao.RevisionPlannerItem;
				DateTime? minDate = eq.PlannedRevisionBegin;
				DateTime? maxDate = eq.PlannedRevisionEnd;

				while (enumerator.MoveNext()) {
					eq = enumerator.Current as Dao.RevisionPlannerItem;
					
					if (eq.PlannedRevisionBegin != null) {
						if (minDate == null || minDate > eq.PlannedRevisionBegin) {
							minDate = eq.PlannedRevisionBegin;
						}
					}
					if (eq.PlannedRevisionEnd != null) {
						if (maxDate == null || maxDate < eq.PlannedRevisionEnd) {
							maxDate = eq.PlannedRevisionEnd;
						}
					}
				}

				chart.BeginInit();
				chart.DataSource = equipments;
				barDateFrom.EditValue = DateFrom;
				barDateTo.EditValue = DateTo;
				if (minDate != null && maxDate != null) {
					barDateRevisionFrom.EditValue = minDate.Value;
					barDateRevisionTo.EditValue = maxDate.Value;
                    RevisionBegin.AxisValue = minDate.Value;
                    RevisionEnd.AxisValue = maxDate.Value;
                    Revision.MinLimit.AxisValue = minDate.Value;
                    Revision.MaxLimit.AxisValue = maxDate.Value;
				}
				chart.EndInit();
				updateView(true);
			} else {
				chart.DataSource = null;
			}
		}


		private void printWeekends(DateTime dateFrom, DateTime dateTo) {
			DateTime date = dateFrom;
			DateTime dateEnd = dateTo;
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			chart.BeginInit();

			while (date < dateEnd) {
				date = date.AddDays(1);
				if (date.DayOfWeek == DayOfWeek.Saturday) {
					Strip s = new Strip(RevizeResources.GetString("TextWeekEnd"), date, date.AddDays(2));
					s.Color = Color.Snow;
					diagram.AxisY.Strips.Add(s);
					date = date.AddDays(6);
				}
			}
		
			chart.EndInit();
		}

		private void SetCursor(int dragItem) {
			if (defaultCursor == null) defaultCursor = System.Windows.Forms.Cursor.Current;
			if (dragItem < 2) {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.VSplit;
			} else {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.NoMoveHoriz;
			}
		}

		private void RestoreCursor() {
			if (defaultCursor != null) {
				System.Windows.Forms.Cursor.Current = defaultCursor;
				defaultCursor = null;
			}
		}
		
		private void SetRevision(int itemNumber, DateTime dateTime) {
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			chart.BeginInit();

			// when dragging ConstantLine - me myst prohibit changing with dates out of ChartRange
			if (dateTime.Date < (DateTime)diagram.AxisY.Range.ScrollingRange.MinValue ||
				dateTime.Date > (DateTime)diagram.AxisY.Range.ScrollingRange.MaxValue) {
				chart.EndInit();
				return;
			}
			
			if (itemNumber < 2) { // set begin/end
				diagram.AxisY.ConstantLines[itemNumber].AxisValue = dateTime.Date;
				// Revision min and max may not overlap
				if ((DateTime)RevisionBegin.AxisValue >= (DateTime)RevisionEnd.AxisValue) {
					RevisionBegin.AxisValue = ((DateTime)RevisionEnd.AxisValue).Date.AddDays(-1);
				}
				Revision.MinLimit.AxisValue = RevisionBegin.AxisValue;
				Revision.MaxLimit.AxisValue = RevisionEnd.AxisValue;
			} else {
				TimeSpan dif = dateTime.Date - (DateTime)RevisionBegin.AxisValue;
				dif = dif - (draggingStart - (DateTime)RevisionBegin.AxisValue);
				Revision.MaxLimit.AxisValue = diagram.AxisY.Range.ScrollingRange.MaxValue;
				Revision.MinLimit.AxisValue = ((DateTime)RevisionBegin.AxisValue).Add(dif);
				Revision.MaxLimit.AxisValue = ((DateTime)RevisionEnd.AxisValue).Add(dif);
				RevisionBegin.AxisValue = Revision.MinLimit.AxisValue;
				RevisionEnd.AxisValue = Revision.MaxLimit.AxisValue;
				draggingStart = dateTime.Date;
			}
			
			barDateRevisionFrom.EditValue = RevisionBegin.AxisValue;
			barDateRevisionTo.EditValue = RevisionEnd.AxisValue;

			chart.EndInit();
			chart.Invalidate();
		}

		private void chart_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			draggingItem = -1;
			dragging = false;

			if (diagram == null) return;
			CurrentCoords = diagram.PointToDiagram(e.Location);

			// we must test 0 because invalid value return (cs, wl) = (0,0)
			if (CurrentCoords.DateTimeValue.Ticks > 0) {
				if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control) {
					SetRevision(0, CurrentCoords.DateTimeValue);
					updateEquipments(0);
					refresh();
					updateInfo("");
				} else if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Alt) {
					SetRevision(1, CurrentCoords.DateTimeValue);
					updateEquipments(1);
					refresh();
					updateInfo("");
				} else {
					if (RevisionBegin.AxisValue is DateTime && 
						CurrentCoords.DateTimeValue.Equals((DateTime)RevisionBegin.AxisValue)) {
							draggingItem = 0;
					} else 	if (RevisionEnd.AxisValue is DateTime && 
						CurrentCoords.DateTimeValue.Equals((DateTime)RevisionEnd.AxisValue)) {
						draggingItem = 1;
					} else {	
						if (CurrentCoords.DateTimeValue > (DateTime)Revision.MinLimit.AxisValue &&
							CurrentCoords.DateTimeValue < (DateTime)Revision.MaxLimit.AxisValue) {
							draggingItem = 2;
						}
					}
				
					if (draggingItem >= 0) {
						draggingStart = CurrentCoords.DateTimeValue.Date;
						dragging = true;
						chart.Capture = true;
						SetCursor(draggingItem);
					}
				}
			}
		}
		
		private void chart_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (draggingItem >= 0) {
				updateEquipments(draggingItem);
				refresh();
			}
			draggingItem = -1;
			dragging = false;
			chart.Capture = false;
		}

		private void updateEquipments(int dragItem) {
			foreach (Dao.RevisionPlannerItem item in equipments) {	
				if (dragItem == 0 || dragItem == 2)	item.PlannedRevisionBegin = (DateTime)RevisionBegin.AxisValue;
				if (dragItem == 1 || dragItem == 2) item.PlannedRevisionEnd = (DateTime)RevisionEnd.AxisValue;
				if (item.PlannedRevisionBegin >= item.PlannedRevisionEnd) {
					item.PlannedRevisionEnd = item.PlannedRevisionBegin.Value.AddDays(1);
				}
				if (item.PlannedRevisionBegin != null && item.PlannedRevisionEnd == null) {
					item.PlannedRevisionEnd = (DateTime)RevisionEnd.AxisValue;
				}
				if (item.PlannedRevisionBegin == null && item.PlannedRevisionEnd != null) {
					item.PlannedRevisionBegin = (DateTime)RevisionBegin.AxisValue;
				}
			}
		}

		private void chart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			GanttDiagram diagram = chart.Diagram as GanttDiagram;
			
			if (diagram == null) return;
			if (dragging) {
				if ((e.Button & System.Windows.Forms.MouseButtons.Left) == 0) {
					dragging = false;
					chart.Capture = false;
				}
			}

			CurrentCoords = diagram.PointToDiagram(e.Location);

			if (CurrentCoords.DateTimeValue.Ticks == 0) {
				RestoreCursor();
			} else {
				chart.BeginInit();
				Liner.AxisValue = CurrentCoords.DateTimeValue;
				chart.EndInit();

				if (dragging && draggingItem >= 0) {
					SetRevision(draggingItem, CurrentCoords.DateTimeValue);
				}

				// test on beg
				if (draggingItem == 0 || ( RevisionBegin.AxisValue is DateTime && CurrentCoords.DateTimeValue.Equals((DateTime)RevisionBegin.AxisValue))) {
					SetCursor(0);
				} else if (draggingItem == 1 || (RevisionEnd.AxisValue is DateTime && CurrentCoords.DateTimeValue.Equals((DateTime)RevisionEnd.AxisValue))) {
					SetCursor(1);
				} else if (draggingItem == 2 || (CurrentCoords.DateTimeValue >= (DateTime)Revision.MinLimit.AxisValue && 
					CurrentCoords.DateTimeValue <= (DateTime)Revision.MaxLimit.AxisValue)) {
					SetCursor(2);
				} else {
					RestoreCursor();
				}
			}
			updateInfo("");
		}

		private void chart_Scroll(object sender, ChartScrollEventArgs e) {
			// Prohibit control pane - We do not work with left and rigth part
			if (dragging) {
				GanttDiagram diagram = chart.Diagram as GanttDiagram;
				chart.BeginInit();
				diagram.AxisY.Range.MinValueInternal = e.OldAxisYRange.MinValueInternal;
				diagram.AxisY.Range.MaxValueInternal = e.OldAxisYRange.MaxValueInternal;
				diagram.AxisX.Range.MinValueInternal = e.OldAxisXRange.MinValueInternal;
				diagram.AxisX.Range.MaxValueInternal = e.OldAxisXRange.MaxValueInternal;
				chart.EndInit();
			}
			updateInfo("");
		}
		private void chart_Zoom(object sender, ChartZoomEventArgs e) {
			updateInfo("");
		}

		private void repositoryItemZoomTrackBar1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (!loaded) return;
			
			ZoomLevel = Convert.ToDouble(e.NewValue);
			updateView(true);
		}
		private void repositoryItemDateEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (!(e.NewValue is DateTime)) return;
			DateFrom = (DateTime)e.NewValue;
			updateView(true);
		}
		private void repositoryItemDateEdit2_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (!(e.NewValue is DateTime)) return;
			DateTo = (DateTime)e.NewValue;
			updateView(true);
		}
		private void repositoryItemDateEdit3_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (e.NewValue is DateTime && e.NewValue != e.OldValue) {
				SetRevision(0, (DateTime)e.NewValue);
				updateEquipments(0);
				refresh();
			}
		}
		private void repositoryItemDateEdit4_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (e.NewValue is DateTime && e.NewValue != e.OldValue) {
				SetRevision(1, (DateTime)e.NewValue);
				updateEquipments(1);
				refresh();
			}
		}

		private void chart_Resize(object sender, EventArgs e) {
			updateView(true);
		}

		private void barReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			setDefaultView();
		}

		private void barOk_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			saveChanges();
		}

		private void barPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			Dao.Report rep = Dao.RepositoryHelper.Repository.Reports.GetDefault("PlannerList");
			ChildForm form = this.ParentForm as ChildForm;
			form.PrintRevisionWithReport(rep, true);
		}
		
		private void saveChanges() {
			// open session
			Dao.NHibernateHelper.OpenSession();
			foreach (Dao.RevisionPlannerItem rEq in equipments) {
				Dao.Equipment eq = Dao.BrabeTroDao<Dao.Equipment>.Load(rEq.Id);
				rEq.UpdateEquipment(eq);
			}
			Dao.NHibernateHelper.Session.Flush();
			Dao.NHibernateHelper.CloseSession();
			onChange();
		}	
	}
}
