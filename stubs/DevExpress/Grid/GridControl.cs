// Stand-in for DevExpress XtraGrid (not served): grid control hosting a DataGridView that its main view drives.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnFilterMode { Value, DisplayText }

    public class GridControl : Control, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;
        internal const int NewItemRowHandle = int.MinValue + 1;

        internal readonly GridSurface Surface;
        BaseView mainView;
        object dataSource;
        string dataMember = "";
        ToolTipController toolTipController;
        ControlNavigator navigator;
        int initCount, updateCount;
        bool loaded;

        public GridControl()
        {
            Surface = new GridSurface(this) { Dock = DockStyle.Fill };
            Controls.Add(Surface);
            ViewCollection = new ViewRepositoryCollection();
        }

        protected override Size DefaultSize => new Size(400, 200);

        public BaseView MainView
        {
            get => mainView;
            set
            {
                if (mainView == value) return;
                mainView?.Detach();
                mainView = value;
                if (value == null) return;
                value.GridControl = this;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.Attach();
            }
        }

        public BaseView FocusedView => mainView;
        public ViewRepositoryCollection ViewCollection { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ControlNavigator EmbeddedNavigator => navigator ?? (navigator = new ControlNavigator());
        public bool ShowOnlyPredefinedDetails { get; set; }
        public object MenuManager { get; set; }

        public ToolTipController ToolTipController
        {
            get => toolTipController;
            set { toolTipController?.RemoveClientControl(this); toolTipController = value; value?.AddClientControl(this); }
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; OnDataSourceChanged(); }
        }

        public string DataMember
        {
            get => dataMember;
            set { dataMember = value ?? ""; OnDataSourceChanged(); }
        }

        public event KeyEventHandler ProcessGridKey;
        public event EventHandler Load;

        internal bool IsInitializing => initCount > 0;

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0) OnDataSourceChanged();
        }

        public void BeginUpdate() { updateCount++; Surface.SuspendLayout(); }

        public void EndUpdate()
        {
            if (updateCount == 0) return;
            Surface.ResumeLayout();
            if (--updateCount == 0) mainView?.RefreshData();
        }

        public void RefreshDataSource() => OnDataSourceChanged();

        public BaseView GetViewAt(Point point) => ClientRectangle.Contains(point) ? mainView : null;

        void OnDataSourceChanged()
        {
            if (!IsInitializing) (mainView as ColumnView)?.OnDataSourceChanged();
        }

        internal bool RaiseProcessGridKey(KeyEventArgs e)
        {
            ProcessGridKey?.Invoke(this, e);
            return e.Handled;
        }

        internal void RaiseKeyDown(KeyEventArgs e) => OnKeyDown(e);
        internal void RaiseMouseDown(MouseEventArgs e) => OnMouseDown(e);
        internal void RaiseMouseUp(MouseEventArgs e) => OnMouseUp(e);
        internal void RaiseMouseMove(MouseEventArgs e) => OnMouseMove(e);
        internal void RaiseMouseLeave() => OnMouseLeave(EventArgs.Empty);
        internal void RaiseClick(MouseEventArgs e) { OnClick(e); OnMouseClick(e); }
        internal void RaiseDoubleClick(MouseEventArgs e) { OnDoubleClick(e); OnMouseDoubleClick(e); }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (loaded) return;
            loaded = true;
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Surface.Focus();
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            Surface.Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            (mainView as GridView)?.OnGridLeave();
        }

        // Keys typed in the in-place editor (a child of this control).
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (mainView is GridView view && view.HandleEditorKey(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    // The grid's drawing surface: a virtual-mode DataGridView whose rows, cells, keys and clicks the main view handles.
    internal class GridSurface : DataGridView
    {
        readonly GridControl grid;

        public GridSurface(GridControl grid)
        {
            this.grid = grid;
            VirtualMode = true;
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            ShowCellToolTips = false;
            ShowCellErrors = true;
            BorderStyle = System.Windows.Forms.BorderStyle.None;
            BackgroundColor = SystemColors.Window;
            RowHeadersWidth = 24;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        GridView View => grid.MainView as GridView;

        internal Point ToGrid(Point p) => new Point(p.X + Left, p.Y + Top);

        MouseEventArgs ToGrid(MouseEventArgs e)
        {
            Point p = ToGrid(e.Location);
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e) { base.OnCellValueNeeded(e); View?.SurfaceValueNeeded(e); }
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e) { base.OnCellFormatting(e); View?.SurfaceFormatting(e); }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) { base.OnCellPainting(e); if (!e.Handled) View?.SurfacePainting(e); }
        protected override void OnCellErrorTextNeeded(DataGridViewCellErrorTextNeededEventArgs e) { base.OnCellErrorTextNeeded(e); View?.SurfaceErrorText(e); }
        protected override void OnScroll(ScrollEventArgs e) { View?.CloseEditor(); base.OnScroll(e); }
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e) { View?.CloseEditor(); base.OnColumnWidthChanged(e); Invalidate(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            grid.RaiseMouseDown(ToGrid(e));
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (View != null && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader))
            {
                if (!Focused && !(View.IsEditorFocused)) Focus();
                View.SurfaceMouseDown(e, hit);
                return;
            }
            if (hit.Type == DataGridViewHitTestType.ColumnHeader) View?.CloseEditor();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            grid.RaiseMouseUp(ToGrid(e));
            View?.SurfaceMouseUp(e, HitTest(e.X, e.Y));
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Invalidate(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Invalidate(); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); grid.RaiseMouseMove(ToGrid(e)); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); grid.RaiseMouseLeave(); }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); grid.RaiseClick(ToGrid(e)); }
        protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); grid.RaiseDoubleClick(ToGrid(e)); }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (e.Button == MouseButtons.Left) View?.SurfaceHeaderClick(e.ColumnIndex);
        }

        // Navigation keys: the view handles them (after the key events) so the DataGridView never moves on its own.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (View != null && GridView.IsNavigationKey(keyData) && View.HandleGridKey(new KeyEventArgs(keyData))) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (View == null) { base.OnKeyDown(e); return; }
            if (!GridView.IsNavigationKey(e.KeyData)) View.HandleGridKey(e);
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled) View?.SurfaceKeyPress(e);
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] => (BaseView)List[index];
        public int Add(BaseView view) => List.Add(view);
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) if (!List.Contains(v)) List.Add(v); }
        public bool Contains(BaseView view) => List.Contains(view);
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAllOptions { get; set; }
    }

    public class OptionsLayoutGrid
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public class StyleFormatCondition { }

    public class StyleFormatConditionCollection : CollectionBase
    {
        public StyleFormatCondition this[int index] => (StyleFormatCondition)List[index];
        public void AddRange(StyleFormatCondition[] conditions) { foreach (StyleFormatCondition c in conditions) List.Add(c); }
    }
}
