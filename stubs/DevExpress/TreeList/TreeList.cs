// Stand-in for DevExpress XtraTreeList (not served): a multi-column unbound tree list drawn on a plain WinForms Control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize
    {
        const int Indent = 18;

        readonly VScrollBar vScroll = new VScrollBar { Visible = false };
        readonly HScrollBar hScroll = new HScrollBar { Visible = false };
        readonly TreeListNodes nodes;
        readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
        readonly Dictionary<TreeListColumn, string> columnErrors = new Dictionary<TreeListColumn, string>();
        readonly List<TreeListNode> rows = new List<TreeListNode>();
        bool rowsDirty = true, sortDirty, sorting, focusedModified;
        int lockCount, unboundLoadCount, nextId;
        TreeListNode focusedNode, anchorNode, dropTarget, pendingClickNode;
        TreeListColumn focusedColumn, resizingColumn;
        int resizeStartX, resizeStartWidth;
        Point mouseDownPoint;
        bool pendingEdit;
        string incrementalText = "";
        object selectImageList;
        ToolTipController toolTipController;
        BaseEdit activeEditor;
        TreeListNode editNode;
        TreeListColumn editColumn;

        public TreeList()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            vScroll.Dock = DockStyle.Right;
            hScroll.Dock = DockStyle.Bottom;
            vScroll.ValueChanged += (s, e) => { CloseEditor(true); Invalidate(); };
            hScroll.ValueChanged += (s, e) => { CloseEditor(true); Invalidate(); };
            Controls.Add(vScroll);
            Controls.Add(hScroll);
            BackColor = SystemColors.Window;
        }

        #region Properties

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes => nodes;
        public TreeListMultiSelection Selection { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public TreeListDragNodesMode DragNodesMode { get; set; }
        public LineStyle TreeLineStyle { get; set; }
        public int MinWidth { get; set; }
        public string ParentFieldName { get; set; } = "";
        public bool HasColumnErrors => columnErrors.Count > 0;

        public TreeListNode FocusedNode
        {
            get => focusedNode;
            set => SetFocus(value, false);
        }

        public object SelectImageList
        {
            get => selectImageList;
            set { selectImageList = value; OnStructureChanged(); }
        }

        public ToolTipController ToolTipController
        {
            get => toolTipController;
            set
            {
                toolTipController?.RemoveClientControl(this);
                toolTipController = value;
                value?.AddClientControl(this);
            }
        }

        // The text typed so far in an incremental search (read by the program through reflection).
        string IncrementalText => incrementalText;

        #endregion

        #region Events

        public event EventHandler SelectionChanged;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event CellValueChangedEventHandler CellValueChanged;
        public event ColumnWidthChangedEventHandler ColumnWidthChanged;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event CancelEventHandler ShowingEditor;
        public event ValidateNodeEventHandler ValidateNode;
        public event InvalidNodeExceptionEventHandler InvalidNodeException;

        #endregion

        #region Nodes

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);

        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId), null);

        // nodeData is one value per column (object[]) or the value of the first column.
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            object[] values = new object[Math.Max(Columns.Count, 1)];
            if (nodeData is object[] data)
            {
                if (data.Length > values.Length) values = new object[data.Length];
                Array.Copy(data, values, data.Length);
            }
            else values[0] = nodeData;
            TreeListNode node = new TreeListNode(this, nextId++, values);
            node.Tag = tag;
            node.owner = parentNode?.Nodes ?? nodes;
            node.owner.list.Add(node);
            nodesById[node.Id] = node;
            sortDirty = true;
            OnStructureChanged();
            if (OptionsBehavior.AutoFocusNewNode && unboundLoadCount == 0) SetFocus(node, false);
            return node;
        }

        public TreeListNode FindNodeByID(int id) => nodesById.TryGetValue(id, out TreeListNode node) ? node : null;

        public void DeleteNode(TreeListNode node)
        {
            if (node == null || !IsInTree(node)) return;
            CloseEditor(false);
            TreeListNodes owner = node.owner;
            int index = owner.list.IndexOf(node);
            owner.list.RemoveAt(index);
            node.owner = null;
            rowsDirty = true;
            ForEach(node, n => nodesById.Remove(n.Id));
            if (focusedNode == node || (focusedNode != null && focusedNode.IsDescendantOf(node)))
                SetFocus(index < owner.list.Count ? owner.list[index] : index > 0 ? owner.list[index - 1] : owner.ParentNode, true);
            if (anchorNode != null && !IsInTree(anchorNode)) anchorNode = null;
            Selection.RemoveDetached();
            OnStructureChanged();
        }

        public void ClearNodes()
        {
            CloseEditor(false);
            nodes.list.Clear();
            nodesById.Clear();
            nextId = 0;
            anchorNode = null;
            SetFocus(null, true);
            Selection.Clear();
            vScroll.Value = 0;
            OnStructureChanged();
        }

        public void MoveNode(TreeListNode node, TreeListNode destinationNode)
        {
            if (node == null || node == destinationNode || (destinationNode != null && destinationNode.IsDescendantOf(node))) return;
            CloseEditor(true);
            node.owner?.list.Remove(node);
            node.owner = destinationNode?.Nodes ?? nodes;
            node.owner.list.Add(node);
            sortDirty = true;
            OnStructureChanged();
        }

        public void ExpandAll() { ForAll(n => n.Expanded = true); }
        public void CollapseAll() { ForAll(n => n.Expanded = false); }

        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null || !IsInTree(node)) return;
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) p.Expanded = true;
            ScrollIntoView(node);
        }

        public void SetFocusedNode(TreeListNode node) => SetFocus(node, false);

        public void InvalidateNodes() => Invalidate();

        public void BeginUpdate() => lockCount++;
        public void EndUpdate() => EndLock();
        public void BeginSort() => lockCount++;
        public void EndSort() { sortDirty = true; EndLock(); }
        public void BeginUnboundLoad() { lockCount++; unboundLoadCount++; }
        public void EndUnboundLoad() { if (unboundLoadCount > 0) unboundLoadCount--; EndLock(); }
        void ISupportInitialize.BeginInit() => BeginUpdate();
        void ISupportInitialize.EndInit() => EndUpdate();

        void EndLock()
        {
            if (lockCount > 0 && --lockCount == 0) OnStructureChanged();
        }

        internal bool IsInTree(TreeListNode node)
        {
            for (TreeListNode n = node; n != null && n.tree == this; n = n.ParentNode)
            {
                if (n.owner == null) return false;
                if (n.owner == nodes) return true;
            }
            return false;
        }

        static void ForEach(TreeListNode node, Action<TreeListNode> action)
        {
            action(node);
            foreach (TreeListNode child in node.Nodes.list) ForEach(child, action);
        }

        void ForAll(Action<TreeListNode> action)
        {
            foreach (TreeListNode node in nodes.list.ToArray()) ForEach(node, action);
        }

        List<TreeListNode> AllNodes()
        {
            EnsureSorted();
            var list = new List<TreeListNode>();
            foreach (TreeListNode node in nodes.list) ForEach(node, list.Add);
            return list;
        }

        #endregion

        #region Sorting

        TreeListColumn SortColumn
        {
            get { foreach (TreeListColumn c in Columns) if (c.SortOrder != SortOrder.None) return c; return null; }
        }

        internal void OnSortChanged() { sortDirty = true; OnStructureChanged(); }

        internal void OnNodeDataChanged()
        {
            if (SortColumn != null) { sortDirty = true; rowsDirty = true; }
            if (lockCount == 0) Invalidate();
        }

        // Sorts every level by the sort column; runs when the order is next needed, not while updates are locked.
        internal void EnsureSorted()
        {
            if (!sortDirty || sorting || lockCount > 0) return;
            sortDirty = false;
            TreeListColumn column = SortColumn;
            if (column == null) return;
            sorting = true;
            try { SortLevel(nodes.list, column, Comparer<TreeListNode>.Create((a, b) => CompareNodes(a, b, column))); }
            finally { sorting = false; }
            rowsDirty = true;
        }

        static void SortLevel(List<TreeListNode> list, TreeListColumn column, IComparer<TreeListNode> comparer)
        {
            if (list.Count > 1)
            {
                TreeListNode[] sorted = list.OrderBy(n => n, comparer).ToArray();
                list.Clear();
                list.AddRange(sorted);
            }
            foreach (TreeListNode node in list) SortLevel(node.Nodes.list, column, comparer);
        }

        int CompareNodes(TreeListNode a, TreeListNode b, TreeListColumn column)
        {
            object va = a.GetValue(column), vb = b.GetValue(column);
            int result = va is IComparable ca && vb != null && va.GetType() == vb.GetType()
                ? ca.CompareTo(vb)
                : string.Compare(GetCellText(a, column, va), GetCellText(b, column, vb), StringComparison.CurrentCulture);
            var e = new CompareNodeValuesEventArgs(a, b, column, result);
            CompareNodeValues?.Invoke(this, e);
            return column.SortOrder == SortOrder.Descending ? -e.Result : e.Result;
        }

        #endregion

        #region Focus, selection and search

        // Moves the focus; unless forced, the edited node is validated and BeforeFocusNode may refuse.
        bool SetFocus(TreeListNode node, bool force)
        {
            if (node == focusedNode) return true;
            if (node != null && !IsInTree(node)) return false;
            if (force) CloseEditor(false);
            else
            {
                CloseEditor(true);
                if (!ValidateFocusedNode()) return false;
                var e = new BeforeFocusNodeEventArgs();
                BeforeFocusNode?.Invoke(this, e);
                if (!e.CanFocus || (node != null && !IsInTree(node))) return false;
            }
            focusedNode = node;
            focusedModified = false;
            columnErrors.Clear();
            if (node != null && lockCount == 0) ScrollIntoView(node);
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
            Invalidate();
            return true;
        }

        bool ValidateFocusedNode()
        {
            if (!focusedModified || focusedNode == null) return true;
            var e = new ValidateNodeEventArgs(focusedNode);
            ValidateNode?.Invoke(this, e);
            if (e.Valid) { focusedModified = false; return true; }
            string text = columnErrors.Count > 0 ? string.Join(Environment.NewLine, columnErrors.Values) : "Invalid value.";
            var ie = new InvalidNodeExceptionEventArgs(text);
            InvalidNodeException?.Invoke(this, ie);
            switch (ie.ExceptionMode)
            {
                case ExceptionMode.Ignore: focusedModified = false; return true;
                case ExceptionMode.NoAction: return false;
                case ExceptionMode.ThrowException: throw new InvalidOperationException(ie.ErrorText);
                default: MessageBox.Show(this, ie.ErrorText, Text, MessageBoxButtons.OK, MessageBoxIcon.Error); return false;
            }
        }

        // A focus change made by the user (click, keys, search) also sets the selection.
        void FocusByUser(TreeListNode node, bool control, bool shift)
        {
            if (node == null || !SetFocus(node, false)) return;
            if (!OptionsSelection.MultiSelect || (!control && !shift))
            {
                anchorNode = node;
                Selection.Set(node);
            }
            else if (shift)
            {
                EnsureRows();
                int a = rows.IndexOf(anchorNode ?? node), b = rows.IndexOf(node);
                if (a < 0) a = b;
                var range = rows.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1);
                if (control) Selection.Add(range); else Selection.Set(range);
            }
            else
            {
                anchorNode = node;
                if (Selection.Contains(node)) Selection.Remove(node); else Selection.Add(node);
            }
        }

        internal void OnSelectionChanged()
        {
            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void StartIncrementalSearch(string text) => IncrementalSearch(text ?? "");

        // Focuses the first node, from the focused one on, whose text in the first column starts with text.
        bool IncrementalSearch(string text)
        {
            if (text.Length == 0) { incrementalText = ""; return true; }
            TreeListColumn column = VisibleColumns.FirstOrDefault();
            List<TreeListNode> list = OptionsBehavior.ExpandNodesOnIncrementalSearch ? AllNodes() : Rows();
            int start = Math.Max(0, list.IndexOf(focusedNode));
            for (int k = 0; k < list.Count; k++)
            {
                TreeListNode node = list[(start + k) % list.Count];
                if (!GetCellText(node, column, node.GetValue(column)).StartsWith(text, true, CultureInfo.CurrentCulture)) continue;
                incrementalText = text;
                MakeNodeVisible(node);
                FocusByUser(node, false, false);
                return true;
            }
            return false;
        }

        #endregion

        #region Columns, cells and editing

        List<TreeListColumn> VisibleColumns
        {
            get { var list = new List<TreeListColumn>(); foreach (TreeListColumn c in Columns) if (c.Visible) list.Add(c); return list; }
        }

        internal void OnColumnWidthChanged(TreeListColumn column)
        {
            OnStructureChanged();
            ColumnWidthChanged?.Invoke(this, new ColumnChangedEventArgs());
        }

        internal void OnStructureChanged()
        {
            rowsDirty = true;
            if (lockCount == 0) Invalidate();
        }

        RepositoryItem GetDisplayItem(TreeListNode node, TreeListColumn column)
        {
            if (column == null) return null;
            var e = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        internal string GetCellText(TreeListNode node, TreeListColumn column, object value)
        {
            RepositoryItem item = GetDisplayItem(node, column);
            if (item != null) return item.GetDisplayText(value) ?? "";
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public void SetColumnError(TreeListColumn column, object errorText, object errorType)
        {
            if (column == null) return;
            string text = errorText?.ToString();
            if (string.IsNullOrEmpty(text)) columnErrors.Remove(column); else columnErrors[column] = text;
            Invalidate();
        }

        public void BestFitColumns()
        {
            List<TreeListNode> list = Rows();
            List<TreeListColumn> columns = VisibleColumns;
            for (int j = 0; j < columns.Count; j++)
            {
                TreeListColumn c = columns[j];
                int width = TextRenderer.MeasureText(c.Caption ?? "", Font).Width + 12;
                foreach (TreeListNode node in list)
                {
                    int w = TextRenderer.MeasureText(GetCellText(node, c, node.GetValue(c)), Font).Width + 8;
                    width = Math.Max(width, j == 0 ? w + TreeWidth(node) : w);
                }
                c.Width = width;
            }
        }

        void ShowEditor()
        {
            TreeListNode node = focusedNode;
            TreeListColumn column = focusedColumn ?? VisibleColumns.FirstOrDefault();
            if (activeEditor != null || node == null || column == null || !OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit) return;
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            if (ce.Cancel) return;
            var ge = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEditForEditing?.Invoke(this, ge);
            ScrollIntoView(node);
            Rectangle r = CellTextBounds(node, column);
            if (r.IsEmpty) return;
            BaseEdit editor = (ge.RepositoryItem ?? new RepositoryItemTextEdit()).CreateEditor();
            editor.EditValue = node.GetValue(column);
            editor.Bounds = r;
            editor.KeyDown += Editor_KeyDown;
            editor.Leave += Editor_Leave;
            activeEditor = editor;
            editNode = node;
            editColumn = column;
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
        }

        void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            // Acts after the editor's own key handlers have run.
            bool multiline = FindFocused((Control)sender) is TextBoxBase tb && tb.Multiline;
            if (e.KeyCode == Keys.Enter && !(multiline && !e.Control))
                Defer(sender, () =>
                {
                    CloseEditor(true);
                    if (OptionsBehavior.EnterMovesNextColumn) MoveFocusedColumn(1);
                });
            else if (e.KeyCode == Keys.Escape) Defer(sender, () => CloseEditor(false));
            else if (e.KeyCode == Keys.Tab && OptionsBehavior.UseTabKey)
            {
                e.Handled = true;
                Defer(sender, () => { CloseEditor(true); MoveFocusedColumn(e.Shift ? -1 : 1); });
            }
        }

        void Editor_Leave(object sender, EventArgs e) => Defer(sender, () => CloseEditor(true));

        void Defer(object editor, Action action)
        {
            if (!IsHandleCreated) { action(); return; }
            BeginInvoke(new Action(() => { if (activeEditor == editor) action(); }));
        }

        static Control FindFocused(Control c)
        {
            if (c.Focused) return c;
            foreach (Control child in c.Controls) { Control f = FindFocused(child); if (f != null) return f; }
            return null;
        }

        void CloseEditor(bool commit)
        {
            BaseEdit editor = activeEditor;
            if (editor == null) return;
            activeEditor = null;
            object value = editor.EditValue;
            if (editor.ContainsFocus) Focus();
            Controls.Remove(editor);
            if (IsHandleCreated) BeginInvoke(new Action(editor.Dispose)); else editor.Dispose();
            if (commit && IsInTree(editNode) && !SameValue(editNode.GetValue(editColumn), value))
            {
                editNode.SetValue(editColumn, value);
                if (editNode == focusedNode) focusedModified = true;
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs());
            }
            Invalidate();
        }

        static bool SameValue(object a, object b)
        {
            if (a is DBNull || (a is string sa && sa.Length == 0)) a = null;
            if (b is DBNull || (b is string sb && sb.Length == 0)) b = null;
            return Equals(a, b);
        }

        void MoveFocusedColumn(int delta)
        {
            List<TreeListColumn> columns = VisibleColumns;
            int i = columns.IndexOf(focusedColumn ?? columns.FirstOrDefault()) + delta;
            if (i >= 0 && i < columns.Count) focusedColumn = columns[i];
            Invalidate();
        }

        #endregion

        #region Layout

        int RowHeight => Math.Max(Font.Height + 4, ImageSize.Height + 2);
        int HeaderHeight => Font.Height + 6;
        int TopRow => vScroll.Visible ? vScroll.Value : 0;
        int HOffset => hScroll.Visible ? hScroll.Value : 0;

        Size ImageSize
        {
            get
            {
                if (selectImageList is ImageCollection ic) return ic.ImageSize;
                if (selectImageList is ImageList il) return il.ImageSize;
                return selectImageList == null ? Size.Empty : new Size(16, 16);
            }
        }

        Rectangle ViewRect => new Rectangle(0, 0,
            Math.Max(0, ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0)),
            Math.Max(0, ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0)));

        Rectangle DataRect
        {
            get { Rectangle v = ViewRect; return new Rectangle(v.X, v.Y + HeaderHeight, v.Width, Math.Max(0, v.Height - HeaderHeight)); }
        }

        int VisibleRowCount => Math.Max(1, DataRect.Height / RowHeight);

        int IndentLevels(TreeListNode node) => node.Level + (OptionsView.ShowRoot ? 1 : 0);

        int TreeWidth(TreeListNode node) => IndentLevels(node) * Indent + (selectImageList != null ? ImageSize.Width + 3 : 0);

        List<TreeListNode> Rows() { EnsureRows(); return rows; }

        void EnsureRows()
        {
            EnsureSorted();
            if (!rowsDirty) return;
            rowsDirty = false;
            rows.Clear();
            AddRows(nodes.list);
            UpdateScrollBars();
        }

        void AddRows(List<TreeListNode> list)
        {
            foreach (TreeListNode node in list)
            {
                rows.Add(node);
                if (node.Expanded) AddRows(node.Nodes.list);
            }
        }

        // Display widths: with AutoWidth the columns without a fixed width share the room left.
        int[] ColumnWidths(List<TreeListColumn> columns)
        {
            int[] widths = columns.Select(c => c.Width).ToArray();
            if (!OptionsView.AutoWidth) return widths;
            int fixedSum = 0, flexSum = 0;
            for (int j = 0; j < columns.Count; j++) if (columns[j].OptionsColumn.FixedWidth) fixedSum += widths[j]; else flexSum += widths[j];
            int room = ViewRect.Width - fixedSum;
            if (flexSum <= 0 || room <= 0) return widths;
            int left = room, lastFlex = -1;
            for (int j = 0; j < columns.Count; j++)
            {
                if (columns[j].OptionsColumn.FixedWidth) continue;
                widths[j] = (int)((long)widths[j] * room / flexSum);
                left -= widths[j];
                lastFlex = j;
            }
            widths[lastFlex] += left;
            return widths;
        }

        void UpdateScrollBars()
        {
            int total = Columns.Cast<TreeListColumn>().Where(c => c.Visible).Sum(c => c.Width);
            for (int pass = 0; pass < 2; pass++)
            {
                vScroll.Visible = rows.Count > VisibleRowCount;
                hScroll.Visible = !OptionsView.AutoWidth && total > ViewRect.Width;
            }
            int visible = VisibleRowCount;
            if (vScroll.Visible)
            {
                vScroll.Maximum = Math.Max(0, rows.Count - 1);
                vScroll.LargeChange = visible;
                vScroll.SmallChange = 1;
                vScroll.Value = Math.Min(vScroll.Value, Math.Max(0, rows.Count - visible));
            }
            else vScroll.Value = 0;
            if (hScroll.Visible)
            {
                hScroll.Maximum = Math.Max(0, total - 1);
                hScroll.LargeChange = Math.Max(1, ViewRect.Width);
                hScroll.SmallChange = 20;
                hScroll.Value = Math.Min(hScroll.Value, Math.Max(0, total - ViewRect.Width));
            }
            else hScroll.Value = 0;
        }

        void ScrollIntoView(TreeListNode node)
        {
            int i = Rows().IndexOf(node);
            if (i < 0 || !vScroll.Visible) return;
            int visible = VisibleRowCount;
            if (i < vScroll.Value) vScroll.Value = i;
            else if (i >= vScroll.Value + visible) vScroll.Value = Math.Min(i - visible + 1, Math.Max(0, rows.Count - visible));
        }

        void ScrollRows(int delta)
        {
            if (!vScroll.Visible) return;
            vScroll.Value = Math.Max(0, Math.Min(vScroll.Value + delta, Math.Max(0, rows.Count - VisibleRowCount)));
        }

        Rectangle RowBounds(TreeListNode node)
        {
            int i = Rows().IndexOf(node) - TopRow;
            if (i < 0 || i >= VisibleRowCount + 1) return Rectangle.Empty;
            Rectangle d = DataRect;
            return new Rectangle(d.X, d.Y + i * RowHeight, d.Width, RowHeight);
        }

        Rectangle CellTextBounds(TreeListNode node, TreeListColumn column)
        {
            Rectangle row = RowBounds(node);
            List<TreeListColumn> columns = VisibleColumns;
            int j = columns.IndexOf(column);
            if (row.IsEmpty || j < 0) return Rectangle.Empty;
            int[] widths = ColumnWidths(columns);
            int x = -HOffset + widths.Take(j).Sum(), w = widths[j];
            if (j == 0) { int t = TreeWidth(node); x += t; w -= t; }
            return w <= 0 ? Rectangle.Empty : new Rectangle(x, row.Y, w, row.Height);
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var hi = new TreeListHitInfo(pt);
            Rows();
            Rectangle view = ViewRect;
            if (!view.Contains(pt)) return hi;
            List<TreeListColumn> columns = VisibleColumns;
            int[] widths = ColumnWidths(columns);
            int x = -HOffset, j = -1;
            for (int k = 0; k < columns.Count; k++)
            {
                if (pt.X >= x && pt.X < x + widths[k]) { j = k; hi.Column = columns[k]; }
                x += widths[k];
            }
            if (pt.Y < view.Y + HeaderHeight)
            {
                hi.HitInfoType = hi.Column != null ? HitInfoType.Column : HitInfoType.Empty;
                return hi;
            }
            int i = TopRow + (pt.Y - DataRect.Y) / RowHeight;
            if (i >= rows.Count) { hi.HitInfoType = HitInfoType.Empty; return hi; }
            hi.Node = rows[i];
            hi.HitInfoType = hi.Column != null ? HitInfoType.Cell : HitInfoType.Empty;
            if (j == 0)
            {
                int levels = IndentLevels(hi.Node), rel = pt.X + HOffset;
                if (rel < levels * Indent)
                    hi.HitInfoType = rel >= (levels - 1) * Indent && hi.Node.HasChildren ? HitInfoType.Button : HitInfoType.Empty;
                else if (selectImageList != null && rel < TreeWidth(hi.Node))
                    hi.HitInfoType = HitInfoType.SelectImage;
            }
            return hi;
        }

        TreeListColumn HeaderBorderAt(Point pt)
        {
            if (pt.Y >= ViewRect.Y + HeaderHeight) return null;
            List<TreeListColumn> columns = VisibleColumns;
            int[] widths = ColumnWidths(columns);
            int x = -HOffset;
            for (int k = 0; k < columns.Count; k++)
            {
                x += widths[k];
                if (Math.Abs(pt.X - x) <= 3) return columns[k];
            }
            return null;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs pe)
        {
            EnsureRows();
            Graphics g = pe.Graphics;
            g.Clear(BackColor);
            List<TreeListColumn> columns = VisibleColumns;
            int[] widths = ColumnWidths(columns);
            Rectangle view = ViewRect;
            g.SetClip(view);
            int x = -HOffset;
            for (int j = 0; j < columns.Count; j++)
            {
                var r = new Rectangle(x, view.Y, widths[j], HeaderHeight);
                ControlPaint.DrawButton(g, r, ButtonState.Normal);
                TextRenderer.DrawText(g, columns[j].Caption, Font, Rectangle.Inflate(r, -3, 0), SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
                x += widths[j];
            }
            Rectangle data = DataRect;
            g.SetClip(data);
            int rh = RowHeight;
            for (int i = TopRow, y = data.Y; i < rows.Count && y < data.Bottom; i++, y += rh)
                DrawRow(g, rows[i], y, rh, columns, widths);
            g.ResetClip();
        }

        void DrawRow(Graphics g, TreeListNode node, int y, int rh, List<TreeListColumn> columns, int[] widths)
        {
            bool selected = OptionsSelection.MultiSelect ? Selection.Contains(node) : node == focusedNode;
            Color back = selected ? (Focused || ContainsFocus ? SystemColors.Highlight : SystemColors.ControlDark) : BackColor;
            Color fore = selected ? SystemColors.HighlightText : ForeColor;
            int x = -HOffset;
            for (int j = 0; j < columns.Count; j++)
            {
                TreeListColumn column = columns[j];
                var cell = new Rectangle(x, y, widths[j], rh);
                x += widths[j];
                var appearance = new AppearanceObject { BackColor = back, ForeColor = fore, Font = Font };
                CustomDrawNodeCell?.Invoke(this, new CustomDrawNodeCellEventArgs(node, column, appearance));
                Rectangle text = cell;
                if (j == 0)
                {
                    int t = TreeWidth(node);
                    DrawTreePart(g, node, new Rectangle(cell.X, y, Math.Min(t, cell.Width), rh));
                    text = new Rectangle(cell.X + t, y, cell.Width - t, rh);
                }
                if (text.Width <= 0) continue;
                appearance.FillRectangle(g, text);
                TextRenderer.DrawText(g, GetCellText(node, column, node.GetValue(column)), appearance.Font, Rectangle.Inflate(text, -2, 0),
                    appearance.ForeColor, TextFlags(appearance.TextOptions.HAlignment));
                if (node == focusedNode && columnErrors.ContainsKey(column))
                    g.FillEllipse(Brushes.Red, text.Right - rh + 4, y + 4, rh - 8, rh - 8);
                if (OptionsView.ShowVertLines) g.DrawLine(SystemPens.ControlLight, cell.Right - 1, y, cell.Right - 1, y + rh - 1);
                if (OptionsView.ShowHorzLines) g.DrawLine(SystemPens.ControlLight, text.X, y + rh - 1, cell.Right - 1, y + rh - 1);
            }
            if (columns.Count == 0) return;
            int left = -HOffset + TreeWidth(node);
            var rowText = new Rectangle(left, y, x - left, rh);
            if (node == focusedNode && OptionsView.ShowFocusedFrame && rowText.Width > 0) ControlPaint.DrawFocusRectangle(g, rowText);
            if (node == dropTarget && rowText.Width > 0) g.DrawRectangle(SystemPens.HotTrack, rowText.X, rowText.Y, rowText.Width - 1, rowText.Height - 1);
        }

        static TextFormatFlags TextFlags(HorzAlignment alignment)
        {
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            if (alignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (alignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            return flags;
        }

        void DrawTreePart(Graphics g, TreeListNode node, Rectangle bounds)
        {
            int levels = IndentLevels(node);
            if (node.HasChildren && levels > 0)
            {
                var box = new Rectangle(bounds.X + (levels - 1) * Indent + (Indent - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
                g.FillRectangle(SystemBrushes.Window, box);
                g.DrawRectangle(SystemPens.ControlDark, box);
                g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
                if (!node.Expanded) g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
            }
            if (selectImageList == null) return;
            Size size = ImageSize;
            var images = new Rectangle(bounds.X + levels * Indent, bounds.Y, size.Width + 3, bounds.Height);
            var imageRect = new Rectangle(images.X + 1, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
            int index = node == focusedNode ? node.SelectImageIndex : node.ImageIndex;
            var cache = new GraphicsCache(g);
            var e = new CustomDrawNodeImagesEventArgs(node, cache, new AppearanceObject { BackColor = BackColor }, images,
                index >= 0 ? imageRect : Rectangle.Empty, index);
            CustomDrawNodeImages?.Invoke(this, e);
            if (!e.Handled && index >= 0) ImageCollection.DrawImageListImage(cache, selectImageList, index, imageRect);
        }

        #endregion

        #region Input

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
                    return true;
                case Keys.Enter:
                    return OptionsBehavior.Editable;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
                case Keys.PageUp: case Keys.PageDown: case Keys.Escape:
                    incrementalText = "";
                    break;
            }
            base.OnKeyDown(e);
            if (e.Handled || activeEditor != null) return;
            List<TreeListNode> list = Rows();
            TreeListNode node = focusedNode;
            while (node != null && !list.Contains(node)) node = node.ParentNode;
            int i = list.IndexOf(node);
            switch (e.KeyCode)
            {
                case Keys.Up: MoveTo(list, i < 0 ? 0 : i - 1, e); break;
                case Keys.Down: MoveTo(list, i + 1, e); break;
                case Keys.PageUp: MoveTo(list, Math.Max(0, i - VisibleRowCount), e); break;
                case Keys.PageDown: MoveTo(list, Math.Min(list.Count - 1, i + VisibleRowCount), e); break;
                case Keys.Home: MoveTo(list, 0, e); break;
                case Keys.End: MoveTo(list, list.Count - 1, e); break;
                case Keys.Left:
                    if (node == null) break;
                    if (node.HasChildren && node.Expanded) node.Expanded = false;
                    else FocusByUser(node.ParentNode, false, false);
                    break;
                case Keys.Right:
                    if (node == null || !node.HasChildren) break;
                    if (!node.Expanded) node.Expanded = true; else FocusByUser(node.Nodes[0], false, false);
                    break;
                case Keys.Add: if (node != null) node.Expanded = true; break;
                case Keys.Subtract: if (node != null) node.Expanded = false; break;
                case Keys.Space:
                    if (e.Control && node != null && OptionsSelection.MultiSelect)
                    {
                        if (Selection.Contains(node)) Selection.Remove(node); else Selection.Add(node);
                    }
                    break;
                case Keys.Enter: case Keys.F2: ShowEditor(); break;
                case Keys.Back:
                    if (incrementalText.Length > 0) incrementalText = incrementalText.Substring(0, incrementalText.Length - 1);
                    break;
                default: return;
            }
            e.Handled = true;
        }

        void MoveTo(List<TreeListNode> list, int i, KeyEventArgs e)
        {
            if (i < 0 || i >= list.Count) return;
            if (e.Control && !e.Shift) SetFocus(list[i], false);
            else FocusByUser(list[i], e.Control, e.Shift);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || activeEditor != null || !OptionsBehavior.AllowIncrementalSearch || char.IsControl(e.KeyChar)
                || (ModifierKeys & (Keys.Control | Keys.Alt)) != 0) return;
            IncrementalSearch(incrementalText + e.KeyChar);
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            CloseEditor(true);
            if (CanFocus && !Focused) Focus();
            incrementalText = "";
            pendingClickNode = null;
            pendingEdit = false;
            mouseDownPoint = e.Location;
            resizingColumn = e.Button == MouseButtons.Left ? HeaderBorderAt(e.Location) : null;
            if (resizingColumn != null)
            {
                resizeStartX = e.X;
                resizeStartWidth = resizingColumn.Width;
            }
            else
            {
                TreeListHitInfo hi = CalcHitInfo(e.Location);
                TreeListNode node = hi.Node;
                if (node != null && hi.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left) node.Expanded = !node.Expanded;
                else if (node != null)
                {
                    bool left = e.Button == MouseButtons.Left;
                    bool control = left && (ModifierKeys & Keys.Control) != 0, shift = left && (ModifierKeys & Keys.Shift) != 0;
                    bool wasFocused = node == focusedNode && hi.Column == (focusedColumn ?? VisibleColumns.FirstOrDefault());
                    if (!control && !shift && Selection.Contains(node) && (Selection.Count > 1 || !left))
                    {
                        // Kept for a drag or a context menu; a plain click collapses it on release.
                        if (SetFocus(node, false) && left && !OptionsBehavior.KeepSelectedOnClick) pendingClickNode = node;
                    }
                    else FocusByUser(node, control, shift);
                    if (focusedNode == node && hi.Column != null) focusedColumn = hi.Column;
                    pendingEdit = left && !control && !shift && focusedNode == node && hi.HitInfoType == HitInfoType.Cell
                        && (OptionsBehavior.ImmediateEditor || wasFocused);
                    if (left && e.Clicks == 2 && node.HasChildren)
                    {
                        node.Expanded = !node.Expanded;
                        pendingEdit = false;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (resizingColumn != null)
                resizingColumn.Width = Math.Max(8, resizeStartWidth + e.X - resizeStartX);
            else
            {
                Cursor = HeaderBorderAt(e.Location) != null ? Cursors.VSplit : Cursors.Default;
                Size drag = SystemInformation.DragSize;
                if (e.Button != MouseButtons.None && (Math.Abs(e.X - mouseDownPoint.X) > drag.Width / 2 || Math.Abs(e.Y - mouseDownPoint.Y) > drag.Height / 2))
                {
                    pendingClickNode = null;
                    pendingEdit = false;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (resizingColumn != null) resizingColumn = null;
            else
            {
                if (pendingClickNode != null && pendingClickNode == focusedNode)
                {
                    anchorNode = pendingClickNode;
                    Selection.Set(pendingClickNode);
                }
                if (pendingEdit) ShowEditor();
            }
            pendingClickNode = null;
            pendingEdit = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            CloseEditor(true);
            ScrollRows(-e.Delta / 120 * 3);
            base.OnMouseWheel(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            Point p = PointToClient(new Point(e.X, e.Y));
            TreeListNode target = CalcHitInfo(p).Node;
            if (p.Y < DataRect.Y + RowHeight) ScrollRows(-1);
            else if (p.Y > DataRect.Bottom - RowHeight) ScrollRows(1);
            CalcNodeDragImageIndex?.Invoke(this, new CalcNodeDragImageIndexEventArgs { ImageIndex = -1 });
            if (target != dropTarget) { dropTarget = target; Invalidate(); }
        }

        protected override void OnDragLeave(EventArgs e)
        {
            dropTarget = null;
            Invalidate();
            base.OnDragLeave(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            dropTarget = null;
            Invalidate();
            base.OnDragDrop(e);
        }

        protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
        protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }
        protected override void OnFontChanged(EventArgs e) { OnStructureChanged(); base.OnFontChanged(e); }

        protected override void OnResize(EventArgs e)
        {
            CloseEditor(true);
            rowsDirty = true;
            base.OnResize(e);
        }

        #endregion
    }
}
