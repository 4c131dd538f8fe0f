// Stand-in for MWControls.MWTreeView and MWCommon (third-party, not served): a TreeView whose
// selection is a set of nodes (Ctrl+click adds a node, Ctrl+A selects the node's siblings),
// written from what BrabeTro calls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MWCommon
{
    public enum TreeViewMultiSelect
    {
        NoMulti,
        CheckBoxes_ParentsWithChildrens_Children
    }

    /// <summary>A selected node with the images it had when it was selected.</summary>
    public class MWTreeNodeWrapper
    {
        public MWTreeNodeWrapper(TreeNode node)
        {
            Node = node;
            ImageIndex = node.ImageIndex;
            SelectedImageIndex = node.SelectedImageIndex;
        }

        public TreeNode Node { get; private set; }
        public int ImageIndex { get; set; }
        public int SelectedImageIndex { get; set; }
    }
}

namespace MWControls
{
    using MWCommon;

    public class MWTreeView : TreeView
    {
        private Hashtable selNodes = new Hashtable();
        private TreeNode selNode;
        private bool selecting;

        public event EventHandler AfterSelNodeChanged;

        public bool AllowMultiCheck { get; set; }
        public bool AllowNoSelNode { get; set; }
        public Hashtable CheckedNodes { get; set; } = new Hashtable();
        public TreeViewMultiSelect MultiSelect { get; set; }

        /// <summary>Selected nodes: key the node's hash code, value its MWTreeNodeWrapper.</summary>
        public Hashtable SelNodes
        {
            get { return selNodes; }
            set
            {
                Paint(false);
                selNodes = value ?? new Hashtable();
                Paint(true);
            }
        }

        /// <summary>The node selected last.</summary>
        public TreeNode SelNode
        {
            get { return selNode; }
            set { SelectNode(value, true); }
        }

        /// <summary>Selects the node, alone when clearOthers is set, else beside the nodes already selected.</summary>
        public void SelectNode(TreeNode node, bool clearOthers)
        {
            if (clearOthers)
                SelNodes = new Hashtable();
            selNode = node;
            if (node != null)
            {
                if (!selNodes.ContainsKey(node.GetHashCode()))
                    selNodes.Add(node.GetHashCode(), new MWTreeNodeWrapper(node));
                selecting = true;
                SelectedNode = node;
                selecting = false;
                node.EnsureVisible();
            }
            Paint(true);
            AfterSelNodeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sorts the nodes. Mono's Sort between BeginUpdate and EndUpdate moves the nodes but leaves
        /// each in the row it had (EndUpdate counts the rows again only after a node changed), so
        /// they were drawn in their old rows and a click selected the node now in that row. Setting
        /// a node's colour is such a change.
        /// </summary>
        public new void Sort()
        {
            base.Sort();
            if (Nodes.Count > 0)
                Nodes[0].BackColor = Nodes[0].BackColor;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (!selecting && e.Node != null)
                SelectNode(e.Node, MultiSelect == TreeViewMultiSelect.NoMulti || (ModifierKeys & Keys.Control) == 0);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // A Ctrl+click on the node that is already current adds nothing new, and AfterSelect
            // does not come for it.
            if (e.Button == MouseButtons.Left && e.Node == SelectedNode && e.Node != selNode)
                SelectNode(e.Node, (ModifierKeys & Keys.Control) == 0);
            base.OnNodeMouseClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A && selNode != null && MultiSelect != TreeViewMultiSelect.NoMulti)
            {
                TreeNodeCollection siblings = selNode.Parent != null ? selNode.Parent.Nodes : Nodes;
                Paint(false);
                foreach (TreeNode n in siblings)
                    if (!selNodes.ContainsKey(n.GetHashCode()))
                        selNodes.Add(n.GetHashCode(), new MWTreeNodeWrapper(n));
                Paint(true);
            }
            base.OnKeyDown(e);
        }

        private void Paint(bool selected)
        {
            foreach (MWTreeNodeWrapper w in selNodes.Values)
            {
                w.Node.BackColor = selected && w.Node != SelectedNode ? SystemColors.Highlight : Color.Empty;
                w.Node.ForeColor = selected && w.Node != SelectedNode ? SystemColors.HighlightText : Color.Empty;
            }
        }
    }
}
