// Stand-in for DevExpress XtraTreeList (not served): options, selection, hit info and event types of the tree list.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum LineStyle { None, Percent50, Solid }
    public enum TreeListDragNodesMode { Standard, Advanced }
    public enum HitInfoType { None, Empty, Column, Button, SelectImage, Cell }

    public class TreeListOptionsBehavior
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoFocusNewNode { get; set; }
        public bool Editable { get; set; } = true;
        public bool EnterMovesNextColumn { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool ImmediateEditor { get; set; } = true;
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool CanCloneNodesOnDrop { get; set; }
        public bool DragNodes { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ResizeNodes { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
        public bool UseTabKey { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool AutoWidth { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; }
    }

    // The selected nodes, in the order they were selected. It is also the drag payload.
    public class TreeListMultiSelection : CollectionBase
    {
        readonly TreeList tree;
        int lockCount;

        internal TreeListMultiSelection(TreeList tree) { this.tree = tree; }

        public TreeListNode this[int index] => (TreeListNode)InnerList[index];

        public bool Contains(TreeListNode node) => InnerList.Contains(node);

        public void Add(TreeListNode node) => Change(false, new[] { node });
        public void Add(IEnumerable nodes) => Change(false, nodes);
        public void Set(TreeListNode node) => Change(true, new[] { node });
        public void Set(IEnumerable nodes) => Change(true, nodes);

        internal void Remove(TreeListNode node)
        {
            if (!InnerList.Contains(node)) return;
            InnerList.Remove(node);
            tree.OnSelectionChanged();
        }

        internal void RemoveDetached()
        {
            int count = InnerList.Count;
            for (int i = count - 1; i >= 0; i--)
                if (!tree.IsInTree((TreeListNode)InnerList[i])) InnerList.RemoveAt(i);
            if (count != InnerList.Count) tree.OnSelectionChanged();
        }

        // Raises SelectionChanged only when the selected nodes or their order changed.
        void Change(bool replace, IEnumerable nodes)
        {
            object[] before = InnerList.ToArray();
            lockCount++;
            try
            {
                if (replace) InnerList.Clear();
                if (nodes != null)
                    foreach (object o in nodes)
                        if (o is TreeListNode n && !InnerList.Contains(n)) InnerList.Add(n);
            }
            finally { lockCount--; }
            if (!before.SequenceEqual(InnerList.ToArray())) tree.OnSelectionChanged();
        }

        int countBeforeClear;
        protected override void OnClear() { countBeforeClear = InnerList.Count; }
        protected override void OnClearComplete() { if (lockCount == 0 && countBeforeClear > 0) tree.OnSelectionChanged(); }
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(Point point) { MousePoint = point; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public Point MousePoint { get; }
        public HitInfoType HitInfoType { get; internal set; } = HitInfoType.None;
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    public class BeforeFocusNodeEventArgs : EventArgs
    {
        public bool CanFocus { get; set; } = true;
    }

    public class ValidateNodeEventArgs : EventArgs
    {
        public ValidateNodeEventArgs(TreeListNode node) { Node = node; }
        internal TreeListNode Node { get; }
        public bool Valid { get; set; } = true;
    }

    public class InvalidNodeExceptionEventArgs : EventArgs
    {
        internal InvalidNodeExceptionEventArgs(string errorText) { ErrorText = errorText; }
        internal string ErrorText { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    public class CellValueChangedEventArgs : EventArgs { }

    public class ColumnChangedEventArgs : EventArgs { }

    public class CompareNodeValuesEventArgs : EventArgs
    {
        internal CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, TreeListColumn column, int result)
        {
            Node1 = node1; Node2 = node2; Column = column; Result = result;
        }
        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public TreeListColumn Column { get; }
        public int Result { get; set; }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        internal CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Node = node; Column = column; Appearance = appearance;
        }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class CustomDrawNodeImagesEventArgs : EventArgs
    {
        internal CustomDrawNodeImagesEventArgs(TreeListNode node, object cache, AppearanceObject appearance, Rectangle bounds, Rectangle selectRect, int selectImageIndex)
        {
            Node = node; Cache = cache; Appearance = appearance; Bounds = bounds; SelectRect = selectRect; SelectImageIndex = selectImageIndex;
        }
        public TreeListNode Node { get; }
        public object Cache { get; }
        public AppearanceObject Appearance { get; }
        public object Bounds { get; }
        public Rectangle SelectRect { get; }
        public int SelectImageIndex { get; }
        public bool Handled { get; set; }
    }

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        internal GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem item)
        {
            Node = node; Column = column; RepositoryItem = item;
        }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public class CalcNodeDragImageIndexEventArgs : EventArgs
    {
        public int ImageIndex { get; set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);
    public delegate void InvalidNodeExceptionEventHandler(object sender, InvalidNodeExceptionEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void ColumnWidthChangedEventHandler(object sender, ColumnChangedEventArgs e);
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    // Identifies a hovered tree cell for the tooltip controller.
    public class TreeListCellToolTipInfo
    {
        readonly object node, column;

        public TreeListCellToolTipInfo(object node, object column, object data) { this.node = node; this.column = column; }

        public override bool Equals(object obj) => obj is TreeListCellToolTipInfo o && Equals(o.node, node) && Equals(o.column, column);
        public override int GetHashCode() => (node?.GetHashCode() ?? 0) ^ (column?.GetHashCode() ?? 0);
    }
}
