// Stand-in for DevExpress XtraCharts (not served): a chart control that draws a Gantt diagram with GDI+.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Rows are the arguments of the data items (AxisX, top down), the value axis runs left to right over dates
    /// (AxisY). Each series draws one bar per item from its first to its second value member. Scroll bars and the
    /// mouse wheel scroll (Scroll event); Ctrl with the wheel zooms the dates (Zoom event).
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private const int ScrollSteps = 10000;
        private readonly HScrollBar hBar = new HScrollBar { Visible = false, Maximum = ScrollSteps };
        private readonly VScrollBar vBar = new VScrollBar { Visible = false, Maximum = ScrollSteps };
        private Diagram diagram;
        private object dataSource;
        private int initCount;

        private class Bar
        {
            public int Series, Row;
            public double Start, End;
        }

        public ChartControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            hBar.Scroll += (s, e) => ScrollTo(true, hBar.Value);
            vBar.Scroll += (s, e) => ScrollTo(false, vBar.Value);
            Controls.Add(hBar);
            Controls.Add(vBar);
        }

        public event ChartScrollEventHandler Scroll;
        public event ChartZoomEventHandler Zoom;

        public Diagram Diagram
        {
            get { return diagram; }
            set { diagram = value; if (value != null) value.Chart = this; Invalidate(); }
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public Legend Legend { get; } = new Legend();
        public string AppearanceName { get; set; }
        public string PaletteName { get; set; }
        public int PaletteBaseColorNumber { get; set; }
        public SeriesSelectionMode RuntimeSeriesSelectionMode { get; set; }
        public int SideBySideBarDistanceFixed { get; set; }
        public bool SideBySideEqualBarWidth { get; set; }

        public Series[] SeriesSerializable
        {
            get { return new List<Series>(Series).ToArray(); }
            set { Series.Clear(); Series.AddRange(value); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Invalidate(); }
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) Invalidate();
        }

        public void RefreshData() { Invalidate(); }

        private GanttDiagram Gantt { get { return diagram as GanttDiagram; } }

        private static object GetMember(object item, string member)
        {
            if (string.IsNullOrEmpty(member)) return null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(member, false);
            return p != null ? p.GetValue(item) : null;
        }

        /// <summary>Reads the data: the row labels in order of first appearance, and each series' bars.</summary>
        private List<Bar> GetBars(List<string> rows)
        {
            List<Bar> bars = new List<Bar>();
            IEnumerable items = dataSource as IEnumerable;
            if (items == null) return bars;
            for (int s = 0; s < Series.Count; s++)
                foreach (object item in items)
                {
                    string arg = Convert.ToString(GetMember(item, Series[s].ArgumentDataMember), CultureInfo.CurrentCulture) ?? "";
                    int row = rows.IndexOf(arg);
                    if (row < 0) { rows.Add(arg); row = rows.Count - 1; }
                    if (Series[s].ValueDataMembers.Count < 2) continue;
                    object start = GetMember(item, Series[s].ValueDataMembers[0]), end = GetMember(item, Series[s].ValueDataMembers[1]);
                    if (start != null && end != null)
                        bars.Add(new Bar { Series = s, Row = row, Start = AxisValues.ToInternal(start), End = AxisValues.ToInternal(end) });
                }
            return bars;
        }

        /// <summary>Sets the automatic ranges from the data, places the scroll bars and returns the pane.</summary>
        internal Rectangle LayoutChart()
        {
            GanttDiagram d = Gantt;
            List<string> rows = new List<string>();
            List<Bar> bars = GetBars(rows);
            ScrollingRange xs = d.AxisX.Range.ScrollingRange, ys = d.AxisY.Range.ScrollingRange;
            xs.AutoMin = -0.5;
            xs.AutoMax = Math.Max(1, rows.Count) - 0.5;

            double min = double.MaxValue, max = double.MinValue;
            List<object> values = new List<object>();
            foreach (ConstantLine l in d.AxisY.ConstantLines) values.Add(l.AxisValue);
            foreach (Strip s in d.AxisY.Strips) { values.Add(s.MinLimit.AxisValue); values.Add(s.MaxLimit.AxisValue); }
            foreach (object v in values)
                if (v != null) { min = Math.Min(min, AxisValues.ToInternal(v)); max = Math.Max(max, AxisValues.ToInternal(v)); }
            foreach (Bar b in bars) { min = Math.Min(min, b.Start); max = Math.Max(max, b.End); }
            if (min > max) { min = DateTime.Today.ToOADate(); max = min + 30; }
            ys.AutoMin = Math.Floor(min);
            ys.AutoMax = Math.Max(Math.Ceiling(max), ys.AutoMin + 1);

            int bar = d.EnableScrolling ? d.DefaultPane.ScrollBarOptions.BarThickness : 0;
            Rectangle pane = new Rectangle(d.Margins.Left, d.Margins.Top,
                Math.Max(1, Width - d.Margins.Left - d.Margins.Right - bar), Math.Max(1, Height - d.Margins.Top - d.Margins.Bottom));
            d.DefaultPane.lastMappingBounds = pane;
            PlaceScrollBar(hBar, d.AxisY.Range, new Rectangle(pane.Left, Height - bar, pane.Width, bar), d.EnableScrolling);
            PlaceScrollBar(vBar, d.AxisX.Range, new Rectangle(pane.Right, pane.Top, bar, pane.Height), d.EnableScrolling);
            return pane;
        }

        private static void PlaceScrollBar(ScrollBar sb, AxisRange range, Rectangle bounds, bool enabled)
        {
            double total = range.ScrollingRange.Max - range.ScrollingRange.Min, visible = range.MaxValueInternal - range.MinValueInternal;
            sb.Visible = enabled && visible < total;
            if (!sb.Visible) return;
            sb.Bounds = bounds;
            sb.LargeChange = Math.Max(1, (int)(ScrollSteps * visible / total));
            sb.Value = Math.Max(0, Math.Min(ScrollSteps - sb.LargeChange + 1, (int)(ScrollSteps * (range.MinValueInternal - range.ScrollingRange.Min) / total)));
        }

        private void ScrollTo(bool dates, int value)
        {
            AxisRange range = dates ? Gantt.AxisY.Range : Gantt.AxisX.Range;
            double min = range.ScrollingRange.Min + value * (range.ScrollingRange.Max - range.ScrollingRange.Min) / ScrollSteps;
            SetRange(range, min, min + range.MaxValueInternal - range.MinValueInternal, false);
        }

        private void SetRange(AxisRange range, double min, double max, bool zoom)
        {
            RangeInfo oldX = Gantt.AxisX.Range.Info, oldY = Gantt.AxisY.Range.Info;
            range.SetInternalMinMaxValues(min, max);
            if (zoom) Zoom?.Invoke(this, new ChartZoomEventArgs(oldY));
            else Scroll?.Invoke(this, new ChartScrollEventArgs(oldX, oldY));
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Gantt == null || !Gantt.EnableScrolling) return;
            AxisRange y = Gantt.AxisY.Range, x = Gantt.AxisX.Range;
            double step = e.Delta > 0 ? -1 : 1;
            if ((ModifierKeys & Keys.Control) != 0)
            {
                double width = (y.MaxValueInternal - y.MinValueInternal) * (step > 0 ? 1.25 : 0.8);
                SetRange(y, y.MinValueInternal, y.MinValueInternal + Math.Max(1, width), true);
            }
            else if ((ModifierKeys & Keys.Shift) != 0)
                SetRange(y, y.MinValueInternal + step * 7, y.MaxValueInternal + step * 7, false);
            else if (step > 0 ? x.MaxValueInternal < x.ScrollingRange.Max : x.MinValueInternal > x.ScrollingRange.Min)
                SetRange(x, x.MinValueInternal + step, x.MaxValueInternal + step, false);
        }

        protected override void OnResize(EventArgs e)
        {
            if (Gantt != null) LayoutChart();
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GanttDiagram d = Gantt;
            if (d == null) return;
            Rectangle pane = LayoutChart();
            List<string> rows = new List<string>();
            List<Bar> bars = GetBars(rows);
            Graphics g = e.Graphics;
            double yMin = d.AxisY.Range.MinValueInternal, yMax = d.AxisY.Range.MaxValueInternal;
            double xMin = d.AxisX.Range.MinValueInternal, xMax = d.AxisX.Range.MaxValueInternal;
            if (yMax <= yMin || xMax <= xMin) return;
            Func<double, float> toX = v => (float)(pane.Left + (v - yMin) * pane.Width / (yMax - yMin));
            float rowHeight = (float)(pane.Height / (xMax - xMin));
            Func<int, float> toY = row => (float)(pane.Top + (row - xMin) * rowHeight);

            using (Brush back = new SolidBrush(d.DefaultPane.BackColor)) g.FillRectangle(back, pane);
            g.SetClip(pane);
            foreach (Strip s in d.AxisY.Strips)
                if (s.MinLimit.AxisValue != null && s.MaxLimit.AxisValue != null)
                    using (Brush brush = new SolidBrush(s.Color))
                    {
                        float x1 = toX(AxisValues.ToInternal(s.MinLimit.AxisValue)), x2 = toX(AxisValues.ToInternal(s.MaxLimit.AxisValue));
                        g.FillRectangle(brush, x1, pane.Top, x2 - x1, pane.Height);
                    }
            List<KeyValuePair<float, string>> ticks = GetTicks(d.AxisY, yMin, yMax, toX);
            foreach (KeyValuePair<float, string> t in ticks) g.DrawLine(Pens.Gainsboro, t.Key, pane.Top, t.Key, pane.Bottom);
            DrawConstantLines(g, d, pane, toX, true);
            foreach (Bar b in bars)
            {
                GanttSeriesView view = Series[b.Series].View as GanttSeriesView ?? new OverlappedGanttSeriesView();
                Color color = view.Color.IsEmpty ? Color.SteelBlue : view.Color;
                float height = (float)(view.BarWidth * rowHeight), x1 = toX(b.Start), x2 = toX(b.End);
                RectangleF r = new RectangleF(x1, toY(b.Row) + (rowHeight - height) / 2, Math.Max(1, x2 - x1), height);
                HatchFillOptions hatch = view.FillStyle.Options as HatchFillOptions;
                using (Brush brush = view.FillStyle.FillMode == FillMode.Hatch && hatch != null ? new HatchBrush(hatch.HatchStyle, color, hatch.Color2) : (Brush)new SolidBrush(color))
                using (Pen pen = new Pen(ControlPaint.Dark(color)))
                {
                    g.FillRectangle(brush, r);
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                }
            }
            DrawConstantLines(g, d, pane, toX, false);
            g.ResetClip();
            g.DrawRectangle(Pens.Gray, pane);

            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
                for (int i = 0; i < rows.Count; i++)
                    if (toY(i) >= pane.Top - 1 && toY(i) + rowHeight <= pane.Bottom + 1)
                        g.DrawString(rows[i], Font, Brushes.Black, new RectangleF(2, toY(i), pane.Left - 6, rowHeight), format);
            int angle = d.AxisY.Label.Angle;
            using (StringFormat format = new StringFormat { Alignment = angle == 0 ? StringAlignment.Center : StringAlignment.Far, LineAlignment = angle == 0 ? StringAlignment.Near : StringAlignment.Center })
                foreach (KeyValuePair<float, string> t in ticks)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(t.Key, pane.Bottom + 3);
                    g.RotateTransform(-angle);
                    g.DrawString(t.Value, Font, Brushes.Black, 0, 0, format);
                    g.Restore(state);
                }
        }

        private static void DrawConstantLines(Graphics g, GanttDiagram d, Rectangle pane, Func<double, float> toX, bool behind)
        {
            foreach (ConstantLine l in d.AxisY.ConstantLines)
                if (l.ShowBehind == behind && l.AxisValue != null)
                    using (Pen pen = new Pen(l.Color, l.LineStyle.Thickness))
                    {
                        pen.DashStyle = l.LineStyle.DashStyle == DashStyle.Dash ? System.Drawing.Drawing2D.DashStyle.Dash
                            : l.LineStyle.DashStyle == DashStyle.Dot ? System.Drawing.Drawing2D.DashStyle.Dot
                            : l.LineStyle.DashStyle == DashStyle.DashDot ? System.Drawing.Drawing2D.DashStyle.DashDot : System.Drawing.Drawing2D.DashStyle.Solid;
                        float x = toX(AxisValues.ToInternal(l.AxisValue));
                        g.DrawLine(pen, x, pane.Top, x, pane.Bottom);
                    }
        }

        /// <summary>Grid positions at the axis' grid alignment unit, thinned to keep labels apart.</summary>
        private List<KeyValuePair<float, string>> GetTicks(Axis axis, double min, double max, Func<double, float> toX)
        {
            List<KeyValuePair<float, string>> ticks = new List<KeyValuePair<float, string>>();
            DateTime t = DateTime.FromOADate(min).Date;
            switch (axis.DateTimeGridAlignment)
            {
                case DateTimeMeasurementUnit.Week: t = t.AddDays((8 - (int)t.DayOfWeek) % 7); break;
                case DateTimeMeasurementUnit.Month: t = new DateTime(t.Year, t.Month, 1).AddMonths(1); break;
                case DateTimeMeasurementUnit.Year: t = new DateTime(t.Year + 1, 1, 1); break;
            }
            Func<DateTime, DateTime> next = axis.DateTimeGridAlignment == DateTimeMeasurementUnit.Day ? (Func<DateTime, DateTime>)(v => v.AddDays(1))
                : axis.DateTimeGridAlignment == DateTimeMeasurementUnit.Week ? (v => v.AddDays(7))
                : axis.DateTimeGridAlignment == DateTimeMeasurementUnit.Month ? (v => v.AddMonths(1)) : (Func<DateTime, DateTime>)(v => v.AddYears(1));
            string format = string.IsNullOrEmpty(axis.DateTimeOptions.FormatString) ? "d" : axis.DateTimeOptions.FormatString;
            float last = float.MinValue, spacing = axis.Label.Angle == 0 ? 70 : Font.Height + 4;
            for (; t.ToOADate() <= max; t = next(t))
            {
                float x = toX(t.ToOADate());
                if (x - last < spacing) continue;
                ticks.Add(new KeyValuePair<float, string>(x, t.ToString(format, CultureInfo.CurrentCulture)));
                last = x;
            }
            return ticks;
        }
    }
}
