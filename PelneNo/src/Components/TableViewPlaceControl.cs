/*
 * Shows the selected customers and their places in a DevExpress tree, with customers as root nodes
 * and each place nested under its parent place or its customer. Editing a cell sets isEdit and
 * validates the focused row at once; the edit is committed only when the node is left
 * (ValidateNode, BeforeFocusNode, Validating). At that point cell values are copied into the Place
 * objects in placeSelect, and PlaceSave or PlaceUpdate is raised for the owning view to persist.
 * Shared fields carry the state between handlers: actualPlace holds the focused tag, placeSelect
 * the places being edited, and the isNew, isEdit, isInProcess and isLoading flags guard against
 * re-entry. Database reads open and close an NHibernate session around PlaceDao calls. Shortcut
 * keys and context menu items hand their work to tableControl.ChildForm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using NHibernate;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Events;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace PelneNo.Components
{
    /// <summary>
    /// Represents Table view for Places.
    /// </summary>
    public partial class TableViewPlaceControl : XtraUserControl
    {
        /// <summary>
        /// Raised by OnChanged when an existing place was edited; OnChanged invokes it directly, so
        /// a handler must be subscribed before any edit is committed.
        /// </summary>
        public event PlaceUpdateEventHandler PlaceUpdate;
        /// <summary>
        /// Raised by OnChanged instead of PlaceUpdate while isNew is set, that is for a node
        /// appended by NewPlace; it must also be subscribed before use.
        /// </summary>
        public event PlaceSaveEventHandler PlaceSave;

        /// <summary>
        /// Tag of the focused node, either a Customer or a Place; set by FocusedNodeChanged and
        /// NewPlace and cleared by ReloadData, and used by most commands to decide what they act
        /// on.
        /// </summary>
        private object actualPlace;
        /// <summary>
        /// True while ReloadData or ValidateNode is running; BeforeFocusNode refuses every focus
        /// change while it is set, so a dialog shown during validation cannot move the focus
        /// underneath it.
        /// </summary>
        private bool isInProcess;
        /// <summary>
        /// Marks a node appended by NewPlace that has not been committed yet; focus and selection
        /// handlers ignore changes while it is set, so the pending node stays the edit target.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Set by every cell value change; ValidateNode, Validating and the Esc handling act only
        /// while it is true, and it is cleared once the row is saved or discarded.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// Set through UndoChanges by event subscribers to report failure; after OnChanged,
        /// ValidateNode restores the row from the database when it is set, and EditSelected skips
        /// refreshing the nodes.
        /// </summary>
        private bool isError;
        /// <summary>
        /// True during ReloadData, so SelectionChanged ignores the selection churn caused by
        /// clearing and rebuilding the tree.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// One-shot flag: set when Ctrl+V is pressed in a cell editor while the node clipboard
        /// holds items, then consumed by editorChanging, which rejects the next text change.
        /// </summary>
        private bool pasteCancel;
        /// <summary>
        /// Tells the owning view that the selection changed since it last called GetSelectedRows,
        /// which clears it again.
        /// </summary>
        private bool selChanged;
        /// <summary>
        /// Editing proxy for the focused place; FocusedNodeChanged and SelectionChanged load it,
        /// SelectionChanged merges further selected places into it, and checkErrValues asks it for
        /// property errors.
        /// </summary>
        private PlaceEdit plEdit = new PlaceEdit(new Place());
        /// <summary>
        /// Places being edited, keyed by TreeListNode.Id; saveChanges writes node values into
        /// these, and OnChanged and EditSelected pass the dictionary on. NewPlace uses the key 0
        /// for its single pending place.
        /// </summary>
        private  Dictionary<int, Place> placeSelect = new Dictionary<int, Place>();
        /// <summary>
        /// Tags of the selected nodes, customers and places alike, in selection order;
        /// GetSelectedRows hands out a copy.
        /// </summary>
        private ArrayList selectedObjects = new ArrayList();
        private int timeout;

        /// <summary>
        /// Owning table view; it supplies the placeLock and equipLock monitors, ChildForm for
        /// progress, logging and commands, and the selection notification. It must be assigned
        /// before ReloadData or any handler runs.
        /// </summary>
        protected TableViewControl tableControl;
        /// <summary>
        /// When set through SetStartSelection, the next ReloadData leaves focus alone instead of
        /// moving it to the first root node; ReloadData then clears it.
        /// </summary>
        private bool startSelection;
        /// <summary>
        /// Icons for the tree; updatePlaceNode uses index 2 for places and ReloadData uses index 0
        /// for customers.
        /// </summary>
        protected ImageCollection treeIcons;

        #region Constructor & Destructor

        /// <summary>
        /// Create new instance of PlaceControl.
        /// </summary>
        public TableViewPlaceControl()
        {
            // Builds the tree columns, the cell editors and the popup menu; TableViewControl and
            // TreeIcons still have to be assigned by the host afterwards.
            InitializeComponent();

        }
        #endregion

        #region Properties

        [Category("Appearance")]
        public TableViewControl TableViewControl
        {
            get { return tableControl; }
            set { tableControl = value; }
        }

        /// <summary>
        /// Besides storing the collection, the setter hands it to the tree as SelectImageList, so
        /// the ImageIndex values 0 and 2 set on nodes refer into this collection.
        /// </summary>
        [Category("Appearance")]
        public ImageCollection TreeIcons
        {
            get { return treeIcons; }
            set
            {
                this.treeIcons = value;
                this.treeList1.SelectImageList = this.treeIcons;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reloads data for selected Customers and theirs Places.
        /// </summary>
        /// <param name="c">Selected Customers</param>
        /// <returns>true if loading successful otherwise false</returns>
        public bool ReloadData(IDictionary c)
        {
            // Serialises reloads with other code that locks placeLock on the table view; the lock
            // is released before ExpandAll and the focus logic further down.
            lock (tableControl.placeLock)
            {
                tableControl.ChildForm.StartProgress(RevizeResources.GetString("ProgressLoadPlaces"));
                // load sums the time spent in PlaceDao and init the time spent creating nodes;
                // both are written to the log in the finally block, even when loading fails.
                TimeSpan load = TimeSpan.Zero;
                TimeSpan init = TimeSpan.Zero;
                DateTime d = DateTime.Now;
                isLoading = true;
                isInProcess = true;

                if (treeList1 == null)
                    tableControl.SetIcons();

                Place focusPlace = null;
                // BeginUpdate suppresses repainting while the tree is cleared and rebuilt; the
                // matching EndUpdate is called on both the success and the failure path.
                treeList1.BeginUpdate();
                treeList1.ClearNodes();
                this.treeList1.Enabled = false;
                // Selection caches are emptied so no Place from the previous load stays referenced
                // after its node is gone.
                placeSelect.Clear();
                selectedObjects.Clear();
                actualPlace = null;

                // Lets the progress display repaint; queued UI events also run here while the tree
                // is disabled, which is why isLoading and isInProcess are set first.
                Application.DoEvents();
                int placesCount = 0;

                // Maps the RevizeNode key of each loaded place to its tree node, so a child can
                // find its parent node. Each parent must already be in the map when its child
                // arrives, since the indexer throws on a missing key; that exception, like a
                // duplicate key in Add, ends the load through the catch below with false.
                Dictionary<string, TreeListNode> nodes = new Dictionary<string, TreeListNode>();

                try
                {
                    try
                    {
                        // Every customer becomes a root node tagged with the Customer object, even
                        // when it has no places.
                        foreach (Customer cust in c.Values)
                        {
                            Application.DoEvents();

                            // Insert the customer into the root node of tree list, uses firm as owner
                            TreeListNode custNode = null;
                            custNode = treeList1.AppendNode(cust.ToString(), null, cust);
                            custNode.Tag = cust;
                            // The name cell shows the customer id and firm joined by " - ", so id
                            // 12 with firm "North" reads "12 - North".
                            custNode.SetValue(colName, cust.Id + " - " + cust.Firm);
                            custNode.ImageIndex = custNode.SelectImageIndex = 0;
                            d = DateTime.Now;
                            IList places = PlaceDao.GetPlacesByCustomer(cust, "Left", true);
                            if (focusPlace == null && places.Count > 0)
                                focusPlace = places[0] as Place;

                            load = (DateTime.Now - d) + load;

                            #region load all Places by FetchMode = Subselect
                            // j counts the places of this customer for the progress text, which
                            // reads for example "... 3/40" while the third of forty places is
                            // added.
                            int j = 1;
                            foreach (Place pl in places)
                            {
                                // Update progress bar
                                tableControl.ChildForm.StartProgress(string.Format("{0} {1}/{2}", RevizeResources.GetString("ProgresFormLoadingData"), j++, places.Count));
                                d = DateTime.Now;
                                Application.DoEvents();

                                // Create node for Place, check if Parent is not null, if so then find the node which has this Place 
                                // as parent and insert Place based on the Place node.
                                // Otherwise if Parent is null then insert new Place to the Customer node.
                                TreeListNode placeNode = null;
                                // Places without a parent hang directly under their customer's
                                // node.
                                if (pl.Parent == null)
                                {
                                    placeNode = createPlaceNode(custNode, pl);
                                }
                                else
                                {
                                    // The parent node is found by the parent's RevizeNode key,
                                    // recorded in the map when the parent was added earlier in the
                                    // same list.
                                    RevizeNode rn = RevizeNode.Create(pl.Parent);
                                    placeNode = createPlaceNode(nodes[rn.KeyField] as TreeListNode, pl);
                                }
                                placeNode.Expanded = false;
                                // The new node is registered under its own key so that its
                                // children further down the list can attach to it.
                                nodes.Add(RevizeNode.Create(pl).KeyField, placeNode);

                                placesCount++;
                                init = (DateTime.Now - d) + init;
                            }
                            #endregion
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception during loading leaves a partly filled tree; the handler
                        // re-enables it, ends the update, closes the session, resets the flags,
                        // ends progress and reports failure with false.
                        Application.DoEvents();

                        treeList1.Enabled = true;
                        treeList1.EndUpdate();
                        NHibernateHelper.CloseSession();
                        isInProcess = false;
                        isLoading = false;
                        tableControl.ChildForm.EndProgress();
                        selChanged = true;
                        return false;
                    }
                }
                finally
                {
                    // Logs the number of places added and both timings rounded to two decimals,
                    // for example 1.234 s logged as 1.23.
                    tableControl.ChildForm.AppendLog(">TABLE: Place's count: {0}, load time = {1}s, init time = {2}s", placesCount, Math.Round(load.TotalSeconds, 2), Math.Round(init.TotalSeconds, 2));
                }

                // Success path: the same cleanup as in the catch block, in the same order, before
                // leaving the lock.
                this.treeList1.Enabled = true;
                treeList1.EndUpdate();
                NHibernateHelper.CloseSession();
                isInProcess = false;
                isLoading = false;
                tableControl.ChildForm.EndProgress();
            }

            // Nodes were created collapsed; the whole tree is expanded once and the columns sized
            // to their contents after all nodes exist.
            treeList1.ExpandAll();
            treeList1.BestFitColumns();
            // Unless a caller asked to keep its own selection, the first root node, which is a
            // customer, is selected, focused and scrolled into view.
            if (!startSelection)
            {
                // change node's focus to the first one
                if (treeList1.Nodes.Count > 0)
                {
                    treeList1.Selection.Clear();
                    treeList1.Selection.Add(treeList1.Nodes[0]);
                    treeList1.SetFocusedNode(treeList1.Nodes[0]);
                    treeList1.MakeNodeVisible(treeList1.Nodes[0]);
                }
            }
            startSelection = false;
            selChanged = true;

            // Returns false only when no root node was added, which happens when the dictionary
            // holds no customers.
            return treeList1.Nodes.Count == 0 ? false : true;
        }

        /// <summary>
        /// Recursive loader: appends each child place under parentNode and descends into its Childs
        /// unless the place is flagged IsLast or has no children. placesCount and dur accumulate
        /// across the recursion through ref; dur measures only the time spent in DoEvents.
        /// </summary>
        private void loadChildPlaces(IList childPlaces, TreeListNode parentNode, ref int placesCount, ref TimeSpan dur)
        {
            DateTime d;
            foreach (Place pl in childPlaces)
            {
                d = DateTime.Now;
                Application.DoEvents();
                dur = (DateTime.Now - d) + dur;

                TreeListNode placeNode = createPlaceNode(parentNode, pl);
                updatePlaceNode(placeNode, pl);
                placesCount++;

                if (!pl.IsLast && pl.Childs.Count > 0)
                {
                    Application.DoEvents();
                    loadChildPlaces(pl.Childs, placeNode, ref placesCount, ref dur);
                }
            }
        }

        /// <summary>
        /// Appends a collapsed node for the place under parentNode, or at root level when
        /// parentNode is null, and fills its cells through updatePlaceNode.
        /// </summary>
        private TreeListNode createPlaceNode(TreeListNode parentNode, Place place)
        {
            TreeListNode node = null;
            node = treeList1.AppendNode(place.ToString(), parentNode);
            node.Expanded = false;
            updatePlaceNode(node, place);

            return node;
        }
        /// <summary>
        /// Copies the place into the node's cells and tag. The place must hold UserValue objects at
        /// indexes 0 to 4, one for each of the five name and value column pairs; a shorter list
        /// makes the indexer throw.
        /// </summary>
        private void updatePlaceNode(TreeListNode node, Place place)
        {
            node.Tag = place;
            node.ImageIndex = node.SelectImageIndex = 2;
            node.SetValue(colName, place.Name);
            node.SetValue(colNote, place.Note);
            node.SetValue(colSortKey, place.SortingKey);
            // Pair i of user values maps to colUserName(i+1) and colUserVal(i+1), so index 0 fills
            // colUserName1 and colUserVal1.
            UserValue uv = place.UserValues[0] as UserValue;
            node.SetValue(colUserName1, uv.Name);
            node.SetValue(colUserVal1, uv.Value);

            uv = place.UserValues[1] as UserValue;
            node.SetValue(colUserName2, uv.Name);
            node.SetValue(colUserVal2, uv.Value);

            uv = place.UserValues[2] as UserValue;
            node.SetValue(colUserName3, uv.Name);
            node.SetValue(colUserVal3, uv.Value);

            uv = place.UserValues[3] as UserValue;
            node.SetValue(colUserName4, uv.Name);
            node.SetValue(colUserVal4, uv.Value);

            uv = place.UserValues[4] as UserValue;
            node.SetValue(colUserName5, uv.Name);
            node.SetValue(colUserVal5, uv.Value);
        }
        /// <summary>
        /// Gets selected row.
        /// </summary>
        /// <returns>selected Place</returns>
        public object GetFocusedObject()
        {
            if (actualPlace != null)
                return actualPlace;
            if (treeList1.FocusedNode != null)
                return treeList1.FocusedNode.Tag;

            return null;
        }
        /// <summary>
        /// Clears the Selected flag of each top-level node of the tree.
        /// </summary>
        private void unselectAll()
        {
            TreeListNodes selNodes = treeList1.Nodes;
            foreach (TreeListNode node in selNodes)
            {
                node.Selected = false;
            }
        }
        /// <summary>
        /// Depth-first search through the nodes for the tag whose uid equals that of o; customers
        /// are compared only with customer tags and places only with place tags. Returns the first
        /// match or null.
        /// </summary>
        private TreeListNode getNode(object o, TreeListNodes nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                TreeListNode node = nodes[i];
                if(o is Place && node.Tag is Place)
                {
                    Place act = (Place)node.Tag;
                    if (act == null)
                        return null;
                    if ((o as Place).uid.Equals(act.uid))
                        return node;
                }
                if (o is Customer && node.Tag is Customer)
                {
                    Customer act = (Customer)node.Tag;
                    if (act == null)
                        return null;
                    if ((o as Customer).uid.Equals(act.uid))
                        return node;
                }
                if (node.HasChildren)
                {
                    TreeListNode nodeC = getNode(o, node.Nodes);
                    if (nodeC != null) return nodeC;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets parent object of selected row.
        /// </summary>
        /// <returns>parent object</returns>
        public object GetParentObject()
        {
            if (actualPlace is Place)
            {
                TreeListNode node = getNode(actualPlace as Place, treeList1.Nodes);
                if (node != null && node.ParentNode != null)
                    return node.ParentNode.Tag;
            }
            
            return (actualPlace as Customer);
        }
        /// <summary>
        /// Sets focus to selected Place.
        /// </summary>
        /// <param name="place">place to focus on</param>
        public void SetFocus(Place place)
        {
            TreeListNode node = getNode(place, treeList1.Nodes);
            if (node == null)
                return;
            treeList1.SetFocusedNode(node);
            treeList1.Selection.Clear();
            treeList1.Selection.Set(node);
            node.Expanded = true;
            Application.DoEvents();
            this.Focus();
            this.treeList1.Focus();
        }
        public void SetStartSelection()
        {
            startSelection = true;
        }
        public bool IsSelection()
        {
            return startSelection;
        }

        #endregion

        #region Event Handlers (treeView and columns)
        /// <summary>
        /// Validating on each change shows column errors while the user is still typing; the actual
        /// save happens later, when the node is left.
        /// </summary>
        private void treeList1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            isEdit = true;
            validateData();
        }
        /// <summary>
        /// Asks plEdit for the error of one property for the given value and shows it on the
        /// column; a null text clears the column error. Returns true when plEdit reported a
        /// non-empty error text.
        /// </summary>
        private bool checkErrValues(TreeList tlist, object fieldObj, string fieldName, TreeListColumn col)
        {
            bool isError = false;
            ErrorInfo ei = new ErrorInfo();
            plEdit.GetPropertyError(fieldName, fieldObj, ei);
            isError = ei.ErrorText != string.Empty;
            tlist.SetColumnError(col, isError ? ei.ErrorText : null, ei.ErrorType);
            return isError;
        }

        /// <summary>
        /// Reattaches Owner and Parent to the new session with LockMode.None so they can be used in
        /// the query, then looks for a place with the same owner, parent and name. Another uid
        /// means the name is taken: renaming uid 9 to a sibling's name held by uid 7 is an error,
        /// while keeping uid 7's own name is not.
        /// </summary>
        private bool checkUniqueID(Place place, object name, ErrorInfo info)
        {
            bool isError = false;
            NHibernateHelper.OpenSession();
            if (place.Owner != null)
                NHibernateHelper.Session.Lock(place.Owner, LockMode.None);
            if (place.Parent != null)
                NHibernateHelper.Session.Lock(place.Parent, LockMode.None);
            Place tmp = PlaceDao.GetByParentAndName(place.Owner, place.Parent, name);
            if (tmp != null && tmp.uid != place.uid)
            {
                info.ErrorText = RevizeResources.GetString("TableViewControlWrongID");
                info.ErrorType = ErrorType.Critical;
                isError = true;
            }
            NHibernateHelper.CloseSession();
            return isError;
        }

        /// <summary>
        /// Ignored while a new place is pending, so the unsaved node stays the edit target. A
        /// customer node empties placeSelect; a place node replaces placeSelect with that single
        /// place.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null || e.Node.Tag == null || isNew)
                return;

            actualPlace = e.Node.Tag;

            if (!(e.Node.Tag is Place))
            {
                placeSelect.Clear();
                tableControl.OnSelectedObjectChanged();
                return;
            }
            Place p = e.Node.Tag as Place;
            if (p == null)
                return;
            NHibernateHelper.OpenSession();
            // Stored places (uid above 0) are read fresh from the database so plEdit starts from
            // the saved values; unsaved ones are used as they are.
            if (p.uid > 0)
                p = PlaceDao.Load(p.uid);
            if (plEdit == null)
                plEdit = new PlaceEdit(p);
            else
                plEdit.Load(p);

            placeSelect.Clear();
            placeSelect.Add(e.Node.Id, p);
            NHibernateHelper.CloseSession();

            tableControl.OnSelectedObjectChanged();
        }

        /// <summary>
        /// Commits the pending edit of the focused place. isInProcess blocks focus changes while
        /// the question and error dialogs are open.
        /// </summary>
        private void treeList1_ValidateNode(object sender, ValidateNodeEventArgs e)
        {
            if (!isEdit || !(actualPlace is Place))
                return;

            isInProcess = true;
            Application.DoEvents();
            // handleEscKey asks whether to save; on No it has already reverted or removed the row,
            // so nothing is left to commit.
            if (!handleEscKey())
            {
                isInProcess = false;
                return;
            }

            validateData();
            TreeList tList = sender as TreeList;

            if (tList == null)
            {
                e.Valid = false;
                return;
            }

            // Column errors set by validateData or checkUniqueID keep the node invalid and leave
            // isEdit set, so BeforeFocusNode keeps the focus on this row.
            if (tList.HasColumnErrors)
            {
                e.Valid = false;
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"), RevizeResources.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                isInProcess = false;
                return;
            }

            // Cell values are copied into the Place objects before the event, so subscribers
            // receive the edited values.
            saveChanges();

            // OnChanged reads isNew to choose between PlaceSave and PlaceUpdate, so the flags may
            // only be reset after it returns. A subscriber that called UndoChanges makes the row
            // reload from the database instead of plEdit taking the new values.
            OnChanged(new PlaceControlEventArgs(placeSelect, isNew));
            if (isError)
                setRowBack(actualPlace as Place);
            else
                plEdit.Load(actualPlace as Place);
            isError = false;
            isEdit = false;
            isNew = false;
            isInProcess = false;
        }

        /// <summary>
        /// Writes the cell values of each place in placeSelect back into its Place object and
        /// re-tags the node. Each cell must be non-null, as its value is converted with ToString;
        /// places without a node are skipped.
        /// </summary>
        private void saveChanges()
        {
            foreach (Place p in placeSelect.Values)
            {
                TreeListNode node = getNode(p, treeList1.Nodes);
                if (node == null)
                    continue;

                p.Name = node.GetValue(colName).ToString();
                p.SortingKey = node.GetValue(colSortKey).ToString();
                p.Note = node.GetValue(colNote).ToString();
                ((UserValue)p.UserValues[0]).Name = node.GetValue(colUserName1).ToString();
                ((UserValue)p.UserValues[0]).Value = node.GetValue(colUserVal1).ToString();

                ((UserValue)p.UserValues[1]).Name = node.GetValue(colUserName2).ToString();
                ((UserValue)p.UserValues[1]).Value = node.GetValue(colUserVal2).ToString();

                ((UserValue)p.UserValues[2]).Name = node.GetValue(colUserName3).ToString();
                ((UserValue)p.UserValues[2]).Value = node.GetValue(colUserVal3).ToString();

                ((UserValue)p.UserValues[3]).Name = node.GetValue(colUserName4).ToString();
                ((UserValue)p.UserValues[3]).Value = node.GetValue(colUserVal4).ToString();

                ((UserValue)p.UserValues[4]).Name = node.GetValue(colUserName5).ToString();
                ((UserValue)p.UserValues[4]).Value = node.GetValue(colUserVal5).ToString();

                // Bind tag's data to actual editing node
                node.Tag = p;
            }
        }
        /// <summary>
        /// NoAction suppresses the tree's own handling of an invalid node; ValidateNode has already
        /// shown its own message.
        /// </summary>
        private void treeList1_InvalidNodeException(object sender, InvalidNodeExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }
        #endregion

        #region Other Event Handlers
        /// <summary>
        /// Raises PlaceUpdate and PlaceSave event.
        /// When isNew is true a PlaceSave event is raised otherwise a
        /// PlaceUpdate event is raised.
        /// </summary>
        /// <param name="e">PlaceControlEventArgs that contains the event data</param>
        protected virtual void OnChanged(PlaceControlEventArgs e)
        {
            if (isNew)
            {
                // Subscribers may call UndoChanges during the event to report failure through
                // isError, which callers read right after OnChanged returns.
                PlaceSave(this, e);
                isNew = !isError;
                return;
            }
            PlaceUpdate(this, e);
        }

        /// <summary>
        /// Validates data that are bind to Place.
        /// </summary>
        /// <returns>true if any value is invalid</returns>
        private bool validateData()
        {
            if (!(treeList1.FocusedNode.Tag is Place))
                return false;

            TreeListNode node = treeList1.FocusedNode;

            Place tmpPlace = node.Tag as Place;
            bool isErr = false;
            if (tmpPlace == null)
                return false;

            // A separate PlaceEdit wraps the focused place, so the shared plEdit keeps the values
            // loaded when the node was focused; setRowBack relies on those.
            PlaceEdit tmpPl = new PlaceEdit(tmpPlace);

            tmpPl.Name = treeList1.FocusedNode.GetValue(colName);
            isErr |= checkErrValues(treeList1, tmpPl.Name, "Name", colName);

            ErrorInfo ei = new ErrorInfo();

            tmpPl.SortingKey = treeList1.FocusedNode.GetValue(colSortKey);
            isErr |= checkErrValues(treeList1, tmpPl.SortingKey, "SortingKey", colSortKey);

            ei = new ErrorInfo();
            tmpPl.Note = treeList1.FocusedNode.GetValue(colNote);
            isErr |= checkErrValues(treeList1, tmpPl.Note, "Note", colNote);

            ((UserValue)tmpPl.UserValues[0]).Name = (string)node.GetValue(colUserName1);
            ((UserValue)tmpPl.UserValues[0]).Value = (string)node.GetValue(colUserVal1);
            ((UserValue)tmpPl.UserValues[1]).Name = (string)node.GetValue(colUserName2);
            ((UserValue)tmpPl.UserValues[1]).Value = (string)node.GetValue(colUserVal2);
            ((UserValue)tmpPl.UserValues[2]).Name = (string)node.GetValue(colUserName3);
            ((UserValue)tmpPl.UserValues[2]).Value = (string)node.GetValue(colUserVal3);
            ((UserValue)tmpPl.UserValues[3]).Name = (string)node.GetValue(colUserName4);
            ((UserValue)tmpPl.UserValues[3]).Value = (string)node.GetValue(colUserVal4);
            ((UserValue)tmpPl.UserValues[4]).Name = (string)node.GetValue(colUserName5);
            ((UserValue)tmpPl.UserValues[4]).Value = (string)node.GetValue(colUserVal5);

            // Name uniqueness is checked last, and its error replaces any text checkErrValues put
            // on the name column.
            if(checkUniqueID(tmpPlace, tmpPl.Name, ei))
            {
                isErr = true;
                treeList1.SetColumnError(colName, ei.ErrorText, ei.ErrorType);
            }

            // Save writes the edited values into the same Place instance that serves as the node's
            // tag, so the tag reflects the cells even before ValidateNode commits them.
            tmpPl.Save(tmpPlace);
            node.Tag = tmpPlace;

            return isErr;
        }
        /// <summary>
        /// Single-place variant of saveChanges: copies the node's cell values into p and re-tags
        /// the node, doing nothing when p has no node.
        /// </summary>
        private void saveNodeChanges(Place p)
        {
            TreeListNode node = getNode(p, treeList1.Nodes);
            if (node == null )
                return;

            p.Name = node.GetValue(colName).ToString();
            p.SortingKey = node.GetValue(colSortKey).ToString();
            p.Note = node.GetValue(colNote).ToString();
            ((UserValue)p.UserValues[0]).Name = node.GetValue(colUserName1).ToString();
            ((UserValue)p.UserValues[0]).Value = node.GetValue(colUserVal1).ToString();

            ((UserValue)p.UserValues[1]).Name = node.GetValue(colUserName2).ToString();
            ((UserValue)p.UserValues[1]).Value = node.GetValue(colUserVal2).ToString();

            ((UserValue)p.UserValues[2]).Name = node.GetValue(colUserName3).ToString();
            ((UserValue)p.UserValues[2]).Value = node.GetValue(colUserVal3).ToString();

            ((UserValue)p.UserValues[3]).Name = node.GetValue(colUserName4).ToString();
            ((UserValue)p.UserValues[3]).Value = node.GetValue(colUserVal4).ToString();

            ((UserValue)p.UserValues[4]).Name = node.GetValue(colUserName5).ToString();
            ((UserValue)p.UserValues[4]).Value = node.GetValue(colUserVal5).ToString();

            // Bind tag's data to actual editing node
            node.Tag = p;
        }
        /// <summary>
        /// Ignored during loading and while an edit or a new place is pending, so the places being
        /// edited in placeSelect are not replaced mid-edit.
        /// </summary>
        private void treeList1_SelectionChanged(object sender, EventArgs e)
        {
            if (isLoading || isNew || isEdit)
                return;

            TreeListMultiSelection selection = ((TreeList)sender).Selection;

            if (selection.Count == 0 || isNew)
            {
                this.btnMultiEdit.Enabled = false;
                return;
            }

            // equipLock of the owning view is held while the selection caches are rebuilt; the
            // finally block releases it on every path.
            System.Threading.Monitor.Enter(tableControl.equipLock);

            try
            {
                selectedObjects.Clear();
                placeSelect.Clear();

                IEnumerator e1 = selection.GetEnumerator();

                TreeListNode node = null;
                
                NHibernateHelper.OpenSession();
                // Get first place node 
                while (e1.MoveNext())
                {
                    node = (TreeListNode)e1.Current;
                    selectedObjects.Add(node.Tag);

                    if (node.Tag is Place)
                        break;
                }

                Place place = null;
                if (node != null && node.Tag != null && node.Tag is Place)
                {
                    place = (Place)node.Tag;
                    if (place.uid > 0)
                        place = PlaceDao.Load(place.uid);
                    plEdit.Load(place);

                    if(!placeSelect.ContainsKey(node.Id))
                        placeSelect.Add(node.Id, place);
                }

                // Every further selected place is merged into plEdit and added to placeSelect;
                // ContainsKey keeps a node from being added twice.
                while (e1.MoveNext())
                {
                    node = (TreeListNode)e1.Current;
                    selectedObjects.Add(node.Tag);

                    if (node.Tag is Place)
                    {
                        place = (Place)node.Tag;
                        if (place.uid > 0)
                            place = PlaceDao.Load(place.uid);
                        plEdit.Merge(place);

                        if (!placeSelect.ContainsKey(node.Id))
                            placeSelect.Add(node.Id, place);
                    }
                }

                // When plEdit reports IsMultiple, inline editing is turned off and the multi-edit
                // button becomes the way to change the selected places.
                treeList1.OptionsBehavior.Editable = !plEdit.IsMultiple;
                btnMultiEdit.Enabled = plEdit.Count > 0;
                selChanged = true;
                NHibernateHelper.CloseSession();
            }
            finally
            {
                System.Threading.Monitor.Exit(tableControl.equipLock);
            }
        }

        /// <summary>
        /// Lets the owning view poll for a selection change since its last GetSelectedRows call.
        /// </summary>
        public bool IsSelectionChanged()
        {
            return selChanged;
        }

        private void btnMultiEdit_Click(object sender, EventArgs e)
        {
            EditSelected();
        }

        /// <summary>
        /// Edits all places in placeSelect together in a modal PlaceControl popup; does nothing
        /// when none are selected.
        /// </summary>
        public void EditSelected()
        {
            if (placeSelect.Count == 0)
                return;

            PopupEditForm popup = new PopupEditForm(RevizeResources.GetString("EditPlaces"));
            PlaceControl control = new PlaceControl(tableControl.ChildForm);
            popup.AddControl(control);
            popup.Data = placeSelect;
            popup.MaximumSize = SystemInformation.WorkingArea.Size;
            Size s = control.Size;
            // The control is sized to the popup's client height minus 60 pixels, so a client
            // height of 500 gives a control 440 pixels high.
            s.Height = popup.ClientSize.Height - 60;
            control.Size = s;
            popup.AutoSize = true;
            if (popup.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the popup's data replaces placeSelect, and the event passes on the edited
                // places.
                placeSelect = (Dictionary<int, Place>)popup.Data;
                OnChanged(new PlaceControlEventArgs(placeSelect, isNew));
                if (!isError)
                {
                    treeList1.BeginUpdate();
                    foreach (KeyValuePair<int, Place> e in placeSelect)
                    {
                        // Only nodes whose Id still equals the key stored when they were selected
                        // are refreshed from the edited places.
                        TreeListNode node = getNode(e.Value, treeList1.Nodes);
                        if (node.Id.Equals(e.Key))
                        {
                            updatePlaceNode(node, e.Value);
                        }
                    }
                    treeList1.EndUpdate();
                    isError = false;
                }
            }
        }
        /// <summary>
        /// Returns a copy, so the caller cannot change the internal list, and clears the change
        /// flag that IsSelectionChanged reports.
        /// </summary>
        public ArrayList GetSelectedRows()
        {
            selChanged = false;
            return new ArrayList(selectedObjects);
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// True only for a stored Place that has no child places, checked against a fresh copy from
        /// the database; customers and a missing focus give false.
        /// </summary>
        private bool canCreateEquipment()
        {
            object p = actualPlace;
            if (p is Customer || p == null)
                return false;
            
            NHibernateHelper.OpenSession();
            // reload actual Place
            Place loaded = PlaceDao.Load((actualPlace as Place).uid);
            if (loaded == null) return false;
            int count = loaded.Childs.Count;
            NHibernateHelper.CloseSession();

            if (count == 0)
                return true;

            return false;
        }
        #endregion

        #region KeyDown & KeyUp handlers

        /// <summary>
        /// Shortcut keys of the tree. Each recognised key is logged, and most mark the event
        /// handled and return at once.
        /// </summary>
        private void treeList1_KeyDown(object sender, KeyEventArgs e)
        {
            log4net.ILog logger = log4net.LogManager.GetLogger("PelneNo");
            string logInfo = "TableView {0} pressed: Place, {1}";
            if (e.Control && e.KeyCode == Keys.E)
            {
                logger.InfoFormat(logInfo, "CTRL+E", "Start edit");
                e.Handled = true;
                EditSelected();
                return;
            }

            // Ctrl+N creates equipment when the focused place can hold it, that is when it has no
            // child places, and otherwise a new place.
            if (e.Control && e.KeyCode == Keys.N)
            {
                logger.InfoFormat(logInfo, "CTRL+N", "Create new object");
                e.Handled = true;
                if (canCreateEquipment())
                    tableControl.ChildForm.NewEquipment();
                else
                    tableControl.ChildForm.NewPlace();
                return;
            }

            // Top-row digit keys have key codes 48 to 57, the same as the characters '0' to '9',
            // so subtracting 48 gives the template number: Ctrl+3 has code 51 and opens template
            // 3. Without a childless place the key falls through to the checks below.
            if (e.Control && Char.IsDigit((char)e.KeyCode))
            {
                if (canCreateEquipment())
                {
                    logger.InfoFormat(logInfo, "CTRL+" + (char)e.KeyCode, "Create equipment from template");
                    int templateID = Convert.ToInt32((char)e.KeyCode) - 48;
                    tableControl.ChildForm.NewEquipment(false, templateID);
                    e.Handled = true;
                    return;
                }
            }

            if (e.KeyCode == Keys.Delete)
            {
                logger.InfoFormat(logInfo, "Del", "Delete");
                tableControl.ChildForm.EditDelete();
                e.Handled = true;
                return;
            }
            // Esc during an edit runs node validation, whose handleEscKey asks whether to keep the
            // changes.
            if (e.KeyCode == Keys.Escape)
            {
                logger.InfoFormat(logInfo, "Esc", "Discard changes");
                e.Handled = true;
                if (isEdit)
                {
                    treeList1_ValidateNode(sender, new ValidateNodeEventArgs(getNode(actualPlace, treeList1.Nodes)));
                    return;
                }
            }
            if (e.Control && e.KeyCode == Keys.A)
            {
                logger.InfoFormat(logInfo, "CTRL+A", "Select all");
                e.Handled = true;
                SelectAll();
                return;
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                logger.InfoFormat(logInfo, "CTRL+C", "Copy");
                e.Handled = true;
                tableControl.ChildForm.EditCopy(false);
                return;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                logger.InfoFormat(logInfo, "CTRL+V", "Paste");
                e.Handled = true;
                tableControl.ChildForm.EditPaste();
                return;
            }
            if (e.Control && e.KeyCode == Keys.X)
            {
                logger.InfoFormat(logInfo, "CTRL+X", "Cut");
                e.Handled = true;
                tableControl.ChildForm.EditCopy(true);
                return;
            }
            // Shift inverts the first argument of PrintAuto, and the focused customer or place is
            // passed as a RevizeNode.
            if (e.Control && e.KeyCode == Keys.P)
            {
                logger.InfoFormat(logInfo, "CTRL+P", "Print auto");
                e.Handled = true;
                if (actualPlace is Customer)
                    tableControl.PrintAuto(!e.Shift, RevizeNode.Create(actualPlace as Customer));
                else
                    tableControl.PrintAuto(!e.Shift, RevizeNode.Create(actualPlace as Place));
                return;
            }
            // F6 and F7 do not mark the key as handled.
            if (e.KeyCode == Keys.F6)
            {
                logger.InfoFormat(logInfo, "F6", "Send data");
                tableControl.ChildForm.SendData();
                return;
            }
            if (e.KeyCode == Keys.F7)
            {
                logger.InfoFormat(logInfo, "F7", "Receive data");
                tableControl.ChildForm.ReceiveData();
            }
        }
        /// <summary>
        /// Selects the focused node together with its siblings, or all root nodes when the focused
        /// node is at root level; needs a focused node.
        /// </summary>
        public void SelectAll()
        {
            if(treeList1.FocusedNode.ParentNode != null)
                treeList1.Selection.Set(treeList1.FocusedNode.ParentNode.Nodes);
            else
                treeList1.Selection.Set(treeList1.Nodes);
        }

        /// <summary>
        /// Clears the root-level selection, then reselects the focused place, or the first root
        /// node when a customer is focused.
        /// </summary>
        public void DeSelect()
        {
            unselectAll();
            if (actualPlace is Place)
                SetFocus(actualPlace as Place);
            else
                if (actualPlace != null)
                    treeList1.Selection.Set(treeList1.Nodes[0]);
        }
        /// <summary>
        /// Returns true only when an edit is pending and the user answers Yes. On No a new row is
        /// removed, an existing row is restored, and the edit flags are cleared. Customers and rows
        /// without an edit give false.
        /// </summary>
        private bool handleEscKey()
        {
            bool isValid = false;

            if (actualPlace is Customer)
                return false;

            Place p = actualPlace as Place;
            if (isEdit)
            {
                DialogResult res = XtraMessageBox.Show(RevizeResources.GetString("QuestionSaveChanges"), "BrabeTro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                    isValid = true;
                else if (res == DialogResult.No)
                {
                    if (isNew)
                        RemoveRow(p);
                    else
                        setRowBack(p);
                    isEdit = false;
                    isNew = false;
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Deletes the place's node, then moves focus to its previous sibling, its parent or the
        /// first root node. Any exception while reading the deleted node's neighbours falls back to
        /// the first root node, or clears actualPlace when the tree is empty.
        /// </summary>
        public void RemoveRow(Place p)
        {
            TreeListNode focusedNode = getNode(p, treeList1.Nodes);
            if (focusedNode == null)
                return;

            treeList1.BeginUpdate();
            treeList1.DeleteNode(focusedNode);
            unselectAll();
            treeList1.EndUpdate();

            try
            {
                if (focusedNode.PrevNode != null)
                    treeList1.FocusedNode = focusedNode.PrevNode;
                else if (focusedNode.ParentNode != null)
                    treeList1.FocusedNode = focusedNode.ParentNode;
                else if (treeList1.Nodes.Count>0)
                    treeList1.FocusedNode = treeList1.Nodes[0];
            }
            catch (Exception)
            {
                if (treeList1.Nodes.Count > 0)
                {
                    treeList1.FocusedNode = treeList1.Nodes[0];
                    treeList1.Selection.Set(treeList1.Nodes[0]);
                }
                else
                    actualPlace = null;
            }
            
            selChanged = true;
            treeList1.Refresh();
        }

        /// <summary>
        /// Restores a row after a rejected or discarded edit: stored places are read again from the
        /// database, plEdit writes its values into the place, and the cells are refilled from it.
        /// </summary>
        private void setRowBack(Place p)
        {
            TreeListNode node = getNode(p, treeList1.Nodes);
            if (node == null)
                return;

            Place tmpPlace = node.Tag as Place;

            if (tmpPlace.uid > 0)
                tmpPlace = PlaceDao.Get(tmpPlace.uid);

            plEdit.Save(tmpPlace);
            updatePlaceNode(node, tmpPlace);
            treeList1.Refresh();
        }

        public void SetTimeout(int p)
        {
            timeout = p;
        }

        /// <summary>
        /// Appends a node for a new place under the node of obj, which may be a customer or a
        /// place, and makes it the pending edit.
        /// </summary>
        public void NewPlace(Place place, object obj)
        {
            TreeListNode node = getNode(obj, treeList1.Nodes);
            if (node == null)
                return;

            TreeListNode newNode = treeList1.AppendNode(place.ToString(), node);
            updatePlaceNode(newNode, place);

            newNode.Expanded = true;
            // The flags, actualPlace and placeSelect are set after SetFocusedNode, so they replace
            // whatever the focus handler stored for the new node.
            treeList1.Selection.Clear();
            treeList1.Selection.Set(newNode);
            treeList1.SetFocusedNode(newNode);
            plEdit.Load(place);
            placeSelect.Clear();
            isNew = true;
            isEdit = true;
            actualPlace = place;
            placeSelect = new Dictionary<int, Place>() { {0, place} };
        }

        /// <summary>
        /// Iterates a copy of the values, so the loop is not disturbed when handlers fired during
        /// deletion change the dictionary, for example when the caller passes the instance returned
        /// by GetSelectedPlaces.
        /// </summary>
        public void DeleteObjects(Dictionary<int, Place> places)
        {
            ArrayList placesArray = new ArrayList(places.Values);
            foreach (Place place in placesArray)
            {
                RemoveRow(place);
            }
        }

        /// <summary>
        /// Called by event subscribers to report that a save or update failed; ValidateNode and
        /// EditSelected read the flag after OnChanged.
        /// </summary>
        public void UndoChanges()
        {
            isError = true;
        }

        /// <summary>
        /// While validation runs, focus may not move. With a pending edit the row is committed
        /// first, and focus moves only if that cleared isEdit; on column errors isEdit stays set
        /// and the row keeps the focus.
        /// </summary>
        private void treeList1_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            if (isInProcess)
            {
                e.CanFocus = false;
                return;
            }
            if (isNew || isEdit)
            {
                treeList1_ValidateNode(sender, new ValidateNodeEventArgs(getNode(actualPlace, treeList1.Nodes)));
                // this is required for ErrorProvider showing
                Application.DoEvents();
                e.CanFocus = !isEdit;
            }
        }

        #endregion
        /// <summary>
        /// Shared by the cell text editors and the memo editor. Ctrl+V is swallowed while the node
        /// clipboard holds items, and pasteCancel makes editorChanging reject the text change it
        /// would cause.
        /// </summary>
        private void colTextEditName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0)
                {
                    e.Handled = true;
                    pasteCancel = true;
                    return;
                }
            }
            else
                if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.X))
                {
                    if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0)
                        RevizeNodesClippBoard.Instance.Clear();
                }
            if (e.KeyCode == Keys.Escape)
            {
                handleEscKey();
                e.Handled = true;
            }
        }

        private void treeList1_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On customer rows, every cell except the name is painted light gray on light gray, which
        /// hides its text, and the name cell is drawn bold.
        /// </summary>
        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Node.Tag is Customer)
            {
                if (e.Column != colName)
                {
                    e.Appearance.BackColor = Color.LightGray;
                    e.Appearance.ForeColor = Color.LightGray;
                }
                else
                {
                    // custom bold font
                    Font fBold = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.Font = fBold;
                }
            }
        }

        /// <summary>
        /// Customer rows get no editor for the Note cell.
        /// </summary>
        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if(e.Node.Tag is Customer)
                if (e.Column == colNote)
                    e.RepositoryItem = null;
        }

        private void treeList1_CustomNodeCellEditForEditing(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Node.Tag is Customer)
                if (e.Column == colNote)
                e.RepositoryItem = null;
        }

        /// <summary>
        /// Customer rows are never edited inline; needs a focused node.
        /// </summary>
        private void treeList1_ShowingEditor(object sender, CancelEventArgs e)
        {
            TreeListNode focusedNode = treeList1.FocusedNode;
            if(focusedNode.Tag is Customer)
                e.Cancel = true;
        }
        /// <summary>
        /// Control-level shortcuts for when the tree does not handle the key; here Ctrl+N always
        /// creates a place, unlike the tree's handler.
        /// </summary>
        private void TableViewPlaceControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.E)
            {
                EditSelected();
                return;
            }
            if (e.Control && e.KeyCode == Keys.N)
            {
                tableControl.ChildForm.NewPlace();
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                tableControl.ChildForm.EditDelete();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                handleEscKey();
                return;
            }
        }

        /// <summary>
        /// obj must be a Place, as its uid is read after an as cast. The stored copy is loaded and
        /// its node's cells refreshed; a place without a node is ignored.
        /// </summary>
        public void ReloadObject(object obj)
        {
            if (obj == null)
                return;
            NHibernateHelper.OpenSession();
            Place p = PlaceDao.Load((obj as Place).uid);
            TreeListNode node = getNode(p, treeList1.Nodes);
            if (node != null)
            {
                updatePlaceNode(node, p);
            }
            NHibernateHelper.CloseSession();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so selection handlers may change it later.
        /// </summary>
        public Dictionary<int, Place> GetSelectedPlaces()
        {
            return placeSelect;
        }

        public IList GetSelectedRevizeNodes()
        {
            IList list = new ArrayList();
            foreach (Place p in placeSelect.Values)
            {
                list.Add(RevizeNode.Create(p));
            }
            return list;
        }

        /// <summary>
        /// Leaving the tree with a pending edit commits it first; the leave is cancelled while an
        /// edit or a new place is still pending, so focus stays in the tree.
        /// </summary>
        private void treeList1_Validating(object sender, CancelEventArgs e)
        {
            if(isEdit)
                treeList1_ValidateNode(sender, new ValidateNodeEventArgs(getNode(actualPlace, treeList1.Nodes)));
            if(isEdit || isNew)
                e.Cancel = true;
        }

        /// <summary>
        /// True when the tree holds no nodes.
        /// </summary>
        public bool DisableView()
        {
            if (treeList1.Nodes.Count != 0)
                return false;
            return true;
        }

        /// <summary>
        /// For the tree only, a cell under the mouse gets a tooltip built from GetCellHintText. The
        /// finally block assigns info even if hit testing throws, in which case e.Info is set to
        /// null and no tip is shown.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == treeList1)
            {
                ToolTipControlInfo info = null;
                try
                {
                    TreeList tree = (TreeList)e.SelectedControl;
                    if (tree == null) return;

                    TreeListHitInfo hi = tree.CalcHitInfo(e.ControlMousePosition);
                    // Check if target is TreeList cell
                    if (hi.HitInfoType == HitInfoType.Cell)
                    {
                        info = new ToolTipControlInfo(
                            new TreeListCellToolTipInfo(hi.Node, hi.Column, null),
                            GetCellHintText(hi.Node, hi.Column));
                    }
                }
                finally
                {
                    e.Info = info;
                }
            }
        }

        /// <summary>
        /// Customer rows show the customer's id, firm, and first and second name on three lines,
        /// whatever the column; other cells show their value as text, and a null cell gives an
        /// empty string.
        /// </summary>
        private string GetCellHintText(TreeListNode node, TreeListColumn column)
        {
            string text = "";

            // Check if user hovers over row of the Customer
            if (node.Tag is Customer)
            {
                // Show ID, firm and person
                Customer c = node.Tag as Customer;
                text = string.Format("{0}\n{1}\n{2} {3}", c.Id, c.Firm, c.FirstName, c.SecondName);
            }
            // Check for NULL values
            else if (node[column] != null)
            {
                text = node[column].ToString();
            }
            return text;
        }

        /// <summary>
        /// Typing in the search box runs the tree's incremental search with the whole text.
        /// </summary>
        private void editName_EditValueChanged(object sender, EventArgs e)
        {
            treeList1.StartIncrementalSearch(editName.Text);
        }

        /// <summary>
        /// Keeps the search box as wide as the name column.
        /// </summary>
        private void treeList1_ColumnWidthChanged(object sender, ColumnChangedEventArgs e)
        {
            // resize search editor
            this.editName.Width = colName.Width;
            this.editName.Width = colName.Width;
            Point p = this.editName.Location;
            p.X += this.editName.Width;
        }

        /// <summary>
        /// Cancels one change after a blocked Ctrl+V, then clears the flag so later typing works.
        /// </summary>
        private void editorChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (pasteCancel)
            {
                e.Cancel = true;
                pasteCancel = false;
            }
        }

        /// <summary>
        /// A right click on a node enables the menu items for its state and shows the popup at the
        /// click point; nothing happens while a new place is pending or when the click misses every
        /// node.
        /// </summary>
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !isNew)
            {
                TreeListHitInfo hi = treeList1.CalcHitInfo(e.Location);
                object node = hi.Node;
                if (node == null) return;
                TreeListNode multipleNode = node as TreeListNode;
                int childPlaceCount = 0;
                int equipmentCount = 0;
                if (multipleNode.Tag is Place)
                {
                    childPlaceCount = (multipleNode.Tag as Place).Childs.Count;
                    equipmentCount = (multipleNode.Tag as Place).Equipments.Count;
                }
                // New equipment needs a place without child places, new place needs a node without
                // equipment (customers count as none), select all needs more than one root node,
                // and send needs a selection and a link status of Link1Ok or Link2Ok.
                barButtNewEqpt.Enabled = (multipleNode.Tag is Place) && childPlaceCount == 0;
                this.barButPlace.Enabled = equipmentCount == 0;
                this.barButtSelAll.Enabled = treeList1.Nodes.Count > 1;
                this.barButtDelete.Enabled = multipleNode.Tag is Place;
                this.barButtSaveRev.Enabled = treeList1.Selection.Count > 0;
                this.barButtDeselect.Enabled = treeList1.Selection.Count > 1;
                Comunication.ComStatus comstat = Comunication.Instance.GetRevexInitStatus();
                this.barButtSend.Enabled = (treeList1.Selection.Count > 0) && ((comstat == Comunication.ComStatus.Link1Ok) | (comstat == Comunication.ComStatus.Link2Ok));
                this.popupMenuPlace.ShowPopup(treeList1.PointToScreen(e.Location));
            }
        }
        /// <summary>
        /// The menu item handlers below only hand the command to the child form.
        /// </summary>
        private void barButPlace_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.NewPlace();
        }

        private void barButtNewEqpt_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.NewEquipment();
        }

        private void barButtDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.EditDelete();
        }

        private void barButtSelAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.EditSelectAll();
        }

        private void barButtDeselect_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.EditDeselect();
        }

        private void barButtSend_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.SendData();
        }

        private void barButtSaveRev_ItemClick(object sender, ItemClickEventArgs e)
        {
            tableControl.ChildForm.SaveBinaryData();
        }
        #region kon of design - settings

        /// <summary>
        /// Captures the current width of each column for saving.
        /// </summary>
        public TableViewSettingsPlaces GetTableSettings()
        {
            return new TableViewSettingsPlaces() { ColName = colName.Width,
            ColNote = colNote.Width,
            ColSortKey = colSortKey.Width,
            ColUName1 = colUserName1.Width,
            ColUValue1 = colUserVal1.Width,
            ColUName2 = colUserName2.Width,
            ColUValue2 = colUserVal2.Width,
            ColUName3 = colUserName3.Width,
            ColUValue3 = colUserVal3.Width,
            ColUName4 = colUserName4.Width,
            ColUValue4 = colUserVal4.Width,
            ColUName5 = colUserName5.Width,
            ColUValue5 = colUserVal5.Width,
            };
        }
        /// <summary>
        /// Restores column widths; a null argument applies the defaults of a new
        /// TableViewSettingsPlaces.
        /// </summary>
        public void SetTableSettings(TableViewSettingsPlaces ts)
        {
            if (ts == null)
                ts = new TableViewSettingsPlaces();
            colName.Width = ts.ColName;
            colNote.Width = ts.ColNote;
            colSortKey.Width = ts.ColSortKey;
            colUserName1.Width =ts.ColUName1;
            colUserVal1.Width = ts.ColUValue1;
            colUserName2.Width = ts.ColUName2;
            colUserVal2.Width = ts.ColUValue2;
            colUserName3.Width = ts.ColUName3;
            colUserVal3.Width = ts.ColUValue3;
            colUserName4.Width = ts.ColUName4;
            colUserVal4.Width = ts.ColUValue4;
            colUserName5.Width = ts.ColUName5;
            colUserVal5.Width = ts.ColUValue5;
        }
        #endregion
    }
}
