// Stand-in for DevExpress XtraGrid base views (not served): rows of the bound list, row handles, focus, selection, cell values and row validation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public abstract class BaseView : Component, ISupportInitialize
    {
        int initCount;

        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public bool IsInitializing => initCount > 0;

        public event KeyEventHandler KeyDown;

        public virtual void BeginInit() => initCount++;
        public virtual void EndInit() { if (initCount > 0 && --initCount == 0) OnEndInit(); }
        protected virtual void OnEndInit() { }

        internal virtual void Attach() { }
        internal virtual void Detach() { }
        internal GridSurface Surface => GridControl != null && GridControl.MainView == this ? GridControl.Surface : null;
        internal bool IsLoading => IsInitializing || GridControl == null || GridControl.IsInitializing;

        internal bool RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            return e.Handled;
        }

        public virtual void RefreshData() { }
        public void Invalidate() => Surface?.Invalidate();
        public void Focus() => Surface?.Focus();
    }

    public abstract class ColumnView : BaseView
    {
        sealed class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
        }

        static readonly object RowErrorKey = new object();

        readonly GridColumnCollection columns;
        readonly List<int> rows = new List<int>();
        readonly Dictionary<(int, GridColumn), object> unboundCache = new Dictionary<(int, GridColumn), object>();
        readonly Dictionary<object, ErrorInfo> errors = new Dictionary<object, ErrorInfo>();
        readonly HashSet<int> selection = new HashSet<int>();
        IList list;
        IBindingList notifier, parentNotifier;
        PropertyDescriptorCollection itemProperties;
        object[] shown = new object[0];
        int focusedRowHandle = GridControl.InvalidRowHandle;
        GridColumn focusedColumn;
        int dataUpdateCount, selectionLockCount;
        bool selectionChanged, rowModified, addingNew;

        protected ColumnView()
        {
            columns = CreateColumnCollection();
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        protected virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection(this);

        public GridColumnCollection Columns => columns;
        public GridColumnSortInfoCollection SortInfo { get; }
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public bool ActiveFilterEnabled { get; set; } = true;

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event RowObjectEventHandler RowUpdated;

        internal IList DataList => list;
        internal virtual bool IsMultiSelect => false;
        internal virtual bool HasNewItemRow => false;
        internal virtual bool AutoFocusNewRow => false;
        internal virtual bool AutoPopulateColumns => false;

        #region data

        internal void OnDataSourceChanged()
        {
            if (IsLoading) return;
            if (notifier != null) notifier.ListChanged -= OnListChanged;
            if (parentNotifier != null) parentNotifier.ListChanged -= OnParentListChanged;
            object ds = GridControl?.DataSource;
            IList parent = ds == null ? null : ListBindingHelper.GetList(ds) as IList;
            list = ds == null ? null : MemberList(ds, GridControl.DataMember) ?? parent;
            notifier = list as IBindingList;
            if (notifier != null) notifier.ListChanged += OnListChanged;
            parentNotifier = list != parent ? parent as IBindingList : null;
            if (parentNotifier != null) parentNotifier.ListChanged += OnParentListChanged;
            RefreshData();
        }

        // The list a data member names on the data source's items (null when the items have no such property).
        static IList MemberList(object dataSource, string member)
        {
            if (member.Length == 0 || ListBindingHelper.GetListItemProperties(dataSource).Find(member, true) == null) return null;
            return ListBindingHelper.GetList(dataSource, member) as IList;
        }

        void OnParentListChanged(object sender, ListChangedEventArgs e) => OnDataSourceChanged();

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (addingNew) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && dataUpdateCount == 0)
            {
                ClearRowCache(e.NewIndex);
                InvalidateRow(GetRowHandle(e.NewIndex));
                return;
            }
            if (parentNotifier == null && e.ListChangedType == ListChangedType.Reset && MemberList(GridControl.DataSource, GridControl.DataMember) is IList l && l != list)
            {
                OnDataSourceChanged();
                return;
            }
            RefreshData();
            if (e.ListChangedType == ListChangedType.ItemAdded && AutoFocusNewRow && dataUpdateCount == 0)
                FocusRow(GetRowHandle(e.NewIndex));
        }

        public override void RefreshData()
        {
            if (IsLoading) return;
            if (dataUpdateCount > 0) return;
            object focusedObject = ShownRow(focusedRowHandle);
            bool hadFocus = IsDataRow(focusedRowHandle);
            int oldFocus = focusedRowHandle;
            var selectedObjects = selection.Select(ShownRow).Where(o => o != null).ToList();
            object editedObject = OnBeforeDataRefresh();

            itemProperties = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
            unboundCache.Clear();
            rows.Clear();
            shown = new object[list?.Count ?? 0];
            for (int i = 0; i < shown.Length; i++) { rows.Add(i); shown[i] = list[i]; }
            PopulateColumns();
            SortRows();

            var handles = new Dictionary<object, int>(new RefComparer());
            for (int h = 0; h < rows.Count; h++)
            {
                object o = list[rows[h]];
                if (o != null && !handles.ContainsKey(o)) handles.Add(o, h);
            }
            int newFocus;
            if (focusedObject != null && handles.TryGetValue(focusedObject, out int fh)) newFocus = fh;
            else if (oldFocus == GridControl.NewItemRowHandle && HasNewItemRow) newFocus = oldFocus;
            else newFocus = ClampHandle(hadFocus ? oldFocus : 0);

            var newSelection = new HashSet<int>();
            foreach (object o in selectedObjects) if (handles.TryGetValue(o, out int sh)) newSelection.Add(sh);
            if (!hadFocus && selectedObjects.Count == 0 && IsDataRow(newFocus)) newSelection.Add(newFocus);
            bool selectionDiffers = !newSelection.SetEquals(selection);
            selection.Clear();
            selection.UnionWith(newSelection);

            focusedRowHandle = newFocus;
            if (!ReferenceEquals(GetRow(newFocus), focusedObject) || newFocus != oldFocus)
            {
                rowModified = false;
                errors.Clear();
            }
            OnDataRefreshed(editedObject == null ? GridControl.InvalidRowHandle
                : handles.TryGetValue(editedObject, out int eh) ? eh : GridControl.InvalidRowHandle);
            if (newFocus != oldFocus) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(oldFocus, newFocus));
            if (selectionDiffers || (!IsMultiSelect && newFocus != oldFocus)) OnSelectionChanged();
        }

        // Columns made from the list's properties when none are set up.
        void PopulateColumns()
        {
            if (columns.Count > 0 || itemProperties == null || !AutoPopulateColumns) return;
            foreach (PropertyDescriptor pd in itemProperties)
                if (pd.IsBrowsable) columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name });
        }

        // Called before the rows are rebuilt; returns the row object an open editor is on.
        internal virtual object OnBeforeDataRefresh() => null;
        internal virtual void OnDataRefreshed(int editedRowHandle) { }

        public void BeginDataUpdate() => dataUpdateCount++;

        public void EndDataUpdate()
        {
            if (dataUpdateCount == 0 || --dataUpdateCount > 0) return;
            RefreshData();
        }

        public int RowCount => rows.Count;

        // The object a row showed at the last refresh (the list may have changed since).
        internal object ShownRow(int rowHandle) => IsDataRow(rowHandle) && rows[rowHandle] < shown.Length ? shown[rows[rowHandle]] : null;

        internal bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;

        public int GetDataSourceRowIndex(int rowHandle) => IsDataRow(rowHandle) ? rows[rowHandle] : -1;

        public int GetRowHandle(int dataSourceIndex) => dataSourceIndex < 0 ? GridControl.InvalidRowHandle : rows.IndexOf(dataSourceIndex) is int h && h >= 0 ? h : GridControl.InvalidRowHandle;

        public object GetRow(int rowHandle)
        {
            int i = GetDataSourceRowIndex(rowHandle);
            return list != null && i >= 0 && i < list.Count ? list[i] : null;
        }

        public object GetFocusedRow() => GetRow(focusedRowHandle);

        PropertyDescriptor GetDescriptor(GridColumn column, object row)
        {
            if (column.FieldName.Length == 0) return null;
            PropertyDescriptor pd = itemProperties?.Find(column.FieldName, false);
            return pd != null && pd.ComponentType.IsInstanceOfType(row) ? pd : TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
        }

        // A column of the view with this field name, else a loose one that reads the field directly.
        GridColumn ColumnOrField(string fieldName) => columns[fieldName] ?? new GridColumn { FieldName = fieldName };

        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, ColumnOrField(fieldName));

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            PropertyDescriptor pd = GetDescriptor(column, row);
            if (pd != null) return pd.GetValue(row);
            if (column.UnboundType == UnboundColumnType.Bound) return null;
            var key = (rows[rowHandle], column);
            if (unboundCache.TryGetValue(key, out object cached)) return cached;
            var e = new CustomColumnDataEventArgs(column, rows[rowHandle], rowHandle, row, null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            unboundCache[key] = e.Value;
            return e.Value;
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return "";
            object value = GetRowCellValue(rowHandle, column);
            string text;
            if (column.DisplayFormat.FormatType != Utils.FormatType.None && column.DisplayFormat.FormatString.Length > 0)
                text = column.DisplayFormat.GetDisplayText(value);
            else if (column.ColumnEdit != null) text = column.ColumnEdit.GetDisplayText(value);
            else if (value is DateTime d) text = d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString(CultureInfo.CurrentCulture);
            else text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(column, rowHandle, value, text);
            CustomColumnDisplayText(this, e);
            return e.DisplayText ?? "";
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, ColumnOrField(fieldName), value);
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) => SetRowCellValueCore(rowHandle, column, value, false);
        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(focusedRowHandle, ColumnOrField(fieldName), value);

        // The value converted to what the cell's property (or unbound type) holds; throws when it cannot be.
        internal object ConvertCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            PropertyDescriptor pd = row == null ? null : GetDescriptor(column, row);
            if (pd != null) return ConvertTo(value, pd.PropertyType);
            switch (column.UnboundType)
            {
                case UnboundColumnType.Integer: return ConvertTo(value, typeof(int?));
                case UnboundColumnType.Decimal: return ConvertTo(value, typeof(decimal?));
                case UnboundColumnType.DateTime: return ConvertTo(value, typeof(DateTime?));
                case UnboundColumnType.Boolean: return ConvertTo(value, typeof(bool?));
                case UnboundColumnType.String: return value is DBNull ? null : value == null || value is string ? value : Convert.ToString(value, CultureInfo.CurrentCulture);
                default: return value is DBNull ? null : value;
            }
        }

        static object ConvertTo(object value, Type type)
        {
            if (value is DBNull) value = null;
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            bool nullable = !type.IsValueType || u != type;
            if (value == null || (value is string s0 && s0.Length == 0 && u != typeof(string)))
            {
                if (nullable) return null;
                if (value == null) return Activator.CreateInstance(type);
                throw new FormatException("Hodnota je povinná.");
            }
            if (u.IsInstanceOfType(value)) return value;
            if (u.IsEnum) return value is string es ? Enum.Parse(u, es) : Enum.ToObject(u, value);
            if (value is string s) return TypeDescriptor.GetConverter(u).ConvertFromString(null, CultureInfo.CurrentCulture, s);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(u)) return Convert.ChangeType(value, u, CultureInfo.CurrentCulture);
            TypeConverter c = TypeDescriptor.GetConverter(u);
            return c.CanConvertFrom(value.GetType()) ? c.ConvertFrom(null, CultureInfo.CurrentCulture, value) : value;
        }

        internal void SetRowCellValueCore(int rowHandle, GridColumn column, object value, bool fromEditor)
        {
            if (column == null) return;
            if (rowHandle == GridControl.NewItemRowHandle && HasNewItemRow) rowHandle = AddNewRow();
            object row = GetRow(rowHandle);
            if (row == null) return;
            value = ConvertCellValue(rowHandle, column, value);
            PropertyDescriptor pd = GetDescriptor(column, row);
            if (pd != null)
            {
                if (pd.IsReadOnly) return;
                pd.SetValue(row, value);
            }
            else if (column.UnboundType != UnboundColumnType.Bound)
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, rows[rowHandle], rowHandle, row, value, false));
            else return;
            ClearRowCache(rows[rowHandle]);
            if (rowHandle == focusedRowHandle) rowModified = true;
            OnCellValueSet(rowHandle, column, value, fromEditor);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        internal virtual void OnCellValueSet(int rowHandle, GridColumn column, object value, bool fromEditor) => InvalidateRow(rowHandle);

        // A new list item for the new-item row; returns its row handle, focused.
        int AddNewRow()
        {
            if (!(list is IBindingList bl) || !bl.AllowNew) return GridControl.InvalidRowHandle;
            object item;
            addingNew = true;
            try
            {
                item = bl.AddNew();
                (list as ICancelAddNew)?.EndNew(list.IndexOf(item));
            }
            finally { addingNew = false; }
            RefreshData();
            int h = GridControl.InvalidRowHandle;
            for (int i = 0; i < rows.Count; i++) if (ReferenceEquals(list[rows[i]], item)) { h = i; break; }
            OnNewRowAdded(h);
            FocusRow(h);
            return h;
        }

        internal virtual void OnNewRowAdded(int rowHandle) { }

        void ClearRowCache(int dataIndex)
        {
            foreach (var key in unboundCache.Keys.Where(k => k.Item1 == dataIndex).ToList()) unboundCache.Remove(key);
        }

        public virtual void DeleteRow(int rowHandle)
        {
            int i = GetDataSourceRowIndex(rowHandle);
            if (i < 0 || list == null || list.IsFixedSize || list.IsReadOnly) return;
            list.RemoveAt(i);
            if (notifier == null) RefreshData();
        }

        public void RefreshRow(int rowHandle)
        {
            int i = GetDataSourceRowIndex(rowHandle);
            if (i >= 0) ClearRowCache(i);
            InvalidateRow(rowHandle);
        }

        public virtual void InvalidateRow(int rowHandle) { }
        internal virtual void InvalidateView() { }

        #endregion

        #region sorting

        internal void SetSortOrder(GridColumn column, ColumnSortOrder order, bool keepOthers = true)
        {
            if (column == null) return;
            SortInfo.Set(column, order, keepOthers);
            foreach (GridColumn c in columns) c.SetSortOrderCore(ColumnSortOrder.None);
            foreach (GridColumnSortInfo i in SortInfo) i.Column.SetSortOrderCore(i.SortOrder);
            OnSortChanged();
            RefreshData();
        }

        internal virtual void OnSortChanged() { }

        void SortRows()
        {
            if (SortInfo.Count == 0 || rows.Count < 2) return;
            var keys = new List<object[]>();
            foreach (GridColumnSortInfo info in SortInfo)
            {
                var k = new object[rows.Count];
                for (int h = 0; h < rows.Count; h++)
                    k[h] = info.Column.SortMode == ColumnSortMode.DisplayText ? GetRowCellDisplayText(h, info.Column) : GetRowCellValue(h, info.Column);
                keys.Add(k);
            }
            rows.Sort((a, b) =>
            {
                for (int n = 0; n < keys.Count; n++)
                {
                    int c = CompareValues(keys[n][a], keys[n][b]);
                    if (c != 0) return SortInfo[n].SortOrder == ColumnSortOrder.Descending ? -c : c;
                }
                return a.CompareTo(b);
            });
        }

        static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        #endregion

        #region focus and selection

        public int FocusedRowHandle
        {
            get => focusedRowHandle;
            set => FocusRow(value);
        }

        public GridColumn FocusedColumn
        {
            get => focusedColumn != null && focusedColumn.view == this ? focusedColumn : FirstFocusableColumn;
            set
            {
                if (value == focusedColumn) return;
                ForceCloseEditor();
                focusedColumn = value;
                OnFocusedCellChanged();
            }
        }

        internal virtual GridColumn FirstFocusableColumn => columns.Cast<GridColumn>().FirstOrDefault(c => c.Visible && c.OptionsColumn.AllowFocus);

        internal void SetFocusedColumnCore(GridColumn column) => focusedColumn = column;

        int ClampHandle(int h)
        {
            if (IsDataRow(h) || (h == GridControl.NewItemRowHandle && HasNewItemRow)) return h;
            if (rows.Count == 0) return HasNewItemRow ? GridControl.NewItemRowHandle : GridControl.InvalidRowHandle;
            return h < 0 ? 0 : rows.Count - 1;
        }

        internal int ClampNavigation(int h)
        {
            int last = HasNewItemRow ? rows.Count : rows.Count - 1;
            if (last < 0) return GridControl.InvalidRowHandle;
            h = Math.Max(0, Math.Min(last, h));
            return h == rows.Count ? GridControl.NewItemRowHandle : h;
        }

        internal int FocusedPosition => focusedRowHandle == GridControl.NewItemRowHandle ? rows.Count : focusedRowHandle;

        internal void FocusRow(int rowHandle)
        {
            rowHandle = ClampHandle(rowHandle);
            if (rowHandle == focusedRowHandle) return;
            if (!IsEditorOnRow(rowHandle)) ForceCloseEditor();
            int prev = focusedRowHandle;
            focusedRowHandle = rowHandle;
            rowModified = false;
            errors.Clear();
            OnFocusedCellChanged();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, rowHandle));
            if (!IsMultiSelect) OnSelectionChanged();
        }

        public void MoveLast() => FocusRow(rows.Count - 1);

        public int[] GetSelectedRows()
        {
            if (!IsMultiSelect) return IsDataRow(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            int[] a = selection.Where(IsDataRow).ToArray();
            Array.Sort(a);
            return a;
        }

        public int SelectedRowsCount => GetSelectedRows().Length;
        public bool IsRowSelected(int rowHandle) => IsMultiSelect ? selection.Contains(rowHandle) : rowHandle == focusedRowHandle;

        public void SelectRow(int rowHandle)
        {
            if (IsMultiSelect && IsDataRow(rowHandle) && selection.Add(rowHandle)) OnSelectionChanged();
        }

        public void UnselectRow(int rowHandle)
        {
            if (selection.Remove(rowHandle)) OnSelectionChanged();
        }

        public void SelectAll()
        {
            if (!IsMultiSelect) return;
            int before = selection.Count;
            for (int h = 0; h < rows.Count; h++) selection.Add(h);
            if (selection.Count != before) OnSelectionChanged();
        }

        // Replaces the selection (user clicks and keys).
        internal void SetSelection(IEnumerable<int> rowHandles)
        {
            var s = new HashSet<int>(rowHandles.Where(IsDataRow));
            if (s.SetEquals(selection)) return;
            selection.Clear();
            selection.UnionWith(s);
            OnSelectionChanged();
        }

        internal void ToggleSelection(int rowHandle)
        {
            if (!selection.Remove(rowHandle)) selection.Add(rowHandle);
            OnSelectionChanged();
        }

        public void BeginSelection() => selectionLockCount++;

        public void EndSelection()
        {
            if (selectionLockCount == 0 || --selectionLockCount > 0 || !selectionChanged) return;
            selectionChanged = false;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        void OnSelectionChanged()
        {
            InvalidateView();
            if (selectionLockCount > 0) { selectionChanged = true; return; }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        protected virtual void OnFocusedCellChanged() { }

        #endregion

        #region editing and validation

        public abstract void ShowEditor();
        public abstract void HideEditor();
        public abstract void CloseEditor();
        public abstract bool PostEditor();
        public abstract bool IsEditorFocused { get; }
        public abstract bool IsEditing { get; }
        internal abstract bool TryCloseEditor();
        internal abstract bool IsEditorOnRow(int rowHandle);

        internal void ForceCloseEditor()
        {
            if (!TryCloseEditor()) HideEditor();
        }

        public void UpdateCurrentRow()
        {
            if (TryCloseEditor()) CommitRow();
        }

        // Validates an edited focused row (ValidateRow / InvalidRowException), then reports it updated.
        internal bool CommitRow()
        {
            if (!rowModified || !IsDataRow(focusedRowHandle)) return true;
            object row = GetRow(focusedRowHandle);
            var e = new ValidateRowEventArgs(focusedRowHandle, row);
            ValidateRow?.Invoke(this, e);
            if (!e.Valid)
            {
                var x = new InvalidRowExceptionEventArgs(e.ErrorText, focusedRowHandle, row);
                InvalidRowException?.Invoke(this, x);
                switch (x.ExceptionMode)
                {
                    case ExceptionMode.Ignore: break;
                    case ExceptionMode.NoAction: return false;
                    case ExceptionMode.ThrowException: throw new WarningException(x.ErrorText);
                    default:
                        MessageBox.Show(GridControl?.FindForm(), x.ErrorText, x.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                }
            }
            rowModified = false;
            RowUpdated?.Invoke(this, new RowObjectEventArgs(focusedRowHandle, row));
            return true;
        }

        // Whether the user may move off the focused row.
        internal bool CanLeaveRow()
        {
            if (!TryCloseEditor() || !CommitRow()) return false;
            if (focusedRowHandle == GridControl.InvalidRowHandle) return true;
            var e = new RowAllowEventArgs(focusedRowHandle, true);
            BeforeLeaveRow?.Invoke(this, e);
            return e.Allow;
        }

        public void SetColumnError(GridColumn column, string errorText) => SetColumnError(column, errorText, ErrorType.Default);

        public void SetColumnError(GridColumn column, string errorText, ErrorType errorType)
        {
            object key = (object)column ?? RowErrorKey;
            if (string.IsNullOrEmpty(errorText)) errors.Remove(key);
            else errors[key] = new ErrorInfo(errorText, errorType);
            InvalidateRow(focusedRowHandle);
        }

        // The focused row's error text for a column (the row's own error for null); empty when none.
        public string GetColumnError(GridColumn column) =>
            errors.TryGetValue((object)column ?? RowErrorKey, out ErrorInfo e) ? e.ErrorText : "";

        public bool HasColumnErrors => errors.Count > 0;

        #endregion

        internal virtual void OnColumnsChanged() { }
        internal virtual int GetVisibleIndex(GridColumn column) => -1;
    }

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; }
        public object Row { get; }
    }

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "Řádek obsahuje neplatné hodnoty.";
    }

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, int rowHandle, object row) { ErrorText = errorText; RowHandle = rowHandle; Row = row; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "Chyba";
        public int RowHandle { get; }
        public object Row { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, int rowHandle, object row, object value, bool isGetData)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; RowHandle = rowHandle; Row = row; Value = value; IsGetData = isGetData;
        }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public int RowHandle { get; }
        public object Row { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, object value, string displayText)
        {
            Column = column; RowHandle = rowHandle; Value = value; DisplayText = displayText;
        }
        public GridColumn Column { get; }
        public int RowHandle { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
        public int RowHandle { get; }
        public bool Allow { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    // Identifies a grid cell a tooltip belongs to (equal objects keep the tooltip shown).
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, object cellName) { RowHandle = rowHandle; Column = column; CellName = cellName; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellName { get; }
        public override bool Equals(object obj) => obj is CellToolTipInfo o && o.RowHandle == RowHandle && o.Column == Column && Equals(o.CellName, CellName);
        public override int GetHashCode() => RowHandle ^ (Column?.GetHashCode() ?? 0);
    }

    public class GridToolTipInfo
    {
        public GridToolTipInfo(GridView view, CellToolTipInfo cellInfo) { View = view; CellInfo = cellInfo; }
        public GridView View { get; }
        public CellToolTipInfo CellInfo { get; }
        public override bool Equals(object obj) => obj is GridToolTipInfo o && o.View == View && Equals(o.CellInfo, CellInfo);
        public override int GetHashCode() => CellInfo?.GetHashCode() ?? 0;
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
}
