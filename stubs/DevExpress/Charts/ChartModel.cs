// Stand-in for DevExpress XtraCharts (not served): the Gantt diagram's axes, ranges, strips, constant lines and series.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace DevExpress.XtraCharts
{
    public enum DashStyle { Empty, Solid, Dash, Dot, DashDot }
    public enum FillMode { Empty, Solid, Hatch }
    public enum ScaleType { Qualitative, Numerical, DateTime }
    public enum DateTimeMeasurementUnit { Day, Week, Month, Year }
    public enum DateTimeFormat { General, ShortDate, LongDate, Custom }
    public enum PaneSizeMode { UseWeight, UseSizeInPixels }
    public enum ScrollBarAlignment { Near, Far }
    public enum SeriesSelectionMode { Point, Series }

    public class LineStyle
    {
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public int Thickness { get; set; } = 1;
    }

    public class ConstantLineTitle { public bool Visible { get; set; } = true; }
    public class FillOptionsBase { }

    public class HatchFillOptions : FillOptionsBase
    {
        public Color Color2 { get; set; }
        public HatchStyle HatchStyle { get; set; }
    }

    public class RectangleFillStyle
    {
        public FillMode FillMode { get; set; } = FillMode.Solid;
        public FillOptionsBase Options { get; set; }
    }

    public class Marker { public Color Color { get; set; } }
    public class Shadow { public bool Visible { get; set; } }
    public class Legend { public bool Visible { get; set; } = true; }
    public class GridLines { public bool MinorVisible { get; set; } }
    public class ScaleBreakOptions { public int SizeInPixels { get; set; } }
    public class AutoScaleBreaks { public bool Enabled { get; set; } }

    public class Tickmarks
    {
        public int Length { get; set; } = 5;
        public bool MinorVisible { get; set; } = true;
    }

    public class AxisLabel
    {
        /// <summary>Degrees, counter-clockwise.</summary>
        public int Angle { get; set; }
        public bool Antialiasing { get; set; }
    }

    public class DateTimeOptions
    {
        public DateTimeFormat Format { get; set; }
        public string FormatString { get; set; }
    }

    public class ScrollBarOptions
    {
        public int BarThickness { get; set; } = 10;
        public ScrollBarAlignment XAxisScrollBarAlignment { get; set; }
    }

    public class RectangleIndents
    {
        public int Left { get; set; } = 5;
        public int Top { get; set; } = 5;
        public int Right { get; set; } = 5;
        public int Bottom { get; set; } = 5;
    }

    /// <summary>Axis values are kept as doubles: dates as OLE automation dates (days), arguments as row numbers.</summary>
    internal static class AxisValues
    {
        private const string SerialFormat = "MM/dd/yyyy HH:mm:ss.fff";

        public static double ToInternal(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public static object Parse(string text)
        {
            return DateTime.ParseExact(text, SerialFormat, CultureInfo.InvariantCulture);
        }

        public static string Format(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString(SerialFormat, CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class ConstantLine
    {
        public string Name { get; set; }
        public object AxisValue { get; set; }
        public string AxisValueSerializable
        {
            get { return AxisValues.Format(AxisValue); }
            set { AxisValue = AxisValues.Parse(value); }
        }
        public Color Color { get; set; } = Color.Black;
        public LineStyle LineStyle { get; } = new LineStyle();
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
        public bool ShowInLegend { get; set; } = true;
        public bool ShowBehind { get; set; }
    }

    public class StripLimit
    {
        public object AxisValue { get; set; }
        public string AxisValueSerializable
        {
            get { return AxisValues.Format(AxisValue); }
            set { AxisValue = AxisValues.Parse(value); }
        }
    }

    public class MinStripLimit : StripLimit { }
    public class MaxStripLimit : StripLimit { }

    public class Strip : ISupportInitialize
    {
        public Strip() { }

        public Strip(string name, object minValue, object maxValue)
        {
            Name = name;
            MinLimit.AxisValue = minValue;
            MaxLimit.AxisValue = maxValue;
        }

        public string Name { get; set; }
        public MinStripLimit MinLimit { get; } = new MinStripLimit();
        public MaxStripLimit MaxLimit { get; } = new MaxStripLimit();
        public Color Color { get; set; } = Color.LightGray;
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ConstantLineCollection : Collection<ConstantLine>
    {
        public void AddRange(ConstantLine[] lines) { foreach (ConstantLine l in lines) Add(l); }
    }

    public class StripCollection : Collection<Strip>
    {
        public void AddRange(Strip[] strips) { foreach (Strip s in strips) Add(s); }
    }

    public class RangeInfo
    {
        internal RangeInfo(double min, double max)
        {
            MinValueInternal = min;
            MaxValueInternal = max;
        }

        public double MinValueInternal { get; private set; }
        public double MaxValueInternal { get; private set; }
    }

    /// <summary>The extent the user can scroll over; unset or Auto, it spans the data.</summary>
    public class ScrollingRange
    {
        private readonly bool dates;
        private double? min, max;
        internal double AutoMin, AutoMax = 1;

        internal ScrollingRange(bool dates) { this.dates = dates; }

        public bool Auto { get; set; } = true;
        public bool SideMarginsEnabled { get; set; }
        internal double Min { get { return Auto || min == null ? AutoMin : min.Value; } }
        internal double Max { get { return Auto || max == null ? AutoMax : max.Value; } }
        public object MinValue { get { return dates ? (object)DateTime.FromOADate(Min) : Min; } }
        public object MaxValue { get { return dates ? (object)DateTime.FromOADate(Max) : Max; } }

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            min = AxisValues.ToInternal(minValue);
            max = AxisValues.ToInternal(maxValue);
        }
    }

    /// <summary>The visible part of an axis; unset or Auto, the whole scrolling range.</summary>
    public class AxisRange
    {
        private double? min, max;

        internal AxisRange(bool dates) { ScrollingRange = new ScrollingRange(dates); }

        public ScrollingRange ScrollingRange { get; private set; }
        public bool Auto { get; set; } = true;
        public bool SideMarginsEnabled { get; set; }
        public string MinValueSerializable { get; set; }

        public double MinValueInternal
        {
            get { return Auto || min == null ? ScrollingRange.Min : min.Value; }
            set { min = value; Auto = false; }
        }

        public double MaxValueInternal
        {
            get { return Auto || max == null ? ScrollingRange.Max : max.Value; }
            set { max = value; Auto = false; }
        }

        public void SetInternalMinMaxValues(double minValue, double maxValue)
        {
            MinValueInternal = minValue;
            MaxValueInternal = maxValue;
        }

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            SetInternalMinMaxValues(AxisValues.ToInternal(minValue), AxisValues.ToInternal(maxValue));
        }

        internal RangeInfo Info { get { return new RangeInfo(MinValueInternal, MaxValueInternal); } }
    }

    public class Axis
    {
        internal Axis(bool dates) { Range = new AxisRange(dates); }

        public AxisRange Range { get; private set; }
        public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
        public StripCollection Strips { get; } = new StripCollection();
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public AxisLabel Label { get; } = new AxisLabel();
        public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; } = DateTimeMeasurementUnit.Week;
        /// <summary>The unit PointToDiagram rounds dates to.</summary>
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Day;
        public bool GridSpacingAuto { get; set; } = true;
        public RectangleFillStyle InterlacedFillStyle { get; } = new RectangleFillStyle();
        public int MinorCount { get; set; }
        public AutoScaleBreaks AutoScaleBreaks { get; } = new AutoScaleBreaks();
        public ScaleBreakOptions ScaleBreakOptions { get; } = new ScaleBreakOptions();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public GridLines GridLines { get; } = new GridLines();
        public string VisibleInPanesSerializable { get; set; }
    }

    /// <summary>The argument axis: one row per argument, drawn top down.</summary>
    public class AxisX : Axis { internal AxisX() : base(false) { } }

    /// <summary>The value axis of the Gantt diagram, a date axis drawn left to right.</summary>
    public class AxisY : Axis { internal AxisY() : base(true) { } }

    public class XYDiagramPaneBase
    {
        /// <summary>The pane's rectangle in the chart as last laid out.</summary>
        internal Rectangle lastMappingBounds;
    }

    public class XYDiagramDefaultPane : XYDiagramPaneBase
    {
        public ScrollBarOptions ScrollBarOptions { get; } = new ScrollBarOptions();
        public Color BackColor { get; set; } = Color.White;
        public Shadow Shadow { get; } = new Shadow();
        public int SizeInPixels { get; set; }
        public PaneSizeMode SizeMode { get; set; }
    }

    public class DiagramCoordinates
    {
        /// <summary>Default (no ticks) when the point is outside the pane.</summary>
        public DateTime DateTimeValue { get; internal set; }
    }

    public class Diagram : ISupportInitialize
    {
        internal ChartControl Chart;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GanttDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public XYDiagramDefaultPane DefaultPane { get; } = new XYDiagramDefaultPane();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public bool EnableScrolling { get; set; }
        public int PaneDistance { get; set; }

        public DiagramCoordinates PointToDiagram(Point p)
        {
            DiagramCoordinates result = new DiagramCoordinates();
            if (Chart == null) return result;
            Rectangle pane = Chart.LayoutChart();
            if (!pane.Contains(p)) return result;
            double value = AxisY.Range.MinValueInternal + (p.X - pane.Left) * (AxisY.Range.MaxValueInternal - AxisY.Range.MinValueInternal) / pane.Width;
            DateTime date = DateTime.FromOADate(value);
            DateTime day = date.AddHours(12).Date;
            switch (AxisY.DateTimeMeasureUnit)
            {
                case DateTimeMeasurementUnit.Week: date = day.AddDays(-(((int)day.DayOfWeek + 6) % 7)); break;
                case DateTimeMeasurementUnit.Month: date = new DateTime(date.Year, date.Month, 1); break;
                case DateTimeMeasurementUnit.Year: date = new DateTime(date.Year, 1, 1); break;
                default: date = day; break;
            }
            result.DateTimeValue = date;
            return result;
        }
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public bool Visible { get; set; } = true;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RangeBarSeriesLabel : SeriesLabelBase { }

    public class SeriesViewBase : ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GanttSeriesView : SeriesViewBase
    {
        /// <summary>Bar thickness as a share of the row height.</summary>
        public double BarWidth { get; set; } = 0.6;
        public Color Color { get; set; }
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
        public Marker MinValueMarker { get; } = new Marker();
    }

    /// <summary>All series' bars of one argument lie on the same line, later series on top.</summary>
    public class OverlappedGanttSeriesView : GanttSeriesView { }
    public class SideBySideGanttSeriesView : GanttSeriesView { }

    public class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members) { foreach (string m in members) Add(m); }
    }

    public class SeriesBase
    {
        public SeriesLabelBase Label { get; set; } = new RangeBarSeriesLabel();
        public SeriesViewBase View { get; set; } = new OverlappedGanttSeriesView();
        /// <summary>Member of each data item giving its row.</summary>
        public string ArgumentDataMember { get; set; }
        /// <summary>For a Gantt series, the members giving each bar's start and end.</summary>
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
        public ScaleType ValueScaleType { get; set; } = ScaleType.DateTime;
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        public string Name { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SeriesCollection : Collection<Series>
    {
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }
    }

    public class ChartScrollEventArgs : EventArgs
    {
        internal ChartScrollEventArgs(RangeInfo oldX, RangeInfo oldY)
        {
            OldAxisXRange = oldX;
            OldAxisYRange = oldY;
        }

        public RangeInfo OldAxisXRange { get; private set; }
        public RangeInfo OldAxisYRange { get; private set; }
    }

    public class ChartZoomEventArgs : EventArgs
    {
        internal ChartZoomEventArgs(RangeInfo oldY) { OldAxisYRange = oldY; }

        public RangeInfo OldAxisYRange { get; private set; }
    }

    public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);
    public delegate void ChartZoomEventHandler(object sender, ChartZoomEventArgs e);
}

namespace DevExpress.XtraCharts.Printing
{
    public enum PrintSizeMode { None, Stretch, Zoom }
}
