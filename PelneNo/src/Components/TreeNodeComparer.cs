/*
 * Orders tree list nodes by the text of their first column value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraTreeList.Nodes;


namespace PelneNo.Components
{
    public class TreeNodeComparer : IComparer
    {
        public TreeNodeComparer()
        {
        }

        public int Compare(object x, object y)
        {
            TreeListNode GroupA = x as TreeListNode;
            TreeListNode GroupB = y as TreeListNode;
            // A null cell value becomes a null string, which String.Compare sorts before any text.
            return String.Compare(GroupA.GetValue(0)?.ToString(), GroupB.GetValue(0)?.ToString());
        }
    }
}
