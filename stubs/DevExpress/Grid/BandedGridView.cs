// Stand-in for DevExpress XtraGrid banded view (not served): a grid view whose columns are grouped under band captions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; internal set; }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view) { }
        public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];
    }

    public class OptionsBand
    {
        public bool AllowPress { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class GridBand : Component
    {
        string caption = "";
        bool visible = true;

        public GridBand() { Columns = new GridBandColumnCollection(this); }

        internal BandedGridView View { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; View?.OnColumnsChanged(); } }
        public bool Visible { get => visible; set { visible = value; View?.OnColumnsChanged(); } }
        public GridBandColumnCollection Columns { get; }
        public OptionsBand OptionsBand { get; } = new OptionsBand();

        public override string ToString() => caption;
    }

    public class GridBandColumnCollection : CollectionBase
    {
        readonly GridBand band;

        public GridBandColumnCollection(GridBand band) { this.band = band; }

        public BandedGridColumn this[int index] => (BandedGridColumn)List[index];

        public void Add(BandedGridColumn column)
        {
            column.OwnerBand?.Columns.List.Remove(column);
            List.Add(column);
        }

        protected override void OnInsertComplete(int index, object value) { ((BandedGridColumn)value).OwnerBand = band; band.View?.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((BandedGridColumn)value).OwnerBand = null; band.View?.OnColumnsChanged(); }
    }

    public class GridBandCollection : CollectionBase
    {
        readonly BandedGridView view;

        public GridBandCollection(BandedGridView view) { this.view = view; }

        public GridBand this[int index] => (GridBand)List[index];
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) List.Add(b); }

        protected override void OnInsertComplete(int index, object value) { ((GridBand)value).View = view; view.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridBand)value).View = null; view.OnColumnsChanged(); }
    }

    public class BandedGridViewAppearances : GridViewAppearances { }

    public class BandedGridOptionsView : GridOptionsView { }

    public class BandedGridOptionsCustomization : GridOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }

    public class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this); }

        protected override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);
        protected override GridOptionsView CreateOptionsView() => new BandedGridOptionsView();
        protected override GridOptionsCustomization CreateOptionsCustomization() => new BandedGridOptionsCustomization();
        protected override GridViewAppearances CreateAppearance() => new BandedGridViewAppearances();

        public GridBandCollection Bands { get; }
        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;
        public new BandedGridOptionsView OptionsView => (BandedGridOptionsView)base.OptionsView;
        public new BandedGridOptionsCustomization OptionsCustomization => (BandedGridOptionsCustomization)base.OptionsCustomization;
        public new BandedGridViewAppearances Appearance => (BandedGridViewAppearances)base.Appearance;

        IEnumerable<GridBand> ShownBands => Bands.Cast<GridBand>().Where(b => b.Visible);

        // Band by band, each band's shown columns in their order.
        internal override IEnumerable<GridColumn> GetDisplayColumns() =>
            Bands.Count == 0 ? base.GetDisplayColumns()
            : ShownBands.SelectMany(b => b.Columns.Cast<GridColumn>().Where(c => c.Visible && Columns.Contains(c)));

        bool ShowsBandCaptions => ShownBands.Any(b => b.Caption.Length > 0);

        internal override void LayoutHeader(GridSurface surface)
        {
            int single = (surface.ColumnHeadersDefaultCellStyle.Font ?? surface.Font).Height + 9;
            surface.ColumnHeadersHeight = ShowsBandCaptions ? 2 * single : single;
        }

        // The upper half of a column header shows its band's caption across the band's columns.
        internal override void PaintHeader(DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 || !ShowsBandCaptions) return;
            var column = Surface.Columns[e.ColumnIndex].Tag as BandedGridColumn;
            GridBand band = column?.OwnerBand;
            if (band == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
            Rectangle cell = e.CellBounds;
            var lower = new Rectangle(cell.X + 2, cell.Y + cell.Height / 2, cell.Width - 4, cell.Height - cell.Height / 2);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, lower, e.CellStyle.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (column.SortOrder != Data.ColumnSortOrder.None)
            {
                int x = cell.Right - 10, y = lower.Y + lower.Height / 2;
                Point[] glyph = column.SortOrder == Data.ColumnSortOrder.Ascending
                    ? new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 2) }
                    : new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) };
                e.Graphics.FillPolygon(SystemBrushes.ControlDarkDark, glyph);
            }
            Rectangle bandRect = Rectangle.Empty;
            foreach (BandedGridColumn c in band.Columns)
            {
                if (c.SurfaceColumn == null || c.SurfaceColumn.DataGridView != Surface) continue;
                Rectangle r = Surface.GetColumnDisplayRectangle(c.SurfaceColumn.Index, false);
                if (!r.IsEmpty) bandRect = bandRect.IsEmpty ? r : Rectangle.Union(bandRect, r);
            }
            if (bandRect.IsEmpty) bandRect = cell;
            bandRect = new Rectangle(bandRect.X, cell.Y, bandRect.Width, cell.Height / 2);
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(Rectangle.Intersect(cell, bandRect));
            using (var back = new SolidBrush(SystemColors.Control)) e.Graphics.FillRectangle(back, bandRect);
            ControlPaint.DrawBorder3D(e.Graphics, bandRect, Border3DStyle.Etched);
            TextRenderer.DrawText(e.Graphics, band.Caption, e.CellStyle.Font, bandRect, SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Graphics.Clip = clip;
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    // The namespace is imported by the program; no card view type is used.
    internal static class CardViewNamespace { }
}
