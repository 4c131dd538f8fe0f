// Stand-in for DevExpress XtraTreeList (not served): tree list columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn : Component
    {
        int width = 75;
        bool visible = true;
        SortOrder sortOrder;
        internal TreeList tree;

        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public int AbsoluteIndex => tree == null ? -1 : tree.Columns.IndexOf(this);

        public int Width
        {
            get => width;
            set
            {
                value = Math.Max(value, 1);
                if (width == value) return;
                width = value;
                tree?.OnColumnWidthChanged(this);
            }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; tree?.OnStructureChanged(); }
        }

        // Columns show in collection order; a negative index hides the column.
        public int VisibleIndex
        {
            get => visible ? AbsoluteIndex : -1;
            set => Visible = value >= 0;
        }

        public SortOrder SortOrder
        {
            get => sortOrder;
            set { sortOrder = value; tree?.OnSortChanged(); }
        }
    }

    public class TreeListColumnCollection : IEnumerable
    {
        readonly TreeList tree;
        readonly List<TreeListColumn> list = new List<TreeListColumn>();

        internal TreeListColumnCollection(TreeList tree) { this.tree = tree; }

        public int Count => list.Count;
        public TreeListColumn this[int index] => list[index];

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns) { c.tree = tree; list.Add(c); }
            tree.OnStructureChanged();
        }

        internal int IndexOf(TreeListColumn column) => list.IndexOf(column);
        public IEnumerator GetEnumerator() => list.GetEnumerator();

        // A node value key: a column, a column index, or a field name.
        internal int IndexOfKey(object key)
        {
            if (key is TreeListColumn c) return list.IndexOf(c);
            if (key is int i) return i;
            if (key is string s) return list.FindIndex(col => col.FieldName == s);
            return -1;
        }
    }
}
