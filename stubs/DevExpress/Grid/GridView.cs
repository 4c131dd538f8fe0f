// Stand-in for DevExpress XtraGrid grid view (not served): shows a column view in the grid's DataGridView, with in-place editors from repository items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum NewItemRowPosition { None, Top, Bottom }

    public class GridViewAppearances
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowPreviewLines { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public EditorShowMode EditorShowMode { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool AutoUpdateTotalSummary { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool KeepGroupExpandedOnSorting { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool EnterMoveNextColumn { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; } = true;
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class GridMenuEventArgs : EventArgs
    {
        public GridMenuEventArgs(Point point, GridHitInfo hitInfo) { Point = point; HitInfo = hitInfo; }
        public Point Point { get; }
        public GridHitInfo HitInfo { get; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class GridView : ColumnView
    {
        readonly GridOptionsView optionsView;
        readonly GridOptionsCustomization optionsCustomization;
        readonly GridViewAppearances appearance;
        List<GridColumn> displayColumns = new List<GridColumn>();
        BaseEdit editor;
        int editorRow;
        GridColumn editorColumn;
        object editorValue;
        bool posting, conversionError, editOnMouseUp;
        int anchorRow = GridControl.InvalidRowHandle;
        string searchText = "";
        DateTime searchTime;

        public GridView()
        {
            optionsView = CreateOptionsView();
            optionsCustomization = CreateOptionsCustomization();
            appearance = CreateAppearance();
        }

        protected virtual GridOptionsView CreateOptionsView() => new GridOptionsView();
        protected virtual GridOptionsCustomization CreateOptionsCustomization() => new GridOptionsCustomization();
        protected virtual GridViewAppearances CreateAppearance() => new GridViewAppearances();

        public GridOptionsView OptionsView => optionsView;
        public GridOptionsCustomization OptionsCustomization => optionsCustomization;
        public GridViewAppearances Appearance => appearance;
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public BorderStyles BorderStyle { get; set; }
        public string PaintStyleName { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FixedLineWidth { get; set; } = 2;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool SynchronizeClones { get; set; } = true;

        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event GridMenuEventHandler ShowGridMenu;

        internal override bool IsMultiSelect => OptionsSelection.MultiSelect;
        internal override bool AutoFocusNewRow => OptionsNavigation.AutoFocusNewRow;
        internal override bool AutoPopulateColumns => OptionsBehavior.AutoPopulateColumns;
        internal override bool HasNewItemRow =>
            OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.AllowAddRows != DefaultBoolean.False
            && DataList is System.ComponentModel.IBindingList bl && bl.AllowNew;

        #region layout

        internal override void Attach()
        {
            LayoutColumns();
            OnDataSourceChanged();
        }

        internal override void Detach()
        {
            HideEditor();
            GridSurface s = GridControl?.Surface;
            if (s == null) return;
            foreach (GridColumn c in displayColumns) { c.StoredWidth = c.Width; c.SurfaceColumn = null; }
            displayColumns.Clear();
            s.Columns.Clear();
        }

        protected override void OnEndInit()
        {
            if (Surface == null) return;
            LayoutColumns();
            OnDataSourceChanged();
        }

        internal override void OnColumnsChanged() => LayoutColumns();

        // The shown columns, in display order.
        internal virtual IEnumerable<GridColumn> GetDisplayColumns() =>
            Columns.Cast<GridColumn>().Where(c => c.Visible).Select((c, i) => new { c, i })
                .OrderBy(x => x.c.VisibleIndexSetting < 0 ? int.MaxValue : x.c.VisibleIndexSetting).ThenBy(x => x.i).Select(x => x.c);

        internal override int GetVisibleIndex(GridColumn column) =>
            (Surface != null ? displayColumns : GetDisplayColumns().ToList()).IndexOf(column);

        internal override GridColumn FirstFocusableColumn => displayColumns.FirstOrDefault(c => c.OptionsColumn.AllowFocus) ?? base.FirstFocusableColumn;

        internal void LayoutColumns()
        {
            GridSurface s = Surface;
            if (s == null || IsLoading) return;
            HideEditor();
            foreach (GridColumn c in displayColumns) { c.StoredWidth = c.Width; c.SurfaceColumn = null; }
            displayColumns = GetDisplayColumns().ToList();
            s.Columns.Clear();
            foreach (GridColumn c in displayColumns)
            {
                var dc = new DataGridViewTextBoxColumn
                {
                    HeaderText = c.OptionsColumn.ShowCaption ? c.GetTextCaption() : "",
                    Tag = c,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic,
                    MinimumWidth = Math.Max(2, c.MinWidth),
                    Resizable = c.OptionsColumn.AllowSize && OptionsCustomization.AllowColumnResizing ? DataGridViewTriState.True : DataGridViewTriState.False,
                };
                dc.Width = Math.Max(c.StoredWidth, dc.MinimumWidth);
                if (OptionsView.ColumnAutoWidth && !c.OptionsColumn.FixedWidth)
                {
                    dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dc.FillWeight = Math.Max(1, c.StoredWidth);
                }
                dc.HeaderCell.SortGlyphDirection = c.SortOrder == Data.ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : c.SortOrder == Data.ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                c.SurfaceColumn = dc;
                s.Columns.Add(dc);
            }
            s.RowHeadersVisible = OptionsView.ShowIndicator;
            if (!Appearance.Empty.BackColor.IsEmpty) s.BackgroundColor = Appearance.Empty.BackColor;
            LayoutHeader(s);
            SyncRows();
        }

        internal virtual void LayoutHeader(GridSurface surface) { }

        internal override void OnSortChanged()
        {
            foreach (GridColumn c in displayColumns)
                c.SurfaceColumn.HeaderCell.SortGlyphDirection = c.SortOrder == Data.ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : c.SortOrder == Data.ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
        }

        int SurfaceRowCount => RowCount + (HasNewItemRow ? 1 : 0);
        int ToSurfaceRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle ? (HasNewItemRow ? RowCount : -1) : (IsDataRow(rowHandle) ? rowHandle : -1);
        int ToRowHandle(int surfaceRow) => surfaceRow >= 0 && surfaceRow < RowCount ? surfaceRow
            : surfaceRow == RowCount && HasNewItemRow ? GridControl.NewItemRowHandle : GridControl.InvalidRowHandle;
        GridColumn ColumnAt(int surfaceColumn) => surfaceColumn >= 0 && surfaceColumn < displayColumns.Count ? displayColumns[surfaceColumn] : null;

        void SyncRows()
        {
            GridSurface s = Surface;
            if (s == null || s.Columns.Count == 0) return;
            if (s.RowCount != SurfaceRowCount) s.RowCount = SurfaceRowCount;
            SyncCurrentCell();
            s.Invalidate();
        }

        void SyncCurrentCell()
        {
            GridSurface s = Surface;
            if (s == null || s.Columns.Count == 0) return;
            int r = ToSurfaceRow(FocusedRowHandle);
            int c = FocusedColumn?.SurfaceColumn?.Index ?? (displayColumns.Count > 0 ? 0 : -1);
            try
            {
                if (r < 0 || r >= s.RowCount || c < 0) { if (s.CurrentCell != null) s.CurrentCell = null; }
                else if (s.CurrentCell == null || s.CurrentCell.RowIndex != r || s.CurrentCell.ColumnIndex != c) s.CurrentCell = s[c, r];
            }
            catch (InvalidOperationException) { }
        }

        internal override object OnBeforeDataRefresh() => editor != null && editorRow != GridControl.NewItemRowHandle ? ShownRow(editorRow) : null;

        internal override void OnDataRefreshed(int editedRowHandle)
        {
            if (editor != null && editorRow != GridControl.NewItemRowHandle)
            {
                if (editedRowHandle == GridControl.InvalidRowHandle) HideEditor();
                else editorRow = editedRowHandle;
            }
            SyncRows();
            PlaceEditor();
        }

        protected override void OnFocusedCellChanged()
        {
            SyncCurrentCell();
            InvalidateView();
        }

        internal override void InvalidateView() => Surface?.Invalidate();

        public override void InvalidateRow(int rowHandle)
        {
            GridSurface s = Surface;
            int r = ToSurfaceRow(rowHandle);
            if (s != null && r >= 0 && r < s.RowCount) s.InvalidateRow(r);
        }

        public void BestFitColumns()
        {
            GridSurface s = Surface;
            if (s == null) return;
            foreach (GridColumn c in displayColumns)
            {
                if (c.OptionsColumn.FixedWidth || c.SurfaceColumn.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) continue;
                s.AutoResizeColumn(c.SurfaceColumn.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
            }
        }

        #endregion

        #region cells on the surface

        internal void SurfaceValueNeeded(DataGridViewCellValueEventArgs e)
        {
            int h = ToRowHandle(e.RowIndex);
            GridColumn c = ColumnAt(e.ColumnIndex);
            e.Value = IsDataRow(h) && c != null ? GetRowCellDisplayText(h, c) : "";
        }

        static DataGridViewContentAlignment ToAlignment(HorzAlignment a) =>
            a == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
            : a == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;

        static void Apply(AppearanceObject a, DataGridViewCellStyle style)
        {
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty && a.BackColor.A > 0) style.BackColor = a.BackColor;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty && a.ForeColor.A > 0) style.ForeColor = a.ForeColor;
            if (a.Options.UseFont) style.Font = a.Font;
        }

        internal void SurfaceFormatting(DataGridViewCellFormattingEventArgs e)
        {
            int h = ToRowHandle(e.RowIndex);
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null) return;
            DataGridViewCellStyle style = e.CellStyle;
            if (c.AppearanceCell.Options.UseTextOptions || c.AppearanceCell.TextOptions.HAlignment != HorzAlignment.Default)
                style.Alignment = ToAlignment(c.AppearanceCell.TextOptions.HAlignment);
            Apply(c.AppearanceCell, style);
            if (IsDataRow(h))
            {
                if (RowStyle != null)
                {
                    var r = new RowStyleEventArgs(h, new AppearanceObject());
                    RowStyle(this, r);
                    Apply(r.Appearance, style);
                }
                if (RowCellStyle != null)
                {
                    var rc = new RowCellStyleEventArgs(h, c, new AppearanceObject());
                    RowCellStyle(this, rc);
                    Apply(rc.Appearance, style);
                }
                bool focusedRow = h == FocusedRowHandle;
                if (IsMultiSelect ? IsRowSelected(h) : focusedRow && OptionsSelection.EnableAppearanceFocusedRow)
                {
                    bool active = Surface.ContainsFocus || (editor != null && editor.ContainsFocus);
                    style.BackColor = active ? SystemColors.Highlight : SystemColors.ControlDark;
                    style.ForeColor = SystemColors.HighlightText;
                }
            }
            style.SelectionBackColor = style.BackColor;
            style.SelectionForeColor = style.ForeColor;
        }

        internal void SurfaceErrorText(DataGridViewCellErrorTextNeededEventArgs e)
        {
            if (ToRowHandle(e.RowIndex) != FocusedRowHandle || !HasColumnErrors) return;
            e.ErrorText = GetColumnError(e.ColumnIndex < 0 ? null : ColumnAt(e.ColumnIndex));
        }

        static Image ImageAt(object images, int index)
        {
            if (index < 0) return null;
            if (images is ImageCollection ic) return ic.Images[index];
            if (images is ImageList il && index < il.Images.Count) return il.Images[index];
            return null;
        }

        internal void SurfacePainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) { PaintHeader(e); return; }
            int h = ToRowHandle(e.RowIndex);
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (!IsDataRow(h) || c == null) return;
            object value = null;
            Image image = null;
            if (c.ColumnEdit is RepositoryItemImageComboBox icb)
            {
                value = GetRowCellValue(h, c);
                image = ImageAt(icb.SmallImages, icb.Items.GetItem(value is DBNull ? null : value)?.ImageIndex ?? -1);
                if (image == null) return;
            }
            else if (!(c.ColumnEdit is RepositoryItemCheckEdit) && !(c.ColumnEdit == null && GetRowCellValue(h, c) is bool)) return;
            e.PaintBackground(e.ClipBounds, true);
            Rectangle b = e.CellBounds;
            if (image != null)
            {
                e.Graphics.DrawImage(image, b.X + 2, b.Y + (b.Height - image.Height) / 2, image.Width, image.Height);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font,
                    new Rectangle(b.X + image.Width + 4, b.Y, Math.Max(0, b.Width - image.Width - 4), b.Height), e.CellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            else
            {
                value = GetRowCellValue(h, c);
                CheckState state = c.ColumnEdit is RepositoryItemCheckEdit ce ? ce.ConvertToCheckState(value) : (bool)value ? CheckState.Checked : CheckState.Unchecked;
                var box = new Rectangle(b.X + (b.Width - 13) / 2, b.Y + (b.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Inactive : ButtonState.Normal);
            }
            e.Handled = true;
        }

        internal virtual void PaintHeader(DataGridViewCellPaintingEventArgs e) { }

        #endregion

        #region hit info

        public GridHitInfo CalcHitInfo(Point point)
        {
            var hi = new GridHitInfo();
            GridSurface s = Surface;
            if (s == null) return hi;
            DataGridView.HitTestInfo t = s.HitTest(point.X - s.Left, point.Y - s.Top);
            if (t.Type == DataGridViewHitTestType.Cell || t.Type == DataGridViewHitTestType.RowHeader)
            {
                hi.RowHandle = ToRowHandle(t.RowIndex);
                hi.Column = ColumnAt(t.ColumnIndex);
                hi.InRow = hi.RowHandle != GridControl.InvalidRowHandle;
                hi.InRowCell = hi.InRow && hi.Column != null;
            }
            else if (t.Type == DataGridViewHitTestType.ColumnHeader)
            {
                hi.Column = ColumnAt(t.ColumnIndex);
                hi.InColumn = hi.Column != null;
            }
            return hi;
        }

        public GridViewInfo GetViewInfo() => new GridViewInfo(this);

        internal Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            GridSurface s = Surface;
            int r = ToSurfaceRow(rowHandle);
            if (s == null || r < 0 || column?.SurfaceColumn == null || column.SurfaceColumn.DataGridView != s) return Rectangle.Empty;
            Rectangle b = s.GetCellDisplayRectangle(column.SurfaceColumn.Index, r, false);
            b.Offset(s.Left, s.Top);
            return b;
        }

        #endregion

        #region editor

        public override bool IsEditing => editor != null;
        public override bool IsEditorFocused => editor != null && editor.ContainsFocus;
        internal override bool IsEditorOnRow(int rowHandle) => editor != null && editorRow == rowHandle;

        static RepositoryItem DefaultItem(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(bool)) return new RepositoryItemCheckEdit();
            if (type == typeof(DateTime)) return new RepositoryItemDateEdit();
            return new RepositoryItemTextEdit();
        }

        public override void ShowEditor()
        {
            GridSurface s = Surface;
            GridColumn c = FocusedColumn;
            int h = FocusedRowHandle;
            if (editor != null || s == null || c?.SurfaceColumn == null || !c.OptionsColumn.AllowEdit) return;
            if (!IsDataRow(h) && h != GridControl.NewItemRowHandle) return;
            object value = IsDataRow(h) ? GetRowCellValue(h, c) : null;
            RepositoryItem item = c.ColumnEdit ?? DefaultItem(value?.GetType() ?? typeof(string));
            SetFocusedColumnCore(c);
            BaseEdit ed = item.CreateEditor();
            ed.InplaceMode = true;
            if (c.OptionsColumn.ReadOnly) ed.Properties.ReadOnly = true;
            ed.EditValue = value is DBNull ? null : value;
            ed.IsModified = false;
            editor = ed;
            editorRow = h;
            editorColumn = c;
            editorValue = ed.EditValue;
            conversionError = false;
            PlaceEditor();
            GridControl.Controls.Add(ed);
            ed.BringToFront();
            ed.Focus();
            if (ed is TextEdit te)
            {
                if (OptionsBehavior.AutoSelectAllInEditor) te.SelectAll();
                else te.SelectionStart = te.Text.Length;
            }
        }

        void PlaceEditor()
        {
            if (editor == null) return;
            Rectangle b = GetCellBounds(editorRow, editorColumn);
            if (b.IsEmpty) { HideEditor(); return; }
            editor.Bounds = b;
        }

        static bool SameValue(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a is string sa && sa.Length == 0 && b == null || b is string sb && sb.Length == 0 && a == null) return true;
            return Equals(a, b);
        }

        public override bool PostEditor()
        {
            if (editor == null || posting) return true;
            object value = editor.EditValue;
            if (SameValue(value, editorValue)) return true;
            try
            {
                if (IsDataRow(editorRow)) ConvertCellValue(editorRow, editorColumn, value);
            }
            catch (Exception ex)
            {
                conversionError = true;
                SetColumnError(editorColumn, ex.InnerException?.Message ?? ex.Message, XtraEditors.DXErrorProvider.ErrorType.Critical);
                return false;
            }
            if (conversionError) { conversionError = false; SetColumnError(editorColumn, null); }
            posting = true;
            try
            {
                editorValue = value;
                SetRowCellValueCore(editorRow, editorColumn, value, true);
            }
            finally { posting = false; }
            return true;
        }

        internal override void OnNewRowAdded(int rowHandle)
        {
            if (editor != null && editorRow == GridControl.NewItemRowHandle) editorRow = rowHandle;
            SyncRows();
        }

        internal override void OnCellValueSet(int rowHandle, GridColumn column, object value, bool fromEditor)
        {
            if (!fromEditor && editor != null && editorRow == rowHandle && editorColumn == column)
            {
                editor.EditValue = value;
                editorValue = value;
            }
            InvalidateRow(rowHandle);
        }

        public override void HideEditor()
        {
            BaseEdit ed = editor;
            if (ed == null) return;
            editor = null;
            if (conversionError) { conversionError = false; SetColumnError(editorColumn, null); }
            if (ed.ContainsFocus) Surface?.Focus();
            ed.Parent?.Controls.Remove(ed);
            // The editor may be hiding from inside its own event (a button click): it is disposed afterwards.
            if (GridControl != null && GridControl.IsHandleCreated) GridControl.BeginInvoke(new MethodInvoker(ed.Dispose));
            else ed.Dispose();
            InvalidateRow(editorRow);
        }

        internal override bool TryCloseEditor()
        {
            if (editor == null) return true;
            if (editor is PopupBaseEdit p && p.IsPopupOpen) p.ClosePopup();
            if (!PostEditor()) return false;
            HideEditor();
            return true;
        }

        public override void CloseEditor() => TryCloseEditor();

        internal void OnGridLeave()
        {
            if (editor == null || editor is PopupBaseEdit p && p.IsPopupOpen) return;
            ForceCloseEditor();
        }

        #endregion

        #region mouse and keys

        internal void SurfaceMouseDown(MouseEventArgs e, DataGridView.HitTestInfo hit)
        {
            editOnMouseUp = false;
            int h = ToRowHandle(hit.RowIndex);
            GridColumn c = ColumnAt(hit.ColumnIndex);
            if (e.Button != MouseButtons.Left || h == GridControl.InvalidRowHandle)
            {
                if (!Surface.Focused && !IsEditorFocused) Surface.Focus();
                return;
            }
            bool wasFocusedCell = h == FocusedRowHandle && c != null && c == FocusedColumn;
            if (!TryCloseEditor()) return;
            if (!Surface.Focused) Surface.Focus();
            if (h != FocusedRowHandle)
            {
                if (!CanLeaveRow()) return;
                // Leaving the row may have changed the rows (a validation handler removing or reloading one).
                hit = Surface.HitTest(e.X, e.Y);
                h = ToRowHandle(hit.RowIndex);
                c = ColumnAt(hit.ColumnIndex);
                if (h == GridControl.InvalidRowHandle) return;
            }
            Keys mods = Control.ModifierKeys;
            BeginSelection();
            try
            {
                if (c != null && c.OptionsColumn.AllowFocus) FocusedColumn = c;
                FocusRow(h);
                if (IsMultiSelect && IsDataRow(h))
                {
                    if ((mods & Keys.Control) != 0) ToggleSelection(h);
                    else if ((mods & Keys.Shift) != 0 && IsDataRow(anchorRow)) SetSelection(Range(anchorRow, h));
                    else SetSelection(new[] { h });
                }
                if ((mods & Keys.Shift) == 0) anchorRow = h;
            }
            finally { EndSelection(); }
            if (hit.Type != DataGridViewHitTestType.Cell || mods != Keys.None || c == null || c != FocusedColumn) return;
            EditorShowMode mode = OptionsBehavior.EditorShowMode;
            if (mode == EditorShowMode.Default) mode = IsMultiSelect ? EditorShowMode.MouseDownFocused : EditorShowMode.MouseDown;
            if (mode == EditorShowMode.MouseDown || (mode == EditorShowMode.MouseDownFocused && wasFocusedCell))
            {
                ShowEditor();
                if (editor is BaseCheckEdit check && !check.Properties.ReadOnly) check.Checked = !check.Checked;
            }
            else if (mode == EditorShowMode.MouseUp || mode == EditorShowMode.Click) editOnMouseUp = true;
        }

        internal void SurfaceMouseUp(MouseEventArgs e, DataGridView.HitTestInfo hit)
        {
            if (e.Button == MouseButtons.Right && ShowGridMenu != null)
            {
                Point p = Surface.ToGrid(e.Location);
                ShowGridMenu(this, new GridMenuEventArgs(p, CalcHitInfo(p)));
            }
            if (e.Button == MouseButtons.Left && editOnMouseUp && ToRowHandle(hit.RowIndex) == FocusedRowHandle && ColumnAt(hit.ColumnIndex) == FocusedColumn)
                ShowEditor();
            editOnMouseUp = false;
        }

        internal void SurfaceHeaderClick(int surfaceColumn)
        {
            GridColumn c = ColumnAt(surfaceColumn);
            if (c == null || !OptionsCustomization.AllowSort || c.OptionsColumn.AllowSort == DefaultBoolean.False || !TryCloseEditor()) return;
            SetSortOrder(c, c.SortOrder == Data.ColumnSortOrder.Ascending ? Data.ColumnSortOrder.Descending : Data.ColumnSortOrder.Ascending, false);
        }

        static IEnumerable<int> Range(int a, int b) => Enumerable.Range(Math.Min(a, b), Math.Abs(a - b) + 1);

        internal static bool IsNavigationKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.PageUp: case Keys.PageDown:
                case Keys.Home: case Keys.End: case Keys.Tab: case Keys.Enter: case Keys.Escape: case Keys.F2:
                    return true;
            }
            return false;
        }

        // A key pressed on the grid: the grid's, the view's and ProcessGridKey handlers first, then navigation.
        internal bool HandleGridKey(KeyEventArgs e)
        {
            GridControl.RaiseKeyDown(e);
            if (e.Handled || RaiseKeyDown(e) || GridControl.RaiseProcessGridKey(e)) return true;
            bool shift = e.Shift;
            switch (e.KeyCode)
            {
                case Keys.Up: MoveRow(FocusedPosition - 1, shift); return true;
                case Keys.Down: MoveRow(FocusedPosition + 1, shift); return true;
                case Keys.PageUp: MoveRow(FocusedPosition - Math.Max(1, Surface.DisplayedRowCount(false)), shift); return true;
                case Keys.PageDown: MoveRow(FocusedPosition + Math.Max(1, Surface.DisplayedRowCount(false)), shift); return true;
                case Keys.Home: if (e.Control) MoveRow(0, shift); else MoveColumn(-displayColumns.Count, false); return true;
                case Keys.End: if (e.Control) MoveRow(int.MaxValue - 1, shift); else MoveColumn(displayColumns.Count, false); return true;
                case Keys.Left: MoveColumn(-1, false); return true;
                case Keys.Right: MoveColumn(1, false); return true;
                case Keys.Tab:
                    if (OptionsBehavior.FocusLeaveOnTab || e.Control) LeaveGrid(!shift); else MoveColumn(shift ? -1 : 1, true);
                    return true;
                case Keys.Enter: case Keys.F2: ShowEditor(); return true;
                case Keys.A:
                    if (e.Control && IsMultiSelect) { SelectAll(); return true; }
                    break;
            }
            return false;
        }

        void MoveRow(int position, bool extend)
        {
            int h = ClampNavigation(position);
            if (h == GridControl.InvalidRowHandle || h == FocusedRowHandle || !CanLeaveRow()) return;
            BeginSelection();
            try
            {
                FocusRow(h);
                if (IsMultiSelect)
                {
                    if (extend && IsDataRow(anchorRow)) SetSelection(Range(anchorRow, h));
                    else { SetSelection(new[] { h }); anchorRow = h; }
                }
            }
            finally { EndSelection(); }
        }

        void MoveColumn(int delta, bool wrap)
        {
            var focusable = displayColumns.Where(c => c.OptionsColumn.AllowFocus && (!wrap || c.OptionsColumn.TabStop)).ToList();
            if (focusable.Count == 0) return;
            int i = focusable.IndexOf(FocusedColumn) + delta;
            if (i >= 0 && i < focusable.Count) { FocusedColumn = focusable[i]; return; }
            if (!(wrap || OptionsNavigation.AutoMoveRowFocus) || Math.Abs(delta) != 1) { FocusedColumn = focusable[Math.Max(0, Math.Min(focusable.Count - 1, i))]; return; }
            int before = FocusedRowHandle;
            MoveRow(FocusedPosition + delta, false);
            if (FocusedRowHandle != before) FocusedColumn = delta > 0 ? focusable[0] : focusable[focusable.Count - 1];
        }

        void LeaveGrid(bool forward)
        {
            Control parent = GridControl.Parent;
            parent?.SelectNextControl(GridControl, forward, true, true, true);
        }

        // Keys typed in the open editor.
        internal bool HandleEditorKey(Keys keyData)
        {
            if (editor == null || !editor.ContainsFocus) return false;
            var e = new KeyEventArgs(keyData);
            if (GridControl.RaiseProcessGridKey(e)) return true;
            bool popupOpen = editor is PopupBaseEdit p && p.IsPopupOpen;
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    if (popupOpen || (editor is MemoEdit && !e.Control)) return false;
                    if (TryCloseEditor() && OptionsNavigation.EnterMoveNextColumn) MoveColumn(1, false);
                    return true;
                case Keys.Escape:
                    if (popupOpen) return false;
                    HideEditor();
                    return true;
                case Keys.Tab:
                    if (!TryCloseEditor()) return true;
                    if (OptionsBehavior.FocusLeaveOnTab) LeaveGrid(!e.Shift); else MoveColumn(e.Shift ? -1 : 1, true);
                    return true;
                case Keys.Up:
                case Keys.Down:
                    if (popupOpen || (editor.GetType() != typeof(TextEdit) && editor.GetType() != typeof(ButtonEdit))) return false;
                    if (TryCloseEditor()) MoveRow(FocusedPosition + (e.KeyCode == Keys.Up ? -1 : 1), false);
                    return true;
            }
            return false;
        }

        // A typed character: incremental search, or an editor opened with that character.
        internal void SurfaceKeyPress(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar)) return;
            e.Handled = true;
            if (OptionsBehavior.AllowIncrementalSearch)
            {
                IncrementalSearch(e.KeyChar);
                return;
            }
            ShowEditor();
            if (editor is TextEdit te && (te.GetType() == typeof(TextEdit) || te.GetType() == typeof(ButtonEdit) || te is MemoEdit) && !te.Properties.ReadOnly)
            {
                te.Text = e.KeyChar.ToString();
                te.SelectionStart = te.Text.Length;
            }
        }

        void IncrementalSearch(char ch)
        {
            DateTime now = DateTime.Now;
            searchText = (now - searchTime).TotalSeconds > 1.5 ? ch.ToString() : searchText + ch;
            searchTime = now;
            GridColumn c = FocusedColumn;
            if (c == null || RowCount == 0) return;
            int start = IsDataRow(FocusedRowHandle) ? FocusedRowHandle : 0;
            for (int n = 0; n < RowCount; n++)
            {
                int h = (start + n) % RowCount;
                if (!GetRowCellDisplayText(h, c).StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase)) continue;
                MoveRow(h, false);
                return;
            }
        }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public bool InRow { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InColumn { get; internal set; }
    }

    public class GridCellInfo
    {
        internal GridCellInfo(int rowHandle, GridColumn column, Rectangle bounds) { RowHandle = rowHandle; Column = column; Bounds = bounds; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public Rectangle Bounds { get; }
    }

    public class GridViewInfo
    {
        readonly GridView view;

        internal GridViewInfo(GridView view) { this.view = view; }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) =>
            new GridCellInfo(rowHandle, column, view.GetCellBounds(rowHandle, column));

        public GridCellInfo GetGridCellInfo(int rowHandle, int columnAbsoluteIndex) =>
            GetGridCellInfo(rowHandle, columnAbsoluteIndex >= 0 && columnAbsoluteIndex < view.Columns.Count ? view.Columns[columnAbsoluteIndex] : null);
    }
}
