// Stand-in for DevExpress XtraGrid columns (not served): a column is a field name, an editor and display settings.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FilterPopupMode { Default, List, CheckedList, Date }
    public enum AutoFilterCondition { Default, Like, Equals, Contains }

    public class OptionsColumn
    {
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public FilterPopupMode FilterPopupMode { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnCheck { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnDateChange { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class GridColumn : Component
    {
        string fieldName = "", caption = "";
        bool visible = true;
        int visibleIndex = -1, width = 75, minWidth = 20;
        RepositoryItem columnEdit;
        ColumnSortOrder sortOrder;
        internal ColumnView view;
        internal DataGridViewColumn SurfaceColumn;

        public string Name { get; set; }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }

        // The position among the shown columns (-1 when hidden); setting it shows the column there.
        public int VisibleIndex
        {
            get => view != null ? view.GetVisibleIndex(this) : (visible ? visibleIndex : -1);
            set { visibleIndex = value; visible = value >= 0; Changed(); }
        }

        internal int VisibleIndexSetting => visibleIndex;

        public int Width
        {
            get => SurfaceColumn != null ? SurfaceColumn.Width : width;
            set
            {
                width = Math.Max(value, minWidth);
                if (SurfaceColumn != null) SurfaceColumn.Width = Math.Max(width, SurfaceColumn.MinimumWidth);
            }
        }

        internal int StoredWidth { get => width; set => width = value; }

        public int MinWidth { get => minWidth; set { minWidth = Math.Max(0, value); Changed(); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; view?.InvalidateView(); } }
        public UnboundColumnType UnboundType { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public int AbsoluteIndex => view != null ? view.Columns.IndexOf(this) : -1;

        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set { if (view != null) view.SetSortOrder(this, value); else sortOrder = value; }
        }

        internal void SetSortOrderCore(ColumnSortOrder order) => sortOrder = order;

        // Header text: the caption, else the field name.
        public string GetTextCaption() => caption.Length > 0 ? caption : (fieldName.Length > 0 ? fieldName : Name ?? "");

        void Changed() => view?.OnColumnsChanged();

        public override string ToString() => GetTextCaption();
    }

    public class GridColumnCollection : CollectionBase
    {
        readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[int index] => (GridColumn)List[index];

        public GridColumn this[string fieldName]
        {
            get { foreach (GridColumn c in List) if (c.FieldName == fieldName) return c; return null; }
        }

        public int Add(GridColumn column) => List.Contains(column) ? List.IndexOf(column) : List.Add(column);
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
        public int IndexOf(GridColumn column) => List.IndexOf(column);
        public bool Contains(GridColumn column) => List.Contains(column);

        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).view = view; view.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((GridColumn)value).view = null; view.OnColumnsChanged(); }
        protected override void OnClear() { foreach (GridColumn c in List) c.view = null; }
        protected override void OnClearComplete() => view.OnColumnsChanged();
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : CollectionBase
    {
        readonly ColumnView view;

        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public GridColumnSortInfo this[int index] => (GridColumnSortInfo)List[index];
        public void AddRange(GridColumnSortInfo[] infos) { foreach (GridColumnSortInfo i in infos) view.SetSortOrder(i.Column, i.SortOrder, true); }
        internal void Set(GridColumn column, ColumnSortOrder order, bool keepOthers)
        {
            if (!keepOthers) InnerList.Clear();
            for (int i = InnerList.Count - 1; i >= 0; i--) if (this[i].Column == column) InnerList.RemoveAt(i);
            if (order != ColumnSortOrder.None) InnerList.Add(new GridColumnSortInfo(column, order));
        }
    }
}
