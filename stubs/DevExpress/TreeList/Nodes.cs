// Stand-in for DevExpress XtraTreeList (not served): unbound tree nodes holding one value per column.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal readonly TreeList tree;
        internal TreeListNodes owner;
        object[] values;
        object tag;
        bool expanded;

        internal TreeListNode(TreeList tree, int id, object[] values)
        {
            this.tree = tree;
            Id = id;
            this.values = values;
            Nodes = new TreeListNodes(tree, this);
        }

        public int Id { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode => owner?.ParentNode;
        public bool HasChildren => Nodes.Count > 0;
        public TreeListNode FirstNode => Nodes.FirstNode;
        public TreeListNode LastNode => Nodes.LastNode;
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;

        public int Level
        {
            get { int level = 0; for (TreeListNode n = ParentNode; n != null; n = n.ParentNode) level++; return level; }
        }

        public TreeListNode PrevNode
        {
            get
            {
                if (owner == null) return null;
                int i = owner.IndexOf(this);
                return i > 0 ? owner[i - 1] : null;
            }
        }

        public object Tag
        {
            get => tag;
            set { tag = value; tree.OnNodeDataChanged(); }
        }

        public bool Expanded
        {
            get => expanded;
            set { if (expanded == value) return; expanded = value; tree.OnStructureChanged(); }
        }

        public bool Selected
        {
            get => tree.Selection.Contains(this);
            set { if (value) tree.Selection.Add(this); else tree.Selection.Remove(this); }
        }

        public object this[TreeListColumn column] => GetValue(column);

        public object GetValue(object column)
        {
            int i = tree.Columns.IndexOfKey(column);
            return i >= 0 && i < values.Length ? values[i] : null;
        }

        public void SetValue(object column, object value)
        {
            int i = tree.Columns.IndexOfKey(column);
            if (i < 0) return;
            if (i >= values.Length) Array.Resize(ref values, Math.Max(i + 1, tree.Columns.Count));
            values[i] = value;
            tree.OnNodeDataChanged();
        }

        public string GetDisplayText(object column)
        {
            int i = tree.Columns.IndexOfKey(column);
            return tree.GetCellText(this, i >= 0 && i < tree.Columns.Count ? tree.Columns[i] : null, GetValue(column));
        }

        internal bool IsDescendantOf(TreeListNode node)
        {
            for (TreeListNode n = ParentNode; n != null; n = n.ParentNode) if (n == node) return true;
            return false;
        }
    }

    public class TreeListNodes : IEnumerable
    {
        readonly TreeList tree;
        internal readonly List<TreeListNode> list = new List<TreeListNode>();

        internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; ParentNode = parent; }

        internal TreeListNode ParentNode { get; }

        public int Count => list.Count;

        public TreeListNode this[int index]
        {
            get { tree.EnsureSorted(); return list[index]; }
        }

        public TreeListNode FirstNode => Count > 0 ? this[0] : null;
        public TreeListNode LastNode => Count > 0 ? this[Count - 1] : null;

        public void Clear()
        {
            foreach (TreeListNode node in list.ToArray()) tree.DeleteNode(node);
        }

        internal int IndexOf(TreeListNode node) { tree.EnsureSorted(); return list.IndexOf(node); }

        public IEnumerator GetEnumerator() { tree.EnsureSorted(); return list.ToArray().GetEnumerator(); }
    }
}
