using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace PelneNo.Components
{
    /// <summary>
    /// Clipboard for MainWindow to acces selected nodes of defects notices.
    /// </summary>
    public class RevizeNodesClippBoard
    {
        private static readonly object padlock = new object();
        private static RevizeNodesClippBoard _instance ;

        /// <summary>
        /// Initializes a new instance of the <see cref="RevizeNodesClippBoard"/> class.
        /// </summary>
        public RevizeNodesClippBoard() {
            // Starts empty rather than null so consumers can enumerate the list without a null
            // check.
            SelectedNodes = new ArrayList();
            SourceWindow = null;
        }

        /// <summary>
        /// Creates instance of clipboard if not exites.
        /// </summary>
        public static RevizeNodesClippBoard Instance
        {
            get
            {
                // The lock makes sure all windows share one clipboard; the public constructor
                // still allows separate instances.
                lock (padlock)
                {
                    if (_instance == null)
                    {
                        _instance = new RevizeNodesClippBoard();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Gets the selected nodes.
        /// </summary>
        /// <value>The selected nodes.</value>
        public IList SelectedNodes
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the source window.
        /// </summary>
        /// <value>The source window.</value>
        public ChildForm SourceWindow
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RevizeNodesClippBoard"/> is moving.
        /// </summary>
        /// <value><c>true</c> if moving; otherwise, <c>false</c>.</value>
        public bool Moving
        {
            get;
            private set;
        }

        /// <summary>
        /// Fills the specified source window with copied or cutted selected nodes.
        /// </summary>
        /// <param name="sourceWindow">The source window.</param>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <param name="moving">if set to <c>true</c> [moving].</param>
        public void Fill(ChildForm sourceWindow, IList selectedNodes, bool moving)
        {
            SourceWindow = sourceWindow;
            // The caller's list is kept by reference, so later changes to it show up on the
            // clipboard.
            SelectedNodes = selectedNodes;
            Moving = moving;
        }

        /// <summary>
        /// Sets the nodes in select.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        public void SetSelectedNodes(IList selectedNodes) {
            SelectedNodes = selectedNodes;
        }
        
        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Moving is left as it was; callers must not read it after Clear without a new Fill.
            SourceWindow = null;
            SelectedNodes = new ArrayList();
        }
    }
}
