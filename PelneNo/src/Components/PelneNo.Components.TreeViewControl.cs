/*
 * Shows customers, their places (which can nest), equipment and measurements as an unbound
 * DevExpress TreeList, and shows the focused object in a details panel with one of four detail
 * controls or the revision planner. ReloadTreeData builds the tree one level at a time and records
 * each node in nodeCollection under its RevizeNode.KeyField, so later levels and the copy, move
 * and delete code can find parent nodes. Each node's Tag holds a RevizeNode, and the code turns it
 * back into an entity by type and Uid through the DAO classes. Focus and selection changes end in
 * treeListFocusedNodeChanged, which does nothing while isLoading is set between BeginLoad and
 * EndLoad. Edits, pastes, drops and the save and update events from the detail controls run in
 * NHibernateHelper sessions and transactions, then update the matching nodes and tell childForm
 * through OnModified, UpdateCustomers and AppendLog.
 */
namespace PelneNo.Components
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Collections;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Threading;


    using LumenWorks.Framework.IO.Csv;

    using NHibernate;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    using log4net;

    using PelneNo.Dao;

    using PelneNo.Events;
    using PelneNo.Exceptions;

    /// <summary>
    /// Zakladni kontrolka obsahujici strom se zakazniky
    /// </summary>
    public class TreeViewControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Bit that DragEventArgs.KeyState sets while Ctrl is held; DragEnter and DragOver test it
        /// to choose Copy over Move. For example, a left-button drag with Ctrl gives KeyState 9,
        /// and 9 &amp; 8 equals 8, so the effect is Copy.
        /// </summary>
        private const int keyCtl = 8;

        #region Events
        /// <summary>
        /// Event when selected object was changed
        /// </summary>
        public event EventHandler SelectedObjectChanged; 
        #endregion

        #region Fields

        /// <summary>
        /// Icon set for the tree, filled through TreeIcons. treeList1_CustomDrawNodeImages also
        /// draws from it, at the normal image index plus one, for nodes marked in a pending move.
        /// </summary>
        protected DevExpress.Utils.ImageCollection treeIcons;
        /// <summary>
        /// Owning child form. Loading, editing, copying and logging all call into it with no null
        /// check, so it must be assigned before ReloadTreeData or any edit action runs.
        /// </summary>
        protected ChildForm childForm;

        /// <summary>
        /// indicates if data are currently loading, of connecting nodes
        /// </summary>
        protected bool isLoading = true;

        /// <summary>
        /// Store part of nodes as collection
        /// Key is PelneNo.Dao.RevizeNode.KeyField
        /// </summary>
        protected Dictionary<string, TreeListNode> nodeCollection;

        /// <summary>
        /// Poslední vybraný uzel
        /// </summary>
        protected RevizeNode lastNode = RevizeNode.None;

        /// <summary>
        /// Naposledy zobrazena kontrolka s detaily
        /// </summary>
        private XtraUserControl lastControl;

        /// <summary>
        /// Indikuje, ze byla stisknuta klavesa pro pohyb ve stromu
        /// </summary>
        private bool isKeyDown;

        /// <summary>
        /// Informace o miste, kde zacalo tazeni mysi
        /// </summary>
        private TreeListHitInfo dragStartHitInfo;
        #endregion

        #region Constructors

        /// <summary>
        /// Zakladni konstruktor
        /// </summary>
        public TreeViewControl()
        {
            // Must come first, because every statement after it uses designer-created fields such
            // as treeList1 and splitContainerControl1.
            InitializeComponent();

            // Registers a check-edit editor in the tree list's repository so columns can use it.
            treeList1.RepositoryItems.Add(new RepositoryItemCheckEdit());
            // The details side stays hidden and the split container disabled until ReloadTreeData
            // has filled the tree and turns them back on.
            splitContainerControl1.Panel2.Visible = false;
            splitContainerControl1.Enabled = false;

            // The search panel is opened later by Find or by Ctrl+F in treeList1_KeyDown, and
            // hidden again by Esc or the search button.
            searchPanel.Visible = false;

            // Stays true until the first EndLoad, so selection events raised while the control is
            // being built do not try to load details from an empty tree.
            isLoading = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// ke spustenemu childform
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public ChildForm ChildForm
        {
            // Plain field access; the control never creates the child form itself.
            get { return this.childForm; }
            set { this.childForm = value; }
        }


        /// <summary>
        /// Property of image collection used in TreeList
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public DevExpress.Utils.ImageCollection TreeIcons
        {
            get { return this.treeIcons; }
            set 
            { 
                // The setter also passes the collection to treeList1.SelectImageList, so node
                // icons and the custom image drawing use the same set. The getter returns only the
                // stored field.
                this.treeIcons = value;
                this.treeList1.SelectImageList = treeIcons;
            }
        }

        /// <summary>
        /// Property of splitter position
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public int SplitterPosition
        {
            // Stores nothing itself and goes straight to the split container, so a value set
            // before or after loading is kept by the container.
            get { return this.splitContainerControl1.SplitterPosition; }
            set { this.splitContainerControl1.SplitterPosition = value; }
        }

        /// <summary>
        /// Property of wight of second column in treelist
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public int SecondColumnWidth
        {
            // Goes straight to the second column, which the designer marks FixedWidth so the user
            // cannot resize it.
            get { return this.treeListColumn2.Width; }
            set { this.treeListColumn2.Width = value; }
        }
        #endregion

        #region  Public Methods

        /// <summary>
        /// Volá se když je kontrolka aktivována
        /// </summary>
        public void Activate()
        {
            // lastControl is the detail control most recently brought forward by ShowControl; it
            // is null until the first call, so there is nothing to re-show before any node has
            // been focused.
            if (lastControl != null)
            {
                lastControl.Visible = true;
                lastControl.BringToFront();
            }

            // Listeners are told about the selection only once loading has finished, so they never
            // read a tree that is still being filled.
            if (!isLoading)
            {
                this.OnSelectedObjectChanged();
            }
        }

        /// <summary>
        /// Volá se když je okno zavíráno
        /// </summary>
        public void Destroy()
        {
            // Disposes the equipment and measurement detail controls directly when the window
            // closes; the other child controls are released by the normal disposal of this
            // control's control tree.
            equipmentControl1.Dispose();
            measurementControl1.Dispose();
        }

        /// <summary>
        /// Zvolá event SelectedObjectChanged
        /// </summary>
        public void OnSelectedObjectChanged()
        {          
            // The event delegate is null when nobody has subscribed, so it is checked before it is
            // invoked.
            if (SelectedObjectChanged != null)
            {
                SelectedObjectChanged(this, EventArgs.Empty);
            }            
        }

        /// <summary>
        /// Volá se před začátkem načítání
        /// </summary>
        public void BeginLoad()
        {
            // BeginUnboundLoad stops the tree from redrawing and re-sorting after every appended
            // node. Must be paired with EndLoad, which also clears isLoading; without EndLoad,
            // focus changes would stop loading details.
            this.Cursor = Cursors.WaitCursor;
            this.treeList1.BeginUnboundLoad();
            isLoading = true;
        }

        /// <summary>
        /// Volá se po dokončení načítání
        /// </summary>
        public void EndLoad()
        {
            // The focused node is saved before EndUnboundLoad and set back afterwards, so ending
            // the batch does not leave focus on a different node.
            TreeListNode focusedNode = treeList1.FocusedNode;
            this.treeList1.EndUnboundLoad();
            treeList1.FocusedNode = focusedNode;

            // From here on, focus and selection changes load details again through
            // treeListFocusedNodeChanged.
            isLoading = false;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Nacte vsechny zakazniky data do stromu
        /// </summary>
        public void ReloadTreeData()
        {
            // A new dictionary is made for each reload, so no key can still point to a node that
            // ClearNodes removes.
            nodeCollection = new Dictionary<string, TreeListNode>();
            splitContainerControl1.Panel2.Visible = false;
            splitContainerControl1.Enabled = false;

            TimeSpan ts;
            DateTime now = DateTime.Now;
            BeginLoad();
            // Application.DoEvents appears all through loading because loading runs on the UI
            // thread; it lets the window repaint and the progress display update between steps.
            treeList1.ClearNodes();
            Application.DoEvents();

            now = DateTime.Now;

            // Each DAO query is timed and logged in seconds rounded to two decimals; for example,
            // a query that takes 1.2345 s is logged as 1.23.
            IList customers = CustomerDao.FindAll();
            ts = DateTime.Now - now;
            childForm.AppendLog("> Customer's count: {0}, time = {1} s", customers.Count, Math.Round(ts.TotalSeconds, 2));
            Application.DoEvents();

            // Customers become root nodes. createCustomerNode also records each one in
            // nodeCollection, which the place loop below uses to find owner nodes.
            foreach (Customer customer in customers)
            {
                RevizeNode custNode = RevizeNode.Create(customer);
                string custKey = custNode.KeyField;
                createCustomerNode(customer);
                Application.DoEvents();
            }

            now = DateTime.Now;
            IList places = PlaceDao.GetAllPlaces();
            ts = DateTime.Now - now;
            childForm.AppendLog("> Places's count: {0}, time = {1} s", places.Count, Math.Round(ts.TotalSeconds, 2));
            Application.DoEvents();
            
            // A place with no Parent goes under its owner's customer node; any other place goes
            // under its parent place's node. The dictionary indexer throws KeyNotFoundException
            // when the parent node is missing, so GetAllPlaces must return every parent place
            // before its children.
            foreach (Place place in places)
            {
                Customer owner = place.Owner;
                RevizeNode ownerNode = RevizeNode.Create(owner);
                string placeKey = ownerNode.KeyField;
                if (place.Parent == null)
                {
                    createPlaceNode(nodeCollection[placeKey], place);
                }
                else
                {
                    RevizeNode parentNode = RevizeNode.Create(place.Parent);
                    createPlaceNode(nodeCollection[parentNode.KeyField], place);
                }
                Application.DoEvents();
            }


            now = DateTime.Now;
            IList equipments = EquipmentDao.GetAllEquipments();
            ts = DateTime.Now - now;
            childForm.AppendLog("> Equipment's count: {0}, time = {1} s", equipments.Count, Math.Round(ts.TotalSeconds, 2));
            Application.DoEvents();
            
            // Equipment nodes hang under the node of their Location place, which the place loop
            // must already have added.
            foreach (Equipment equipment in equipments)
            {
                RevizeNode currNode = RevizeNode.Create(equipment);
                string currKey = currNode.KeyField;

                // An equipment whose key is already in nodeCollection is skipped, so the same
                // equipment listed twice gets one node.
                if (nodeCollection.ContainsKey(currKey))
                {
                    continue;
                }
                Place eqPlace = equipment.Location;
                RevizeNode eqPlaceNode = RevizeNode.Create(eqPlace);
                string eqPlaceKey = eqPlaceNode.KeyField;

                
                createEquipmentNode(nodeCollection[eqPlaceKey], equipment);
                Application.DoEvents();
            }

            now = DateTime.Now;
            IList measurements = MeasurementDao.GetAllMeasurements();
            ts = DateTime.Now - now;
            childForm.AppendLog("> Measurement's count: {0}, time = {1} s", measurements.Count, Math.Round(ts.TotalSeconds, 2));
            Application.DoEvents();

            // Measurement nodes go under their equipment's node. The first measurement seen for an
            // equipment that is not yet flagged sets HasMeasurements and refreshes the equipment
            // node before the measurement node is added.
            foreach (Measurement meas in measurements)
            {
                Equipment eq = meas.Equipment;
                string eqKey = RevizeNode.Create(eq).KeyField;

                if (!eq.HasMeasurements)
                {
                    eq.HasMeasurements = true;
                    updateEquipmentNode(nodeCollection[eqKey], eq);
                }

                createMeasurementNode(nodeCollection[eqKey], meas);
                Application.DoEvents();

            }

            // Sorts the first column in ascending order; the order itself comes from
            // treeList1_CompareNodeValues, not from the display text.
            treeList1.Columns[0].SortOrder = SortOrder.Ascending;

            // EndLoad restores focus and clears isLoading, and CollapseAll then leaves only the
            // customer level open before focus is set.
            EndLoad();
            treeList1.CollapseAll();

            Application.DoEvents();

            splitContainerControl1.Enabled = true;

            // In a non-empty tree, focus returns to lastNode (set from LastSelectedNode or from
            // the previous focus) if its key still exists after the reload. Otherwise focus goes
            // to the first root node and lastNode is reset.
            if (treeList1.Nodes.Count > 0)
            {
                splitContainerControl1.Panel2.Visible = true;
                if (lastNode.Entity != RevizeNodeType.None && nodeCollection.ContainsKey(lastNode.KeyField))
                {
                    treeList1.FocusedNode = nodeCollection[lastNode.KeyField];
                }
                else
                {
                    treeList1.FocusedNode = treeList1.Nodes[0];
                    this.lastNode = RevizeNode.None;
                }
                treeList1.Selection.Set(treeList1.FocusedNode);
                treeList1.MakeNodeVisible(treeList1.FocusedNode);
                treeList1.FocusedNode.Expanded = true;
                // Called directly because treeList1_FocusedNodeChanged is empty; setting
                // FocusedNode alone would not fill the details panel.
                this.treeListFocusedNodeChanged();
            }
            else
            {
                // With an empty tree nothing can be restored, so LastSelectedNode then returns an
                // empty string.
                lastNode = RevizeNode.None;
            }

            treeList1.Select();
            // Gives focus back to the tree and closes the progress display on childForm.
            childForm.EndProgress();

        }

        /// <summary>
        /// POZOR musí být voláno až po ReloadTreeData - aby byla zobrazena Planner Tab na začátku?
        /// Get/Set value of showing revision planner tab
        /// </summary>
        public bool ShowPlanner
        {
            // Write-only. Changing the page raises SelectedPageChanged, whose handler calls
            // treeListFocusedNodeChanged, so the focused object is loaded into whichever page is
            // now shown.
            set
            {
                if (value)
                {
                    tabControls.SelectedTabPage = tabPlanner;
                }
                else
                {
                    tabControls.SelectedTabPage = tabDetails;                 

                }
            }
           
        }

        /// <summary>
        /// Nacte objekt z daneho uzlu 
        /// </summary>
        /// <param name="node">uzel</param>
        private RevizeNode getRevizeNode(TreeListNode node)
        {
            // Node tags hold RevizeNode data; RevizeNode.Parse turns a tag back into a value with
            // Entity, Uid and KeyField.
            return RevizeNode.Parse(node.Tag);
        }

        /// <summary>
        /// Nacte objekt z daneho uzlu 
        /// </summary>
        /// <param name="node">uzel</param>
        private object getObjectFromNode(TreeListNode node)
        {
            object result = null;

            RevizeNode rNode = getRevizeNode(node);
            // Picks the DAO by node type and loads the entity by Uid. A node of type None, or any
            // type not listed, gives null.
            switch (rNode.Entity)
            {
                case RevizeNodeType.Customer:
                    result = CustomerDao.Load(rNode.Uid);
                    break;
                case RevizeNodeType.Place:
                    result = PlaceDao.Load(rNode.Uid);
                    break;
                case RevizeNodeType.Equipment:
                    result = EquipmentDao.Load(rNode.Uid);
                    break;
                case RevizeNodeType.Measurement:
                    result = MeasurementDao.Load(rNode.Uid);
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Vrati aktualne nactene objekty.
        /// </summary>
        public object GetSelectedObject()
        {
            // Returns null when no node has focus; otherwise returns the focused node's entity
            // loaded through getObjectFromNode.
            if (treeList1.FocusedNode == null)
            {
                return null;
            }

            return getObjectFromNode(treeList1.FocusedNode);
        }

        /// <summary>
        /// Vrati vsechny vybrane uzly
        /// </summary>
        public IList GetSelectedObjects()
        {
            // Returns null, not an empty list, when nothing is selected. Nodes whose entity loads
            // as null are left out, so the result can be shorter than the selection.
            if (treeList1.Selection.Count == 0)
            {
                return null;
            }

            IList result = new ArrayList();
            foreach (TreeListNode node in treeList1.Selection)
            {
                object obj = getObjectFromNode(node);
                if (obj != null)
                {
                    result.Add(obj);
                }
            }

            return result;
        }

        /// <summary>
        /// Vrati vsechny vybrane ObjectUid
        /// </summary>
        public IList GetSelectedNodes()
        {
            // Returns the raw Tag of each selected node without parsing or loading it, and null
            // when nothing is selected.
            if (treeList1.Selection.Count == 0)
            {
                return null;
            }

            IList result = new ArrayList();
            foreach (TreeListNode node in treeList1.Selection)
            {
                result.Add(node.Tag);
            }

            return result;
        }

        /// <summary>
        /// Gets selected node
        /// </summary>
        /// <returns>selected node or RevizeNode.None</returns>
        public RevizeNode GetSelectedNode()
        {
            if(treeList1.FocusedNode == null)
            {
                return RevizeNode.None;
            }

            // Casts the Tag directly to RevizeNode, while getRevizeNode goes through
            // RevizeNode.Parse.
            return (RevizeNode)treeList1.FocusedNode.Tag;
        }

        /// <summary>
        /// Vrati a nastavi Posledni vybrany uzel jako string.
        /// Vhodne pro ulozeni konfigurace
        /// </summary>
        public string LastSelectedNode
        {
            get
            {
                // Gives an empty string for RevizeNode.None and the KeyField otherwise. The setter
                // parses the saved string back, and ReloadTreeData then refocuses that node if its
                // key still exists.
                if (lastNode.Entity == RevizeNodeType.None)
                {
                    return "";
                }

                return lastNode.KeyField;
            }
            set
            {
                lastNode = RevizeNode.Parse(value);
            }
        }


      #endregion

        #region  Menu actions

        /// <summary>
        /// Edit Copy/Cut. 
        /// Do multiple select IList lastSelection se kopiruji vsechny vybrane uzly do dalsiho childform
        /// </summary>
        /// <param name="move"></param>
        public void EditCopy(bool move)
        {
            // Stores the RevizeNode of every selected node in the shared clipboard, together with
            // this child form as the source and the move flag. The nodes are redrawn so the custom
            // draw handlers can mark a cut.
            IList nodes = new ArrayList();
            foreach (TreeListNode node in treeList1.Selection)
            {
                nodes.Add(getRevizeNode(node));
            }

            RevizeNodesClippBoard.Instance.Fill(childForm, nodes, move);
            treeList1.InvalidateNodes();
        }

        /// <summary>
        /// Edit Paste
        /// Z multiple select IList lastSelection se kopiruji vsechny vybrane uzly do aktualniho childform
        /// </summary>
        public void EditPaste()
        {
            // Does nothing when the clipboard is empty. A cut acts as a move only when it is
            // pasted into the window it came from; in any other window it is a copy.
            if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0)
            {
                bool move = RevizeNodesClippBoard.Instance.Moving;
                bool sameWindow = RevizeNodesClippBoard.Instance.SourceWindow == childForm;
                // The focused target is expanded only when doTreeCopyAction reports success, so
                // the pasted nodes become visible under it.
                if (doTreeCopyAction(RevizeNodesClippBoard.Instance.SelectedNodes, treeList1.FocusedNode, move && sameWindow)
                    && treeList1.FocusedNode != null)
                {
                    treeList1.FocusedNode.Expanded = true;
                }
                // After a move within the same window the clipboard is cleared, so a cut can be
                // pasted only once; copied nodes stay and can be pasted again.
                if (move && sameWindow)
                {
                    RevizeNodesClippBoard.Instance.Clear();
                }
            }
        }

        /// <summary>
        /// Edit Delete
        /// V multiple select se mazou vsechny vybrane uzly
        /// </summary>
        public void EditDelete()
        {
            // Without a focused node nothing is deleted, and the question is never asked.
            if (treeList1.FocusedNode == null)
            {
                // uzel je oznaèený jako "none", není mazán
                return;
            }

            DialogResult result = XtraMessageBox.Show(RevizeResources.GetString("QuestionDeleteData"), "BrabeTro", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            // customersToUpdate collects owner uids of deleted places so childForm can refresh
            // those customers; nodesDeleted collects only the nodes whose transaction committed.
            HashSet<object> customersToUpdate = new HashSet<object>();
            HashSet<object> nodesDeleted = new HashSet<object>();

            // BeginLoad stops detail loading and tree redraws while nodes are removed one by one.
            BeginLoad();
            childForm.StartProgress(RevizeResources.GetString("DeleteObject"));

            // Each selected node is deleted in its own session and transaction under
            // NHibernateHelper.LockObject. A failure rolls back only that node, and the loop moves
            // on to the next one.
            foreach (TreeListNode node in treeList1.Selection)
            {
                RevizeNode rNode = getRevizeNode(node);

                lock (NHibernateHelper.LockObject)
                {
                    #region Logika

                    NHibernateHelper.OpenSession();
                    ITransaction t = NHibernateHelper.Session.BeginTransaction();
                    Application.DoEvents();
                    try
                    {
                        switch (rNode.Entity)
                        {
                            case RevizeNodeType.Customer:
                                Customer cust = CustomerDao.Load(rNode.Uid);
                                CustomerDao.Delete(cust);
                                break;
                            case RevizeNodeType.Place:
                                Place place = PlaceDao.Load(rNode.Uid);
                                // The owner uid is read before the place is deleted, while the
                                // place can still be loaded.
                                customersToUpdate.Add(place.Owner.uid);
                                PlaceDao.Delete(place);
                                break;
                            case RevizeNodeType.Equipment:
                                Equipment eq = EquipmentDao.Load(rNode.Uid);
                                EquipmentDao.Delete(eq);
                                break;
                            case RevizeNodeType.Measurement:
                                Measurement meas = MeasurementDao.Load(rNode.Uid);
                                Equipment parent = meas.Equipment;
                                MeasurementDao.Delete(meas);
                                // After a measurement is deleted, its equipment node is refreshed
                                // so its display reflects the change.
                                updateEquipmentNode(node.ParentNode, parent);
                                break;
                            default:
                                break;
                        }

                        Application.DoEvents();

                        // A node is marked for removal from the tree, and the form marked
                        // modified, only after its transaction commits.
                        t.Commit();
                        nodesDeleted.Add(node);
                        childForm.OnModified(true); 
                    }
                    catch (Exception ex)
                    {
                        // The error message is shown, then the transaction for this node alone is
                        // rolled back.
                        XtraMessageBox.Show(string.Format("{0}: {1}", ex.Message, RevizeResources.GetString("MessageCannotDeleteObject")));
                        t.Rollback();
                    }
                    finally
                    {
                        // The session is flushed and closed in finally, whether the delete
                        // committed or failed, so every node starts with a fresh session.
                        NHibernateHelper.Session.Flush();
                        NHibernateHelper.CloseSession();
                    }
                    
                    #endregion

                }
            }
            // Tree nodes are removed only after the loop, so the selection is not changed while it
            // is being enumerated.
            foreach (TreeListNode node in nodesDeleted)
            {
                treeList1.DeleteNode(node);
            }

            childForm.UpdateCustomers(new ArrayList(new List<object>(customersToUpdate)));

            EndLoad();

            childForm.EndProgress();
            Application.DoEvents();

            // If the tree is now empty, childForm reloads all its data; otherwise the details
            // panel is reloaded for whatever node now has focus.
            if (treeList1.Nodes.Count == 0)
            {
                childForm.ReloadData();
            }
            else
            {
                this.treeListFocusedNodeChanged();
            }
        }

        /// <summary>
        /// Edit Select All
        /// Selectuje vsechny nody na stejne urovni jako je prave vybrany uzel
        /// </summary>
        public void EditSelectAll()
        {
            // Selects every sibling of the focused node: the children of its parent, or all root
            // nodes for a customer. FocusedNode is read without a null check, so a node must have
            // focus.
            if (treeList1.FocusedNode.ParentNode != null)
            {
                treeList1.Selection.Set(treeList1.FocusedNode.ParentNode.Nodes);
            }
            else
            {
                treeList1.Selection.Set(treeList1.Nodes);
            }
        }

        /// <summary>
        /// Deselect
        /// nastavi do treelist selectionu pouze jiz označený uzel
        /// </summary>
        public void EditDeselect()
        {
            // Cuts the selection back to the focused node and empties the clipboard, which also
            // drops any pending cut and its gray marking.
            treeList1.Selection.Set(treeList1.FocusedNode);
            RevizeNodesClippBoard.Instance.Clear();
            treeList1.InvalidateNodes();
        }

        public void ShowControl(XtraUserControl controlToActivate)
        {
            // Only brings a different control to the front; the previous one is not hidden and
            // stays behind it. Calling again with the current control does nothing.
            if (lastControl != controlToActivate)
            {
                controlToActivate.Visible = true;
                controlToActivate.BringToFront();
                lastControl = controlToActivate;
            }
        }

        /// <summary>
        /// Vytvoreni noveho zakaznika 
        /// </summary>
        /// <param name="cust">novy zakaznik nebo kopie existujiciho</param>
        public void NewCustomer(Customer cust)
        {            
            // Switches to the details page and disables the tree until the customer control raises
            // save or cancel; those handlers enable it again. Panel2 is shown because an empty
            // tree leaves it hidden.
            this.tabControls.SelectedTabPage = tabDetails;
            treeList1.Enabled = false;
            if (!splitContainerControl1.Panel2.Visible)
            {
                splitContainerControl1.Panel2.Visible = true;
            }

            customerControl1.NewObject(cust);
            ShowControl(customerControl1);

        }

        /// <summary>
        /// Vytvoreni noveho mista 
        /// </summary>
        /// <param name="place">nastavuje jestli je novy rodicovsky objekt nebo se vytvari pouze kopie</param>
        public void NewPlace(Place place)
        {
            // The tree is disabled so focus cannot move while the place form is open;
            // placeControl1_PlaceSave later reads the focused node as the new place's parent.
            this.tabControls.SelectedTabPage = tabDetails;

            treeList1.Enabled = false;

            placeControl1.NewObject(place);
            ShowControl(placeControl1);
        }

        /// <summary>
        /// Vytvoreni noveho zarizeni 
        /// </summary>
        /// <param name="equip">nastavuje jestli je novy rodicovsky objekt nebo se vytvari pouze kopie</param>
        public void NewEquipment(Equipment equip)
        {
            // As with places, the focused node must stay in place while editing, because
            // equipmentControl1_EquipmentSave loads the parent place from it.
            this.tabControls.SelectedTabPage = tabDetails;

            treeList1.Enabled = false;

            equipmentControl1.NewObject(equip);
            ShowControl(equipmentControl1);
        }

        /// <summary>
        /// Vytvoreni nove kontroly 
        /// </summary>
        /// <param name="meas">nastavuje jestli je novy rodicovsky objekt nebo se vytvari pouze kopie</param>
        public void NewMeasurement(Measurement meas)
        {
            // measurementControl1_MeasurementSave reads the focused node as the parent equipment,
            // so the tree stays disabled until save or cancel.
            this.tabControls.SelectedTabPage = tabDetails;

            treeList1.Enabled = false;

            measurementControl1.NewObject(meas);
            ShowControl(measurementControl1);
        }
        #endregion

        #region  Private tree methods

        #region Node Create and Update methods

        private TreeListNode createCustomerNode(Customer customer)
        {
            // Appends a root node (null parent) showing the customer's text, then
            // updateCustomerNode writes the node's data through RevizeNode.UpdateNode and records
            // it in nodeCollection.
            TreeListNode result = treeList1.AppendNode(customer.ToString(), null);
            result.Expanded = false;            
            updateCustomerNode(result, customer);
            return result;
        }

        /// <summary>
        /// Metoda pro updatovani vsech udaju v danem prvku Treelistu
        /// </summary>
        /// <param name="node">Uzel TreeListu</param>
        /// <param name="cust">Customer pro update</param>
        private void updateCustomerNode(TreeListNode node, Customer cust)
        {
            // A key is recorded only if it is absent, so the first node seen for a key stays in
            // the dictionary. Code that moves nodes sets the entry again itself.
            RevizeNode rNode = RevizeNode.Create(cust);
            rNode.UpdateNode(node);
            if (!nodeCollection.ContainsKey(rNode.KeyField))
            {
                nodeCollection[rNode.KeyField] = node;
            }
        }

        /// <summary>
        /// Rekurzivne nacita mista zakaznika
        /// </summary>
        /// <param name="childPlaces">Mista k nacteni</param>
        /// <param name="parentNode">Rodicovska polozka TreeListu</param>
        private void loadChildPlaces(IList childPlaces, TreeListNode parentNode)
        {
            // Adds nodes for places and all their contents, going depth first: each place gets a
            // node, its child places are loaded by recursion unless IsLast is set, and then its
            // equipment and their measurements are added.
            foreach (Place place in childPlaces)
            {
                // The format puts the resource text first and the place after it, left-aligned in
                // 20 characters; for example, a place shown as "Hall" becomes the prefix text, a
                // space and "Hall" followed by 16 spaces.
                childForm.StartProgress(string.Format("{1} {0,-20}"
                                                , place
                                                , RevizeResources.GetString("ProgresFormLoadingData")));
                Application.DoEvents();
                TreeListNode newNode = createPlaceNode(parentNode, place);
                // pokud toto misto obsahuje dalsi mista, nactu je take
                if (!place.IsLast && place.Childs.Count > 0)
                {
                    Application.DoEvents();
                    loadChildPlaces(place.Childs, newNode);
                }
                Application.DoEvents();

                if (place.Equipments.Count > 0)
                {
                    Application.DoEvents();
                    loadEquipments(place.Equipments, newNode);
                }
                Application.DoEvents();

            }            
        }

        private TreeListNode createPlaceNode(TreeListNode parentNode, Place place)
        {
            // Same pattern as createCustomerNode, but under the given parent node. The node starts
            // collapsed.
            TreeListNode result = treeList1.AppendNode(place.ToString(), parentNode);
            result.Expanded = false;
            updatePlaceNode(result, place);
            return result;
        }

        /// <summary>
        /// Metoda pro updatovani vsech udaju v danem prvku Treelistu
        /// </summary>
        /// <param name="node">Uzel TreeListu</param>
        /// <param name="place">Place pro update</param>
        private void updatePlaceNode(TreeListNode node, Place place)
        {
            // Same first-wins rule as updateCustomerNode; the node's data is written every time,
            // but the dictionary entry is added only when the key is new.
            RevizeNode rNode = RevizeNode.Create(place);
            rNode.UpdateNode(node);
            if (!nodeCollection.ContainsKey(rNode.KeyField))
            {
                nodeCollection[rNode.KeyField] = node;
            }
        }

        /// <summary>
        /// Nacita zarizeni daneho mista
        /// </summary>
        /// <param name="equipments">Zarizeni mista</param>
        /// <param name="parentNode">Rodicovsky uzel TreeListu</param>
        private void loadEquipments(IList equipments, TreeListNode parentNode)
        {
            // Each equipment gets a node, and its measurements are added under that node at once,
            // so the subtree is complete when the loop moves on.
            foreach (Equipment equipment in equipments)
            {
                childForm.StartProgress(string.Format("{1} {0,-20}"
                                                , equipment
                                                , RevizeResources.GetString("ProgresFormLoadingData")));

                Application.DoEvents();
                TreeListNode newEqNode = createEquipmentNode(parentNode, equipment);

                loadMeasurements(equipment.Measurements, newEqNode);

                Application.DoEvents();
            }
        }

        private TreeListNode createEquipmentNode(TreeListNode parentNode, Equipment equip)
        {
            // Equipment nodes show the equipment Id as their text.
            TreeListNode result = treeList1.AppendNode(equip.Id, parentNode);
            result.Expanded = false;
            updateEquipmentNode(result, equip);
            return result;
        }

        /// <summary>
        /// Metoda pro updatovani vsech udaju v danem prvku Treelistu
        /// </summary>
        /// <param name="node">Uzel TreeListu</param>
        /// <param name="equip">Equipment pro update</param>
        private void updateEquipmentNode(TreeListNode node, Equipment equip)
        {

            // Writes the node's data through RevizeNode.UpdateNode, so flags such as
            // HasMeasurements must be set on the entity before this call to show up.
            RevizeNode rNode = RevizeNode.Create(equip);
            rNode.UpdateNode(node);
            if (!nodeCollection.ContainsKey(rNode.KeyField))
            {
                nodeCollection[rNode.KeyField] = node;
            }
        }

        /// <summary>
        /// Nacita kontroly daneho zarizeni
        /// </summary>
        /// <param name="measurements">Kontroly zarizeni</param>
        /// <param name="parentNode">Rodicovsky uzel TreeListu</param>
        private void loadMeasurements(IList measurements, TreeListNode parentNode)
        {
            // Adds one node per measurement under parentNode, updating the progress text for each.
            foreach (Measurement meas in measurements)
            {
                childForm.StartProgress(string.Format("{1} {0,-20}"
                                                , meas
                                                , RevizeResources.GetString("ProgresFormLoadingData")));
                Application.DoEvents();
                createMeasurementNode(parentNode, meas);
                Application.DoEvents();
            }
        }

        private TreeListNode createMeasurementNode(TreeListNode parentNode, Measurement meas)
        {
            // Shows the measurement's date in short date form. The parent equipment is flagged and
            // its node refreshed through updateMeasurementNode with updateParent set.
            TreeListNode result = treeList1.AppendNode(meas.Date.ToShortDateString(), parentNode);
            meas.Equipment.HasMeasurements = true;
            updateMeasurementNode(result, meas, true);
            return result;
        }

        /// <summary>
        /// Metoda pro updatovani vsech udaju v danem prvku Treelistu
        /// </summary>
        /// <param name="node">Uzel TreeListu</param>
        /// <param name="meas">Measurement pro update</param>
        private void updateMeasurementNode(TreeListNode node, Measurement meas, bool updateParent)
        {
            RevizeNode rNode = RevizeNode.Create(meas);
            rNode.UpdateNode(node);
            if (!nodeCollection.ContainsKey(rNode.KeyField))
            {
                nodeCollection[rNode.KeyField] = node;
            }
            // With updateParent true, the parent equipment's node is rewritten as well;
            // measurementControl1_MeasurementUpdate passes false and refreshes the parent itself
            // with a freshly loaded equipment.
            if (updateParent)
            {
                updateEquipmentNode(node.ParentNode, meas.Equipment);
            }
        }
        #endregion

        #region Copy/Move methods

        /// <summary>
        /// vola copu/move pomoci paste resp drag&drop
        /// </summary>
        /// <param name="sel">selected nodes</param>
        /// <param name="targetNode">place where the nodes are to be moved</param>
        /// <param name="move">indicate if it's to be moved</param>
        private bool doTreeCopyAction(IList sel, TreeListNode targetNode, bool move)
        {
            // Shared by paste and drag and drop. Returns false when the user cancels, when nothing
            // is left to copy, for measurements, or on an error from the copy helpers, and true
            // otherwise.
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            if (move)
            {
                // dotaz na operaci move
                if (XtraMessageBox.Show(RevizeResources.GetString("MoveQuestion"), "BrabeTro", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return false;
                }
            }

            // With no target node the target type is None, which only the customer branch accepts.
            RevizeNode targetRNode = targetNode != null ? getRevizeNode(targetNode) : RevizeNode.None;
            // nesmi se pretahnout vybrany node na sebe
            if (targetNode != null && targetRNode.Entity != RevizeNodeType.None && sel.Contains(targetRNode))
            {
                // Dropping a single node onto itself does nothing. With several nodes, the target
                // is taken out of the list and the rest carry on.
                if (sel.Count == 1)
                {
                    return false;
                }
                else
                {
                    sel.Remove(targetRNode);
                }
            }

            // The source counts as this window when the clipboard has no source window or when its
            // source is this child form; a different window needs a second session and a merge.
            bool sameWindow = RevizeNodesClippBoard.Instance.SourceWindow == null
                        || RevizeNodesClippBoard.Instance.SourceWindow.Equals(childForm);

            bool hasError = false;
            if (sel.Count == 0)
            {
                return false;
            }

            // Only the first node's type is checked to choose the branch below.
            RevizeNode rNode = (RevizeNode)sel[0];
            // nelze vybirat measurement
            if (rNode.Entity == RevizeNodeType.Measurement)
            {
                return false;
            }

            // Progress and BeginLoad are started only after every early return above, so EndLoad
            // below always balances them.
            BeginLoad();
            childForm.StartProgress(RevizeResources.GetString("CopyObject"));

            try
            {
                // Customers can go to the root or onto a customer (new customers) or onto a place
                // (they become places). Places can go onto a place or a customer, and equipment
                // only onto a place. Any other pairing changes nothing and still returns true.
                switch (rNode.Entity)
                {
                    case RevizeNodeType.Customer:
                        if (targetRNode.Entity == RevizeNodeType.None || targetRNode.Entity == RevizeNodeType.Customer)
                        {
                            copyCustomers(sel, move, sameWindow);
                            splitContainerControl1.Panel2.Visible = true;
                        }
                        else if (targetRNode.Entity == RevizeNodeType.Place)
                        {
                            copyCustomersToPlace(sel, targetNode, move, sameWindow);
                        }
                        break;
                    case RevizeNodeType.Place:
                        if (targetRNode.Entity == RevizeNodeType.Place || targetRNode.Entity == RevizeNodeType.Customer)
                        {
                            copyPlaces(sel, targetNode, move, sameWindow);
                            treeList1.FocusedNode = targetNode;
                            treeList1.Selection.Set(targetNode);
                        }
                        break;
                    case RevizeNodeType.Equipment:
                        if (targetRNode.Entity == RevizeNodeType.Place)
                        {
                            copyEquipments(sel, targetNode, move, sameWindow);
                            treeList1.FocusedNode = targetNode;
                            treeList1.Selection.Set(targetNode);
                        }
                        break; ;
                    default:
                        // A node with no type counts as a failure.
                        hasError = true;
                        break;
                }
            }
            catch (TreeListException ex)
            {
                // The copy helpers throw TreeListException after handling every node, with the
                // failed RevizeNodes under Data["nodes"]; the error is logged, its message shown,
                // and the method returns false.
                IList nodes = ex.Data["nodes"] as IList;
                int nodesCount = nodes.Count;
                log.Error(ex);
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "BrabeTro");
                hasError = true;
            }


            // Runs after both success and TreeListException, then reloads the details for the
            // focus the helpers left.
            EndLoad();
            childForm.EndProgress();
            treeList1.Select();
            this.treeListFocusedNodeChanged();

            return !hasError;
        }

        /// <summary>
        /// Kopiruje uzly zakazniky do noveho uzlu
        /// </summary>
        /// <param name="sourceNodes">Vybrane uzly</param>
        /// <param name="move">Presouva se nebo kouruje</param>
        /// <param name="sameWindow">Zdroj je ve stejnem okne</param>
        private void copyCustomers(IList sourceNodes, bool move, bool sameWindow)
        {
            // Customers from another window are read through a second session on that window's
            // session factory and rebuilt here by RevizeMerge. Customers from this window are
            // copied with CustomerDao.CreateCopy and saved.
            IList exceptions = new ArrayList();
            Customer source = null;
            ISession sourceSession = null;
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            if (!sameWindow)
            {
                sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
            }
            RevizeMerge merging = new RevizeMerge(RevizeNodesClippBoard.Instance.SourceWindow
                , this.childForm, RevizeMergeMode.Special);
            merging.Progress += new EventHandler(merge_Progress);
            // Opens this window's session; the DAO calls in the loop use it, and it is closed
            // after all nodes are done.
            NHibernateHelper.OpenSession();
            foreach (RevizeNode rNode in sourceNodes)
            {
                if (sameWindow)
                {
                    source = CustomerDao.Load(rNode.Uid);
                }
                else
                {
                    source = sourceSession.Get<Customer>(rNode.Uid);
                }

                if (source.RootPlaces.Count > 0 || !sameWindow)
                {
                    // protoze data se nekopiruji, ale pouze konstruuji, nelze je presouvat
                    move = false;
                }
                // Each customer has its own transaction, so one failure does not undo customers
                // that were already copied.
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    Customer cust = null;

                    if (!sameWindow)
                    {
                        // dostanu celou strukturu zakaznika s dalsimi tabulkami
                        merging.MergeCustomers(source, ref cust);
                    }
                    else
                    {
                        // vytvorim noveho zakaznika
                        cust = CustomerDao.CreateCopy(source, true);
                        CustomerDao.Save(cust);
                    }

                    t.Commit();
                    NHibernateHelper.Session.Flush();

                    // The new node and its place subtree are built only after the commit; the last
                    // successful customer ends up with focus and selection.
                    TreeListNode newTrvNode = createCustomerNode(cust);
                    loadChildPlaces(cust.RootPlaces, newTrvNode);

                    treeList1.FocusedNode = newTrvNode;
                    treeList1.Selection.Set(newTrvNode);

                }
                catch (Exception ex)
                {
                    // The rollback is attempted only when the transaction was not
                    // committed. Any other failure state is just logged and recorded.
                    if (t != null && !t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    childForm.AppendLog("{2}: '{0}' - {1}", source, ex.Message, RevizeResources.GetString("LogCouldNotMoveCustomer"));
                    exceptions.Add(rNode);
                }
            }

            NHibernateHelper.CloseSession();
            // sourceSession is null when the source is this window.
            NHibernateHelper.CloseSession(sourceSession);
            // If only some customers failed, the form is still marked modified; the failed nodes
            // then go to doTreeCopyAction in a TreeListException.
            if (exceptions.Count > 0)
            {
                // jestli je pocet nevychazi obnovim celou struktru - kdyz jde o move, tak by se mazali i chybne
                if (exceptions.Count != sourceNodes.Count)
                {
                    childForm.OnModified(true); // zde volam chtene jako true - chci do databaze zapsat zmeny i kdyz k nim doslo jen u nekterych zakazniku
                }
                TreeListException ex = new TreeListException(RevizeResources.GetString("ExceptionCustomerCopyError"));
                ex.Data.Add("nodes", exceptions);
                throw ex;
            }
            // Reached only when every customer was copied.
            childForm.OnModified(true);
        }

        /// <summary>
        /// Raised by RevizeMerge while it works; DoEvents keeps the window painting during a long
        /// merge.
        /// </summary>
        private void merge_Progress(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Kopiruje uzly zakazniky do noveho uzlu
        /// </summary>
        /// <param name="sel">Vybrane uzly</param>
        /// <param name="targetNode">Cilovy uzel</param>
        /// <param name="move">Presouva se nebo kouruje</param>
        private void copyCustomersToPlace(IList sel, TreeListNode targetNode, bool move, bool sameWindow)
        {
            // Each selected customer becomes a new place named with the customer's Id, under the
            // target place or under the target customer as a root place.
            IList exceptions = new ArrayList();
            HashSet<object> customersToUpdate = new HashSet<object>();
            object target = null;
            Place targetPlace = null;
            Customer targetCust = null;
            ISession sourceSession = null;
            Customer source = null;
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            RevizeNode targetNodeR = getRevizeNode(targetNode);
            NHibernateHelper.OpenSession();
            // A place target gives its owner as the customer; any other target is loaded as a
            // customer. The owner uid is added so it is refreshed even if every copy fails.
            if (targetNodeR.Entity == RevizeNodeType.Place)
            {
                //Load target
                targetPlace = PlaceDao.Load(targetNodeR.Uid);
                targetCust = targetPlace.Owner;
                target=targetPlace;
            }
            else
            {
                targetPlace = null;
                targetCust = CustomerDao.Load(targetNodeR.Uid);
                target = targetCust;
            }
            customersToUpdate.Add(targetCust.uid);

            if (!sameWindow)
            {
                sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
            }

            foreach (RevizeNode rNode in sel)
            {
                //Load source
                if (sameWindow)
                {
                    source = CustomerDao.Load(rNode.Uid);
                }
                else
                {
                    source = sourceSession.Get<Customer>(rNode.Uid);   
                }
                // jestli prazdny misto modulu tak overeni na existujici misto tam odpadne
                //zkusi to uplne presunout a teprve kdyz jsou konflikty jde na merge
                Place testPlace = PlaceDao.GetByParentAndName(targetCust, targetPlace, source.Id);
                // If a place with the customer's Id already exists under the target, the customer
                // is recorded as failed and no transaction is opened for it.
                if (testPlace != null)
                {
                    childForm.AppendLog("{0} {1}. {2}", RevizeResources.GetString("CouldNotCreatePlace"), source.Id, RevizeResources.GetString("PlaceExistInParent"));
                    exceptions.Add(rNode);
                    continue;
                }
                ITransaction t = NHibernateHelper.Session.BeginTransaction();                
                // move is turned off for this and every later customer once one has root places,
                // so such customers are never deleted by the move branch.
                if (source.RootPlaces.Count > 0)
                {
                    // protoze data se nekopiruji, ale pouze konstruuji, nelze je presouvat
                    move = false;
                }
                try
                {
                    // The new place carries only the name. Any exception from CanCreatePlace,
                    // ChangeParent or Save lands in the catch, and the customer is recorded as
                    // failed.
                    Place place = new Place(source.Id);
                    PlaceDao.CanCreatePlace(target, place);
                    PlaceDao.ChangeParent(place, target, false);
                    PlaceDao.Save(place);
                    // The source customer and its node are removed only for a move within the same
                    // window.
                    if (move && sameWindow)
                    {
                        CustomerDao.Delete(source);
                        treeList1.DeleteNode(nodeCollection[rNode.KeyField]);
                    }

                    t.Commit();
                    NHibernateHelper.Session.Flush();

                    // The new place node is focused and selected, so the last successful customer
                    // is what the details panel shows afterwards.
                    TreeListNode newNode = createPlaceNode(targetNode, place);
                    treeList1.FocusedNode = newNode;
                    treeList1.Selection.Set(newNode);
                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    childForm.AppendLog("{2} '{0}': {1}", source, ex.Message, RevizeResources.GetString("LogCouldntCreatePlaceFromCustomer"));
                    exceptions.Add(rNode);
                }
            }
            
            NHibernateHelper.CloseSession();
            NHibernateHelper.CloseSession(sourceSession);
            // zmeny se projevi i do rudeho uzlu u levyho okna - i kdyz byla chyba
            childForm.UpdateCustomers(new ArrayList(new List<object>(customersToUpdate)));
            
            // The failed nodes replace the clipboard's selected nodes, so a later paste tries only
            // them again; the redraw updates their marking.
            if (exceptions.Count > 0)
            {
                // node(y) se ohlasi jako invalid
                RevizeNodesClippBoard.Instance.SetSelectedNodes(exceptions);
                treeList1.InvalidateNodes();

                TreeListException ex = new TreeListException(RevizeResources.GetString("ExceptionCustomerCopyError"));
                ex.Data.Add("nodes", exceptions);
                // jestli je pocet nevychazi obnovim celou struktru - kdyz jde o move, tak by se mazali i chybne
                if (exceptions.Count != sel.Count)
                {
                    childForm.OnModified(true);// zde volam chtene jako true - chci do databaze zapsat zmeny i kdyz k nim doslo jen u nekterych zakazniku
                }
                
                throw ex;
            }
            childForm.OnModified(true);
        }    

        /// <summary>
        /// Kopiruje uzly mist do noveho uzlu
        /// </summary>
        /// <param name="sourceNodes">Vybrane uzly</param>
        /// <param name="targetNode">Cilovy uzel</param>
        /// <param name="move">Presouva se nebo kouruje</param>
        private void copyPlaces(IList sourceNodes, TreeListNode targetNode, bool move, bool sameWindow)
        {
            // Each place is merged into a same-named place already under the target, moved by
            // changing its parent (a move within this window), or copied (a merge from another
            // window or CreateCopy here).
            IList exceptions = new ArrayList();
            HashSet<object> customersToUpdate = new HashSet<object>();
            object target = null;
            Place targetPlace = null;
            Customer targetCust = null;
            Place source = null;
            ISession sourceSession = null;
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            RevizeNode targetRNode = getRevizeNode(targetNode);
            NHibernateHelper.OpenSession();
            // As in copyCustomersToPlace, the target is either a place with its owner or a
            // customer with targetPlace left null, meaning root level.
            if (targetRNode.Entity == RevizeNodeType.Place)
            {
                //Load target
                targetPlace = PlaceDao.Load(targetRNode.Uid);
                targetCust = targetPlace.Owner;
                target = targetPlace;
            }
            else
            {
                targetPlace = null;
                targetCust = CustomerDao.Load(targetRNode.Uid);
                target = targetCust;
            }
            
            if (!sameWindow)
            {
                sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
            }
            RevizeMerge merging = new RevizeMerge(RevizeNodesClippBoard.Instance.SourceWindow
                , this.childForm, RevizeMergeMode.Special);
            merging.Progress += new EventHandler(merge_Progress);

            foreach (RevizeNode rNode in sourceNodes)
            {
                if (sameWindow)
                {
                    source = PlaceDao.Load(rNode.Uid);
                }
                else
                {
                    source = sourceSession.Get<Place>(rNode.Uid);
                }
                
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    // With targetPlace null, the search is among the target customer's root
                    // places.
                    Place existingPlace = PlaceDao.GetByParentAndName(targetCust, targetPlace, source.Name);
                    if (existingPlace != null)
                    {
                        // ma stejnou parenta jako puvodni, tudis se pracuje pouze na jednom
                        if (existingPlace == source)
                        {
                            // Finding the source itself means it already sits under this target;
                            // it is recorded as failed.
                            throw new ArgumentException("Same parent");
                        }

                        if (move)
                        {
                            // A move onto a name that already exists is refused rather than
                            // merged, so the source is never dropped into a merge.
                            throw new ArgumentException("Place already exists in target");
                        }

                        // After the merge, the existing node's children are cleared and rebuilt
                        // from the merged place, because the merge can add places and equipment
                        // anywhere below it.
                        merging.MergePlaces(source, ref existingPlace, target);
                        
                        t.Commit();
                        NHibernateHelper.Session.Flush();

                        TreeListNode newNode = nodeCollection[RevizeNode.Create(existingPlace).KeyField];
                        newNode.Nodes.Clear();
                        updatePlaceNode(newNode, existingPlace);
                        loadChildPlaces(existingPlace.Childs, newNode);
                        loadEquipments(existingPlace.Equipments, newNode);
                        newNode.Expanded = false;
                        
                        // The owner of the merged place is refreshed; the target's owner is added
                        // after the loop.
                        customersToUpdate.Add(existingPlace.Owner.uid);
                    }
                    else
                    {
                        // presun v ramci stejneho okna - meni se pouze rodic
                        if (move && sameWindow)
                        {
                            // For a move the existing node is moved, keeping its loaded subtree,
                            // and then refreshed; the dictionary entry is set again for the same
                            // node.
                            PlaceDao.CanCreatePlace(target, source);
                            PlaceDao.ChangeParent(source, target, false);
                            
                            t.Commit();
                            NHibernateHelper.Session.Flush();

                            TreeListNode newNode = nodeCollection[rNode.KeyField];
                            treeList1.MoveNode(newNode, targetNode);
                            updatePlaceNode(newNode, source);
                            nodeCollection[rNode.KeyField] = newNode;
                            newNode.Expanded = false;

                            // The source's owner after ChangeParent is added so that customer is
                            // refreshed in childForm.
                            customersToUpdate.Add(source.Owner.uid);
                        }
                        else
                        {
                            Place place = null;
                            if (!sameWindow)
                            {
                                // From another window the merge creates the new place under the
                                // target; here CanCreatePlace is checked and a deep copy is saved.
                                merging.MergePlaces(source, ref place, target);
                            }
                            else
                            {
                                PlaceDao.CanCreatePlace(target, source);

                                place = PlaceDao.CreateCopy(source, target, true);
                                PlaceDao.Save(place);
                            }
                            t.Commit();
                            NHibernateHelper.Session.Flush();

                            // A copy gets a new node with its whole subtree built from the new
                            // place, left collapsed.
                            TreeListNode newNode = createPlaceNode(targetNode, place);
                            loadChildPlaces(place.Childs, newNode);
                            loadEquipments(place.Equipments, newNode);
                            newNode.Expanded = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    childForm.AppendLog("{2} '{0}': {1}", source, ex.Message, RevizeResources.GetString("LogCouldNotMovePlace"));
                    exceptions.Add(rNode);
                }
            }
            NHibernateHelper.CloseSession();
            NHibernateHelper.CloseSession(sourceSession);
            // The target's owner is always refreshed, after both sessions are closed.
            customersToUpdate.Add(targetCust.uid);

            childForm.UpdateCustomers(new ArrayList(new List<object>(customersToUpdate)));
            if (exceptions.Count > 0)
            {
                // node(y) se ohlasi jako invalid
                RevizeNodesClippBoard.Instance.SetSelectedNodes(exceptions);
                treeList1.InvalidateNodes();

                TreeListException ex = new TreeListException(RevizeResources.GetString("ExceptionPlaceCopyError"));
                ex.Data.Add("nodes", exceptions);
                // jestli je pocet nevychazi obnovim celou struktru - kdyz jde o move, tak by se mazali i chybne
                if (exceptions.Count != sourceNodes.Count)
                {
                    childForm.OnModified(true);// zde volam chtene jako true - chci do databaze zapsat zmeny i kdyz k nim doslo jen u nekterych zakazniku
                }
                throw ex;
            }
            childForm.OnModified(true);
        }

        /// <summary>
        /// Kopiruje uzly zarizeni do noveho uzlu
        /// </summary>
        /// <param name="sourceNodes">Vybrane uzly</param>
        /// <param name="targetNode">Cilovy uzel</param>
        /// <param name="move">Presouva se nebo kouruje</param>
        private void copyEquipments(IList sourceNodes, TreeListNode targetNode, bool move, bool sameWindow)
        {
            // Equipment can only go onto a place, so the target node is loaded as a place before
            // the loop.
            IList exceptions = new ArrayList();
            Equipment source = null;
            ISession sourceSession = null;
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            NHibernateHelper.OpenSession();
            Place targetPlace = PlaceDao.Load(getRevizeNode(targetNode).Uid);
            if (!sameWindow)
            {
                sourceSession = NHibernateHelper.OpenSession(RevizeNodesClippBoard.Instance.SourceWindow.Factory);
            }
            RevizeMerge merging = new RevizeMerge(RevizeNodesClippBoard.Instance.SourceWindow
                , this.childForm, RevizeMergeMode.Special);
            merging.Progress += new EventHandler(merge_Progress);

            foreach (RevizeNode rNode in sourceNodes)
            {
                if (!sameWindow)
                {
                    source = sourceSession.Get<Equipment>(rNode.Uid);
                }
                else
                {
                    source = EquipmentDao.Load(rNode.Uid);
                }
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    // A move within this window changes the equipment's location and moves its
                    // existing node; all other cases create a new equipment and a new node with
                    // its measurement nodes.
                    if (move && sameWindow)
                    {
                        EquipmentDao.ChangeLocation(source, targetPlace);
                        t.Commit();
                        NHibernateHelper.Session.Flush();

                        TreeListNode newNode = nodeCollection[rNode.KeyField];
                        treeList1.MoveNode(newNode, targetNode);
                        // HasMeasurements is recomputed from the loaded measurements before the
                        // node is refreshed, so the node shows the real state after the move.
                        source.HasMeasurements = source.Measurements.Count > 0;
                        updateEquipmentNode(newNode, source);
                        nodeCollection[rNode.KeyField] = newNode;
                    }
                    else
                    {
                        Equipment dest = null;
                        if (!sameWindow)
                        {
                            // jde o jiny soubor - nutny merge
                            merging.MergeEquipments(source, ref dest, targetPlace);
                        }
                        else
                        {
                            EquipmentDao.CanCreateEquipment(targetPlace);

                            // CreateCopy is called only after CanCreateEquipment has accepted the
                            // target place; any exception from either ends in the catch.
                            dest = EquipmentDao.CreateCopy(source, targetPlace, true);
                            EquipmentDao.Save(dest);
                        }
                        t.Commit();
                        NHibernateHelper.Session.Flush();
                        source.HasMeasurements = source.Measurements.Count > 0;
                        // The new node comes from dest, and its measurement nodes are added from
                        // dest.Measurements.
                        TreeListNode newNode = createEquipmentNode(targetNode, dest);
                        loadMeasurements(dest.Measurements, newNode);
                    }
                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    childForm.AppendLog("{2} '{0}': {1}", source, ex.Message, RevizeResources.GetString("LogCouldNotCopyEquipment"));
                    exceptions.Add(rNode);
                }
            }
            NHibernateHelper.CloseSession();
            NHibernateHelper.CloseSession(sourceSession);
            // Same error handling as in the other copy helpers: failed nodes go back into the
            // clipboard and are thrown in a TreeListException.
            if (exceptions.Count > 0)
            {
                // node(y) se ohlasi jako invalid
                RevizeNodesClippBoard.Instance.SetSelectedNodes(exceptions);
                treeList1.InvalidateNodes();

                TreeListException ex = new TreeListException(RevizeResources.GetString("ExceptionEquipmentCopyError"));
                ex.Data.Add("nodes", exceptions);
                // jestli je pocet nevychazi obnovim celou struktru - kdyz jde o move, tak by se mazali i chybne
                if (exceptions.Count != sourceNodes.Count)
                {
                    childForm.OnModified(true);// zde volam chtene jako true - chci do databaze zapsat zmeny i kdyz k nim doslo jen u nekterych zakazniku
                }
                throw ex;
            }
            childForm.OnModified(true);
        }
        #endregion

        #endregion

        #region  Treelist event methods

        /// <summary>
        /// Metoda volana pri zmene aktualniho uzlu v TreeListu
        /// </summary>
        private void treeListFocusedNodeChanged()
        {
            // The main detail loader, reached from selection changes, the key timer, tab changes
            // and the edit actions. It does nothing while loading or when no node has focus.
            if (isLoading)
            {
                return;
            }

            TreeListNode node = treeList1.FocusedNode;
            if (node == null)
            {
                return;
            }
                    
            RevizeNode rNode = getRevizeNode(node);
            // lastNode is updated before the type check, so it also records a node of type None.
            lastNode = rNode;
            // A node with no type, or with a Uid of zero or less, loads nothing.
            if (rNode.Entity == RevizeNodeType.None || rNode.Uid <= 0)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            
            DateTime now = DateTime.Now;
            // Every selected node is loaded with the DAO for the focused node's type, in a
            // dictionary keyed by TreeListNode.Id. The update handlers later use those keys with
            // FindNodeByID to find the nodes to refresh.
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.OpenSession();

                switch (rNode.Entity)
                {
                    case RevizeNodeType.Customer:
                        Dictionary<int, Customer> custs = new Dictionary<int, Customer>();
                        foreach (TreeListNode n in treeList1.Selection)
                        {
                            Customer cust = CustomerDao.Load(getRevizeNode(n).Uid);
                            custs.Add(n.Id, cust);
                        }
                        // Page index 0 is the details page; any other page sends the objects to
                        // the revision planner instead.
                        if (this.tabControls.SelectedTabPageIndex == 0)
                        {
                            customerControl1.LoadObjects(custs);
                        }
                        else
                        {
                            revisionPlanner1.LoadObjects(custs);
                        }
                        // The matching detail control is brought forward on both pages, so it is
                        // current when the user switches back to details.
                        ShowControl(customerControl1);
                        break;
                    case RevizeNodeType.Place:
                        Dictionary<int, Place> placesDict = new Dictionary<int, Place>();
                        foreach (TreeListNode n in treeList1.Selection)
                        {
                            Place place = PlaceDao.Load(getRevizeNode(n).Uid);
                            placesDict.Add(n.Id, place);
                        }
                        if (this.tabControls.SelectedTabPageIndex == 0)
                        {
                            placeControl1.LoadObjects(placesDict);
                        }
                        else
                        {
                            revisionPlanner1.LoadObjects(placesDict);
                        }
                        ShowControl(placeControl1);
                        break;
                    case RevizeNodeType.Equipment:
                        Dictionary<int, Equipment> equipmentsDict = new Dictionary<int, Equipment>();
                        foreach (TreeListNode n in treeList1.Selection)
                        {
                            Equipment eq = EquipmentDao.Load(getRevizeNode(n).Uid);
                            equipmentsDict.Add(n.Id, eq);
                        }
                        
                        if (this.tabControls.SelectedTabPageIndex == 0)
                        {
                            equipmentControl1.LoadObjects(equipmentsDict);
                        }
                        else
                        {
                            revisionPlanner1.LoadObjects(equipmentsDict);
                        }
                        ShowControl(equipmentControl1);
                        break;
                    case RevizeNodeType.Measurement:
                        Dictionary<int, Measurement> measurementsDict = new Dictionary<int, Measurement>();
                        foreach (TreeListNode n in treeList1.Selection)
                        {
                            Measurement meas = MeasurementDao.Load(getRevizeNode(n).Uid);
                            measurementsDict.Add(n.Id, meas);
                        }
                        // Measurements have no planner branch; on the planner page only the detail
                        // control is brought forward.
                        if (this.tabControls.SelectedTabPageIndex == 0)
                        {
                            measurementControl1.LoadObjects(measurementsDict);
                        }
                        ShowControl(measurementControl1);
                        break;
                    default:
                        break;
                }

                // Listeners are told about the new selection while the session is still open.
                OnSelectedObjectChanged();

                NHibernateHelper.CloseSession();

            }

            this.Cursor = Cursors.Default;

            TimeSpan diff = DateTime.Now - now;
            // Logs the whole-second and millisecond parts of the elapsed time, so 1 s and 250 ms
            // is written as 1.250.
            childForm.AppendLog("Selected node {0} ({1}): {2}.{3} s", treeList1.FocusedNode.GetDisplayText(0), rNode.Entity.ToString(), diff.Seconds, diff.Milliseconds);
        }

        /// <summary>
        /// Walks from the focused node up to the root and inserts each node's Path at the front, so
        /// the array runs from the customer down to the focused node. It is empty when no node has
        /// focus.
        /// </summary>
        public string[] GetPath()
        {
            ArrayList result = new ArrayList();

            TreeListNode node = treeList1.FocusedNode;

            while (node != null)
            {
                RevizeNode rNode = getRevizeNode(node);
                result.Insert(0, rNode.Path);
                node = node.ParentNode;
            }

            return (string[])result.ToArray(typeof(string));
        }
        #endregion



        #region  Details events

        /// <summary>
        /// Metoda volana pri novem ulozeni zakaznika
        /// </summary>
        /// <param name="sender">CustomerControl, ve kterem byla metoda volana</param>
        /// <param name="e">Parametry eventu</param>
        private void customerControl1_CustomerSave(object sender, CustomerControlEventArgs e)
        {
            // The new customer is saved in its own session; only on commit is a root node added
            // and selected.
            Customer customer = e.NewCustomer;

            NHibernateHelper.OpenSession();
            ITransaction t = NHibernateHelper.Session.BeginTransaction();
            try
            {                
                CustomerDao.Save(customer);
                t.Commit();
                TreeListNode newNode = createCustomerNode(customer);
                treeList1.Selection.Set(newNode);
                childForm.OnModified(true);
            }
            catch (Exception ex)
            {
                // On failure the transaction is rolled back and the error is logged and shown; no
                // node is added.
                t.Rollback();
                childForm.AppendLog(string.Format("{2} {0}:\n{1}", customer, ex.Message, RevizeResources.GetString("MessageCannotSaveCustomer")));
                XtraMessageBox.Show(string.Format("{2} {0}:\n{1}", customer, ex.Message, RevizeResources.GetString("MessageCannotSaveCustomer")));
            }
            NHibernateHelper.Session.Flush();
            NHibernateHelper.CloseSession();
            // The tree is enabled again after either outcome, undoing the disable done by
            // NewCustomer.
            treeList1.Enabled = true;
            treeList1.Select();
        }

        /// <summary>
        /// Metoda volana pri zmene zakaznika
        /// </summary>
        /// <param name="sender">CustomerControl, ve kterem byla metoda volana</param>
        /// <param name="e">Parametry eventu</param>
        private void customerControl1_CustomerUpdate(object sender, CustomerControlEventArgs e)
        {
            // Each changed customer is updated in its own transaction, so one failure leaves the
            // others saved.
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            childForm.StartProgress(RevizeResources.GetString("SaveObject"));
            // One timestamp is taken before the loop, so every customer in this batch gets the
            // same ModifiedDate.
            DateTime now = DateTime.Now;

            NHibernateHelper.OpenSession();
            foreach (KeyValuePair<int, Customer> changeObj in e.ChangedCustomers)
            {
                Application.DoEvents();

                Customer customer = changeObj.Value;
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    CustomerDao.Update(customer);
                    customer.ModifiedDate = now;
                    Application.DoEvents();
                    t.Commit();
                    NHibernateHelper.Session.Flush();
                    // The key is the TreeListNode.Id stored by treeListFocusedNodeChanged, which
                    // finds the node to refresh.
                    TreeListNode updNode = treeList1.FindNodeByID(changeObj.Key);
                    updateCustomerNode(updNode, customer);
                    childForm.OnModified(true);
                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    XtraMessageBox.Show(string.Format("{2} {0}: {1}", customer, ex.Message, RevizeResources.GetString("MessageCouldntUpdateCustomer")));
                }
            }

            NHibernateHelper.CloseSession();
            childForm.EndProgress();
            treeList1.Select();
        }

        private void customerControl1_CustomerCancelEdit(object sender, CustomerControlEventArgs e)
        {
            // Only cancelling a new customer enables the tree and reloads the details; cancelling
            // an edit leaves the tree as it is.
            if (e.IsNew)
            {
                treeList1.Enabled = true;
                this.treeListFocusedNodeChanged();
            }
            treeList1.Select();
        }

        /// <summary>
        /// The focused node is the parent of the new place: a customer node gives a root place, any
        /// other node is loaded as a parent place.
        /// </summary>
        private void placeControl1_PlaceSave(object sender, PlaceControlEventArgs e)
        {
            Place place = e.NewPlace;

            int custUid = 0;
            TreeListNode newNode = null;
            object owner = null;

            NHibernateHelper.OpenSession();
            ITransaction t = NHibernateHelper.Session.BeginTransaction();
            try
            {
                RevizeNode parentNode = getRevizeNode(treeList1.FocusedNode);
                if (parentNode.Entity == RevizeNodeType.Customer)
                {
                    owner = CustomerDao.Load(parentNode.Uid);
                }
                else
                {
                    owner = PlaceDao.Load(parentNode.Uid);
                }
                
                PlaceDao.CanCreatePlace(owner, place);
                PlaceDao.ChangeParent(place, owner, false);
                t.Commit();
                NHibernateHelper.Session.Flush();
                // custUid stays 0 unless the commit succeeds, which is how the code below skips
                // the customer refresh after a failure.
                custUid = place.Owner.uid;

                // BeginSort and EndSort wrap the new node, so the tree re-sorts once with the new
                // place in order.
                treeList1.BeginSort();
                newNode = createPlaceNode(treeList1.FocusedNode, place);
                treeList1.EndSort();
                childForm.OnModified(true);
            }
            catch (Exception ex)
            {
                if (t != null && t.WasCommitted)
                {
                    t.Rollback();
                }
                childForm.AppendLog(string.Format("{2} {0}: {1}", place, ex.Message, RevizeResources.GetString("MessageCouldntSavePlace")));
                XtraMessageBox.Show(string.Format("{2} {0}: {1}", place, ex.Message, RevizeResources.GetString("MessageCouldntSavePlace")));
            }
            NHibernateHelper.CloseSession();
            if (custUid > 0)
            {
                childForm.UpdateCustomers(new ArrayList(new object[] { custUid }));
            }
            // newNode is null after a failure, and then the selection is not changed.
            if (newNode != null)
            {
                treeList1.Selection.Set(newNode);
            }
            treeList1.Enabled = true;
            treeList1.Select();
        }

        /// <summary>
        /// Same pattern as the customer update: one transaction per place, a shared timestamp, and
        /// the nodes found by the ids from treeListFocusedNodeChanged.
        /// </summary>
        private void placeControl1_PlaceUpdate(object sender, PlaceControlEventArgs e)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            childForm.StartProgress(RevizeResources.GetString("SaveObject"));
            DateTime now = DateTime.Now;
            NHibernateHelper.OpenSession();
            foreach (KeyValuePair<int, Place> changeObj in e.ChangedPlaces)
            {
                Application.DoEvents();

                Place place = changeObj.Value;

                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    PlaceDao.Update(place);
                    place.ModifiedDate = now;
                    Application.DoEvents();
                    t.Commit();
                    NHibernateHelper.Session.Flush();

                    // The node is refreshed inside BeginSort and EndSort, so a renamed place moves
                    // to its sorted position.
                    treeList1.BeginSort();

                    TreeListNode updNode = treeList1.FindNodeByID(changeObj.Key);
                    updatePlaceNode(updNode, place);
                    treeList1.EndSort();
                    childForm.OnModified(true);

                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    XtraMessageBox.Show(string.Format("{2} {0}: {1}", place, ex.Message, RevizeResources.GetString("MessageCouldntUpdatePlace")));
                }
            }
            NHibernateHelper.CloseSession();
            childForm.EndProgress();
            treeList1.Select();
        }

        private void placeControl1_PlaceCancelEdit(object sender, PlaceControlEventArgs e)
        {
            // Only a cancelled new place enables the tree again and reloads the focused node's
            // details.
            if (e.IsNew)
            {
                treeList1.Enabled = true;
                this.treeListFocusedNodeChanged();
            }
            treeList1.Select();
        }

        private void equipmentControl1_EquipmentSave(object sender, EquipmentControlEventArgs e)
        {
            Equipment eq = e.NewEquipment;

            NHibernateHelper.OpenSession();
            ITransaction t = NHibernateHelper.Session.BeginTransaction();
            try
            {
                // pokud je zaskrtnuta sablona, je prirazena k zarizeni a v equipmentControl se priradi do nove <Equipment>
                // poté je zde uloženo. Je zapotøebí 1x udìlat Load sablony aby pøi další práci se stromem nedocházelo 
                // k chybám. Bez tohoto pøíkazu není mezi objekty jasná reference a je hlášena chyba na nejednoznaèný atribut
                if (eq.Template != null)
                {
                    eq.Template = EquipmentTemplateDao.Load(eq.Template.uid);
                }

                if (eq.Report != null)
                {
                    eq.Report = ReportDao.Load(eq.Report.uid);
                }

                // The focused node must be a place; it is loaded as the new equipment's location.
                TreeListNode parentNode = treeList1.FocusedNode;
                Place parentPlace = PlaceDao.Load(getRevizeNode(parentNode).Uid);
                EquipmentDao.CanCreateEquipment(parentPlace);
                EquipmentDao.ChangeLocation(eq, parentPlace);
                t.Commit();
                NHibernateHelper.Session.Flush();

                // The new node is added and selected inside one sort pass, and the tree is enabled
                // again below after either outcome.
                treeList1.BeginSort();
                TreeListNode newNode = createEquipmentNode(parentNode, eq);
                treeList1.Selection.Set(newNode);
                treeList1.EndSort();
                childForm.OnModified(true);
            }
            catch (Exception ex)
            {
                if (t != null && t.WasCommitted)
                {
                    t.Rollback();
                }
                childForm.AppendLog(string.Format("{2} {0}: {1}", eq, ex.Message, RevizeResources.GetString("MessageCouldntSaveEquipment")));
                XtraMessageBox.Show(string.Format("{2} {0}: {1}", eq, ex.Message, RevizeResources.GetString("MessageCouldntSaveEquipment")));
            }
            NHibernateHelper.CloseSession();
            treeList1.Enabled = true;
            treeList1.Select();
        }

        private void equipmentControl1_EquipmentUpdate(object sender, EquipmentControlEventArgs e)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            childForm.StartProgress(RevizeResources.GetString("SaveObject"));
            DateTime now = DateTime.Now;
            NHibernateHelper.OpenSession();
            foreach (KeyValuePair<int, Equipment> changeObj in e.ChangedEquipments)
            {
                Application.DoEvents();

                Equipment eq = changeObj.Value;
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    EquipmentDao.Update(eq);
                    eq.ModifiedDate = now;
                    // OnMeasurementChanged is called on each updated equipment before the commit.
                    eq.OnMeasurementChanged();
                    Application.DoEvents();
                    t.Commit();
                    NHibernateHelper.Session.Flush();

                    treeList1.BeginSort();
                    TreeListNode updNode = treeList1.FindNodeByID(changeObj.Key);
                    updateEquipmentNode(updNode, eq);
                    treeList1.EndSort();
                    childForm.OnModified(true);
                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    XtraMessageBox.Show(string.Format("{2} {0}: {1}", eq, ex.Message, RevizeResources.GetString("MessageCouldntUpdateEquipment")));
                }
            }
            NHibernateHelper.CloseSession();
            childForm.EndProgress();
            treeList1.Select();
        }

        private void equipmentControl1_EquipmentCancelEdit(object sender, EquipmentControlEventArgs e)
        {
            // For a cancelled new equipment, GoBack is called on the equipment sequence, then the
            // tree is enabled and the selection reset to the focused node before the details
            // reload.
            if (e.IsNew)
            {
                RepositoryHelper.Repository.Sequences.GoBack(RevizeSequenceType.Equipment, null);
                treeList1.Enabled = true;
                treeList1.Selection.Set(treeList1.FocusedNode);
                this.treeListFocusedNodeChanged();
            }
            treeList1.Select();
        }

        private void measurementControl1_MeasurementSave(object sender, MeasurementControlEventArgs e)
        {
            Measurement meas = e.NewMeasurement;

            NHibernateHelper.OpenSession();
            ITransaction t = NHibernateHelper.Session.BeginTransaction();
            try
            {
                // The focused node must be an equipment; the new measurement is added to it and
                // saved with it when the transaction commits.
                TreeListNode parentNode = treeList1.FocusedNode;
                Equipment parentEq = EquipmentDao.Load(getRevizeNode(parentNode).Uid);
                parentEq.AddMeasurement(meas);
                t.Commit();
                NHibernateHelper.Session.Flush();

                treeList1.BeginSort();
                // The equipment node is refreshed first, then the measurement node is added;
                // createMeasurementNode refreshes the equipment node once more through
                // updateParent.
                updateEquipmentNode(parentNode, parentEq);
                TreeListNode newNode = createMeasurementNode(parentNode, meas);
                treeList1.Selection.Set(newNode);
                treeList1.EndSort();
                childForm.OnModified(true);
            }
            catch (Exception ex)
            {
                if (t != null && t.WasCommitted)
                {
                    t.Rollback();
                }
                childForm.AppendLog(string.Format("{2} {0}: {1}", meas, ex.Message, RevizeResources.GetString("MessageCouldntSaveMeasurement")));
                XtraMessageBox.Show(string.Format("{2} {0}: {1}", meas, ex.Message, RevizeResources.GetString("MessageCouldntSaveMeasurement")));
            }
            NHibernateHelper.CloseSession();
            treeList1.Enabled = true;
            treeList1.Select();
        }

        private void measurementControl1_MeasurementUpdate(object sender, MeasurementControlEventArgs e)
        {
            log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            childForm.StartProgress(RevizeResources.GetString("SaveObject"));
            DateTime now = DateTime.Now;

            NHibernateHelper.OpenSession();
            foreach (KeyValuePair<int, Measurement> changeObj in e.ChangedMeasurements)
            {
                Application.DoEvents();

                // The node is looked up before the transaction, so it is found through the id from
                // treeListFocusedNodeChanged even if saving fails.
                TreeListNode updNode = treeList1.FindNodeByID(changeObj.Key);
                Measurement meas = changeObj.Value;
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
                try
                {
                    MeasurementDao.Update(meas);
                    meas.ModifiedDate = now;
                    // The parent equipment is loaded again in this session and told about the
                    // change, and its node is refreshed from that instance after the commit.
                    Equipment parentEq = EquipmentDao.Load(meas.Equipment.uid);
                    parentEq.OnMeasurementChanged();
                    Application.DoEvents();
                    t.Commit();
                    NHibernateHelper.Session.Flush();

                    treeList1.BeginSort();
                    updateMeasurementNode(updNode, meas, false);
                    updateEquipmentNode(updNode.ParentNode, parentEq);
                    treeList1.EndSort();
                    childForm.OnModified(true);
                }
                catch (Exception ex)
                {
                    if (t != null && t.WasCommitted)
                    {
                        t.Rollback();
                    }
                    log.Error(ex);
                    XtraMessageBox.Show(string.Format("{2} {0}: {1}", meas, ex.Message, RevizeResources.GetString("MessageCouldntUpdateMeasurement")));
                }
            }
            NHibernateHelper.CloseSession();
            childForm.EndProgress();
            treeList1.Select();
        }

        private void measurementControl1_MeasurementCancelEdit(object sender, MeasurementControlEventArgs e)
        {
            // As with the other cancel handlers, only a cancelled new measurement enables the tree
            // and reloads the details.
            if (e.IsNew)
            {
                treeList1.Enabled = true;
                this.treeListFocusedNodeChanged();
            }
            treeList1.Select();
        }
        #endregion

        #region Methods for TreeList drag&drop

        /// <summary>
        /// Keeps a multi-selection to the focused node's siblings (same level and same parent) and
        /// sorts them with TreeNodeComparer. Without focus the selection is left untouched.
        /// </summary>
        private void treeList1_SelectionChanged(object sender, EventArgs e)
        {
            TreeListNode focusedNode = treeList1.FocusedNode;

            if (focusedNode == null)
            {
                return;
            }

            // The handler unhooks itself while it rewrites the selection, because Clear and Add
            // raise SelectionChanged again and would call it over and over.
            treeList1.SelectionChanged -= new EventHandler(this.treeList1_SelectionChanged);

            // Removals happen on a copy while the live selection is enumerated, so the collection
            // being enumerated is never changed.
            ArrayList selNodes = new ArrayList(treeList1.Selection);
            foreach (TreeListNode node in treeList1.Selection)
            {
                if (node.Level != focusedNode.Level || node.ParentNode != focusedNode.ParentNode)
                {
                    selNodes.Remove(node);
                }
            }
            selNodes.Sort(new TreeNodeComparer());
            treeList1.Selection.Clear();
            treeList1.Selection.Add(selNodes);
            treeList1.InvalidateNodes();

            treeList1.SelectionChanged += new EventHandler(this.treeList1_SelectionChanged);

            // During key navigation loading is delayed; treeList1_KeyUp starts timer1 instead, so
            // holding an arrow key does not load details for every node passed.
            if (!isKeyDown)
            {
                this.treeListFocusedNodeChanged();
            }
        }

        private void treeList1_DragOver(object sender, DragEventArgs e)
        {
            // Recomputed at every mouse move, so pressing or releasing Ctrl during the drag
            // switches between copy and move.
            e.Effect = ((e.KeyState & keyCtl) == keyCtl) ? DragDropEffects.Copy : DragDropEffects.Move;
        }

        private void treeList1_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            // Sets -1 so no image index is used for the drop target during dragging.
            e.ImageIndex = -1;
        }

        /// <summary>
        /// Left empty; details are loaded from SelectionChanged, the key timer and direct calls
        /// instead.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only shows the panel; unlike Ctrl+F, it does not move focus into the text box.
        /// </summary>
        public void Find()
        {
            if(!searchPanel.Visible)
            {
                searchPanel.Visible = true;
            }
        }

        #region Key operations

        /// <summary>
        /// Zpracovani klavesovych her
        /// </summary>
        private void treeList1_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles the shortcuts and tracks isKeyDown, which tells SelectionChanged and KeyUp
            // whether a selection change came from keyboard navigation and should wait for timer1.
            log4net.ILog logger = log4net.LogManager.GetLogger("PelneNo");
            string message = "TreeList {0} pressed: {1}";

            if (e.Control)
            {
                // Ctrl plus a top-row digit makes equipment from a template. Digit key codes equal
                // the character codes, so Ctrl+3 has KeyCode 51, and 51 minus 48 gives template
                // index 3. Numeric keypad codes (96 to 105) do not cast to digit characters, so
                // they skip this branch.
                if (Char.IsDigit((char)e.KeyCode))
                {
                    logger.InfoFormat(message, "CTRL+" + (char)e.KeyCode, "Create equipment from template");
                    
                    int templateIndex = Convert.ToInt32((char)e.KeyCode) - 48;
                    childForm.NewEquipment(false, templateIndex);
                    isKeyDown = false;
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.F)
                {
                    logger.InfoFormat(message, "CTRL+F", "Quick find");
                    searchPanel.Visible = true;
                    searchText.Select();
                    searchText.SelectAll();
                    isKeyDown = false;
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    isKeyDown = true;
                }
                else
                {
                    isKeyDown = false;
                }
            }

            // Keys handled here set Handled, so the tree's own handling does not also run;
            // unlisted keys fall to default, which marks navigation.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    logger.InfoFormat(message, "Esc", "Deselect & stop search");
                    // Esc clears and hides the search and also discards any pending cut through
                    // EditDeselect.
                    searchText.Text = "";
                    searchPanel.Visible = false;
                    this.EditDeselect();
                    e.Handled = true;
                    break;
                case Keys.P:
                    if (e.Control)
                    {
                        logger.InfoFormat(message, "CTRL+P", "Print auto");
                        // Ctrl+P prints with a preview; Ctrl+Shift+P prints without it.
                        this.PrintAuto(!e.Shift);
                        e.Handled = true;
                    }
                    break;
                case Keys.Delete:
                    logger.InfoFormat(message, "Del", "Delete");
                    this.EditDelete();
                    e.Handled = true;
                    break;
                case Keys.A:
                    if (e.Control)
                    {
                        logger.InfoFormat(message, "CTRL+A", "Select all");
                        this.EditSelectAll();
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        logger.InfoFormat(message, "CTRL+C", "Copy");
                        this.EditCopy(false);
                        e.Handled = true;
                    }
                    break;
                case Keys.N:
                    // Ctrl+Shift+N is left unhandled so the key can reach other handlers.
                    if (e.Control && e.Shift)
                    {
                        e.Handled = false;
                        isKeyDown = false;
                        return;
                    }
                    if (e.Control && !e.Shift)
                    {
                        logger.InfoFormat(message, "CTRL+N", "New object");

                        // Ctrl+N creates what fits the focused node: a place with no child places
                        // gets equipment, a place with child places or a customer gets a new
                        // place, and an equipment moves focus to its parent place before new
                        // equipment is made. Other nodes get nothing.
                        RevizeNode node = getRevizeNode(treeList1.FocusedNode);
                        if (node.Entity == RevizeNodeType.Place)
                        {
                            int placesChilds;
                            // A short locked session is opened only to count the place's child
                            // places.
                            lock (NHibernateHelper.LockObject)
                            {
                                NHibernateHelper.OpenSession();
                                Place place = PlaceDao.Load(node.Uid);
                                placesChilds = place.Childs.Count;
                                NHibernateHelper.CloseSession();
                            }

                            if (placesChilds == 0)
                            {
                                childForm.NewEquipment(false, 0);
                            }
                            else
                            {
                                childForm.NewPlace();
                            }
                        }
                        else if (node.Entity == RevizeNodeType.Customer)
                        {
                            childForm.NewPlace();
                        }
                        else if (node.Entity == RevizeNodeType.Equipment)
                        {
                            treeList1.FocusedNode = treeList1.FocusedNode.ParentNode;
                            childForm.NewEquipment(false, 0);
                        }
                        isKeyDown = false;
                        e.Handled = true;
                    }
                    break;
                case Keys.Home:
                    logger.InfoFormat(message, "Home", "Expand and select first");
                    // Ctrl+Home opens the focused node and goes to its first child; plain Home, or
                    // a node with no children, goes to the first root node. FocusedNode is read
                    // without a null check.
                    if (e.Control && treeList1.FocusedNode.HasChildren)
                    {
                        treeList1.FocusedNode.Expanded = true;
                        treeList1.FocusedNode = treeList1.FocusedNode.FirstNode;
                    }
                    else
                    {
                        treeList1.FocusedNode = treeList1.Nodes.FirstNode;
                    }
                    treeList1.Selection.Set(treeList1.FocusedNode);
                    isKeyDown = true;
                    e.Handled = true;
                    break;
                case Keys.End:
                    logger.InfoFormat(message, "End", "Expand and select last");
                    // Mirrors Home: Ctrl+End goes to the focused node's last child, and plain End
                    // to the last root node.
                    if (e.Control && treeList1.FocusedNode.HasChildren)
                    {
                        treeList1.FocusedNode.Expanded = true;
                        treeList1.FocusedNode = treeList1.FocusedNode.LastNode;
                    }
                    else
                    {
                        treeList1.FocusedNode = treeList1.Nodes.LastNode;
                    }
                    treeList1.Selection.Set(treeList1.FocusedNode);
                    isKeyDown = true;
                    e.Handled = true;
                    break;
                case Keys.Left:
                    logger.InfoFormat(message, "Left", "Move to parent or comp");
                    // Left first collapses an open node and, on the next press, moves to the
                    // parent; at a collapsed root it only marks the key as handled.
                    if (treeList1.FocusedNode.HasChildren && treeList1.FocusedNode.Expanded)
                    {
                        treeList1.FocusedNode.Expanded = false;
                    }
                    else if (treeList1.FocusedNode.ParentNode != null)
                    {
                        treeList1.FocusedNode = treeList1.FocusedNode.ParentNode;
                        treeList1.Selection.Set(treeList1.FocusedNode);
                        isKeyDown = true;
                    }
                    e.Handled = true;
                    break;
                case Keys.Right:
                    logger.InfoFormat(message, "Right", "Move to fisrt child or expand");
                    // Right first expands a closed node and, on the next press, moves to its first
                    // child; a node without children stays where it is.
                    if (treeList1.FocusedNode.HasChildren && !treeList1.FocusedNode.Expanded)
                    {
                        treeList1.FocusedNode.Expanded = true;
                    }
                    else if (treeList1.FocusedNode.HasChildren)
                    {
                        treeList1.FocusedNode = treeList1.FocusedNode.FirstNode;
                        treeList1.Selection.Set(treeList1.FocusedNode); 
                        isKeyDown = true;
                    }
                    e.Handled = true;
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        logger.InfoFormat(message, "CTRL+V", "Paste");
                        this.EditPaste();
                        e.Handled = true;
                        // nepamatuje se stav tlacitka
                        isKeyDown = false;
                    }
                    break;
                case Keys.X:
                    if (e.Control)
                    {
                        logger.InfoFormat(message, "CTRL+X", "Cut");
                        this.EditCopy(true);
                        e.Handled = true;
                    }
                    break;
                // F6 and F7 pass to childForm and leave Handled false.
                case Keys.F6:
                    logger.InfoFormat(message, "F6", "Send data");
                    this.childForm.SendData();
                    break;
                case Keys.F7:
                    logger.InfoFormat(message, "F7", "Receive data");
                    this.childForm.ReceiveData();
                    break;
                case Keys.Tab:
                    // Alt+Tab clears the flag so leaving the window does not leave a delayed load
                    // waiting; Tab without Alt changes nothing.
                    if (e.Alt)
                    {
                        isKeyDown = false;
                    }
                    break;
                // The menu key is ignored and, unlike default, does not mark navigation.
                case Keys.Apps:
                    break;
                default:
                    isKeyDown = true;
                    break;
            }
        }

        private void PrintAuto(bool showPreview)
        {
            // Passes the preview choice to childForm.FilePrintAuto.
            this.childForm.FilePrintAuto(showPreview);

        }

        private void treeList1_KeyUp(object sender, KeyEventArgs e)
        {
            // Turning timer1 off and on again restarts its 200 ms interval, so after a run of
            // arrow presses the details load once, 200 ms after the last key is released.
            if (isKeyDown && !isLoading)
            {
                isKeyDown = false;

                // pomale nacitani pri rychlem projizdeni pomoci sipek
                if (timer1.Enabled)
                {
                    timer1.Enabled = false;
                }
                timer1.Enabled = true;
            }
            // Runs on every key release so the search box mirrors the tree's incremental search
            // text.
            showSearchedText();
        }
        #endregion

        #region DragDrop operations
        private void treeList1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left click with no modifier keys can start a drag; Ctrl or Shift clicks
            // change the selection and clear dragStartHitInfo.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == 0)
            {
                TreeList tl = sender as TreeList;
                dragStartHitInfo = tl.CalcHitInfo(new Point(e.X, e.Y));

            }
            else
            {
                dragStartHitInfo = null;
            }
        }

        private void treeList1_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts once the pointer leaves a DragSize rectangle centred on the press
            // point. With a 4 by 4 DragSize and a press at (100,50), the rectangle covers x 98 to
            // 101 and y 48 to 51, so moving to (103,50) starts the drag.
            if (e.Button == MouseButtons.Left && dragStartHitInfo != null)
            {
                if (dragStartHitInfo.Node != null)
                {
                    Size dragSize = SystemInformation.DragSize;
                    Rectangle dragRect = new Rectangle(
                        new Point(dragStartHitInfo.MousePoint.X - (dragSize.Width / 2), dragStartHitInfo.MousePoint.Y - (dragSize.Height / 2)),
                        dragSize);
                    if (!dragRect.Contains(new Point(e.X, e.Y)))
                    {
                        TreeList tl = sender as TreeList;
                        // The whole selection is passed as the drag data; treeList1_DragDrop reads
                        // it back as a TreeListMultiSelection.
                        tl.DoDragDrop(treeList1.Selection, DragDropEffects.Copy | DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Metoda pro presun uzlu v treelistu
        /// </summary>
        private void treeList1_DragEnter(object sender, DragEventArgs e)
        {
            // Same Ctrl test as treeList1_DragOver, so the first effect shown already matches the
            // modifier state.
            if ((e.KeyState & keyCtl) == keyCtl)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Metoda pro presun uzlu v treelistu
        /// </summary>
        private void treeList1_DragDrop(object sender, DragEventArgs e)
        {
            // The effect from the last DragOver decides between moving and copying.
            bool move = e.Effect == DragDropEffects.Move;

            TreeListNode tn;
            TreeList tl = sender as TreeList;

            // e.X and e.Y are screen coordinates, so they are converted to client coordinates
            // before the hit test; a drop outside any node does nothing.
            Point p = tl.PointToClient(new Point(e.X, e.Y));

            tn = tl.CalcHitInfo(p).Node;

            if (tn == null)
            {
                return;
            }

            // The drop target is focused first; the copy helpers then use it, and
            // treeListFocusedNodeChanged loads it afterwards.
            treeList1.FocusedNode = tn;

            e.Effect = DragDropEffects.None;
            TreeListMultiSelection sel = e.Data.GetData(typeof(TreeListMultiSelection)) as TreeListMultiSelection;
            IList nodes = new ArrayList();
            foreach (TreeListNode node in sel)
            {
                nodes.Add(getRevizeNode(node));
            }

            // Dropping onto the first dragged node is ignored before any work is done.
            if (sel[0] == tn)
            {
                return;
            }

            doTreeCopyAction(nodes, tn, move);
            // The target is expanded whatever the result, so any new children are visible.
            tn.Expanded = true;            
        }
        #endregion

        /// <summary>
        /// Composer pro zmenu razeni ve stromu
        /// Musi se pouzit v pripade nutnosti razeni nntomgridcontrol.edittextvalue - nerazi se podle id 
        /// v prvnim sloupci
        /// </summary>
        private void treeList1_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            // Only the first column is compared here; other columns keep the tree's default
            // comparison.
            if (e.Column.AbsoluteIndex > 0)
            {
                return;
            }

            RevizeNode rNode1 = getRevizeNode(e.Node1);
            RevizeNode rNode2 = getRevizeNode(e.Node2);
            // Two measurements compare by the date in Data[0]. Two other typed nodes compare by
            // Data[0] as text, so "Hall 10" sorts before "Hall 2". If either node has no type, the
            // display text decides.
            if(rNode1.Entity == RevizeNodeType.Measurement && rNode2.Entity == RevizeNodeType.Measurement)
            {
                e.Result = DateTime.Compare((DateTime)rNode1.Data[0], (DateTime)rNode2.Data[0]);
            }
            else if (rNode1.Entity != RevizeNodeType.None && rNode2.Entity != RevizeNodeType.None)
            {
                e.Result = String.Compare(rNode1.Data[0].ToString(), rNode2.Data[0].ToString());
            }
            else
            {
                e.Result = e.Node1.GetDisplayText(0).CompareTo(e.Node2.GetDisplayText(0));
            }
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // While a cut is pending, cells whose node is in the clipboard list and not in the
            // current selection are drawn gray.
            if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0 && 
                RevizeNodesClippBoard.Instance.Moving &&
                RevizeNodesClippBoard.Instance.SelectedNodes.Contains(e.Node) &&
                !(sender as TreeList).Selection.Contains(e.Node))
            {
                e.Appearance.ForeColor = Color.Gray;
            }

            // Customer nodes are drawn in bold, which sets the root level apart.
            if (getRevizeNode(e.Node).Entity == RevizeNodeType.Customer)
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }
        }

        private void treeList1_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            RevizeNode rNode = RevizeNode.Parse(e.Node.Tag);

            // For a node in a pending move, the icon at SelectImageIndex plus one is drawn
            // instead, so the image collection needs the marked icon right after each normal icon;
            // for example, index 4 is drawn as 5. The node's key must be in nodeCollection.
            if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0 && 
                RevizeNodesClippBoard.Instance.Moving &&
                RevizeNodesClippBoard.Instance.SelectedNodes.Contains(getRevizeNode(nodeCollection[rNode.KeyField])))
            {
                TreeList sen = sender as TreeList;

                if (!e.SelectRect.IsEmpty && e.SelectImageIndex >= 0)
                {
                    // The cell is filled first, then the icon is drawn one pixel inside each edge
                    // of the select rectangle, and Handled stops the default image drawing.
                    e.Appearance.FillRectangle(e.Cache, e.Bounds);
                    Rectangle r = e.SelectRect;
                    r.Inflate(-1, -1);
                    DevExpress.Utils.ImageCollection.DrawImageListImage(e.Cache, sen.SelectImageList, e.SelectImageIndex + 1, r);
                    e.Handled = true;
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer fires only once per key release: it turns itself off and loads the node
            // reached by keyboard navigation.
            timer1.Enabled = false;
            this.treeListFocusedNodeChanged();
        }

        #endregion

        #region Poup menu events

        private void treeList1_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click focuses the clicked node, and the menu items are enabled to suit it
            // before the popup menu opens.
            if (e.Button == MouseButtons.Right)
            {
                TreeListHitInfo hi = treeList1.CalcHitInfo(e.Location);

                RevizeNode rNode = hi.Node != null ? getRevizeNode(hi.Node) : RevizeNode.None;
                RevizeNode rNodeFirstChild = hi.Node != null && hi.Node.FirstNode != null ? getRevizeNode(hi.Node.FirstNode) : RevizeNode.None;

                // A new place is allowed under a customer, or under a place whose first child is
                // not equipment. New equipment needs a place whose first child is not a place, so
                // a place without children allows both.
                bool enableNewPlace = rNode.Entity == RevizeNodeType.Customer
                    || (rNode.Entity == RevizeNodeType.Place && rNodeFirstChild.Entity != RevizeNodeType.Equipment);

                bool enableNewEquipment = rNode.Entity == RevizeNodeType.Place
                    && rNodeFirstChild.Entity != RevizeNodeType.Place;

                // New place is enabled only up to level 4, which counts customers as level 0, and
                // never when the click hit no node.
                this.barNewPlace.Enabled = hi.Node != null && hi.Node.Level <= 4 ? enableNewPlace : false;
                this.barNewEquipment.Enabled = enableNewEquipment;
                this.barNewMeasurement.Enabled = rNode.Entity == RevizeNodeType.Equipment;
                this.barDelete.Enabled = rNode.Entity != RevizeNodeType.None;
                this.barEditSequence.Enabled = rNode.Entity == RevizeNodeType.Customer;
                this.barSelectAll.Enabled = this.barCollapseAll.Enabled = this.barExpandAll.Enabled = treeList1.Nodes.Count > 0;
                this.barDeselect.Enabled = treeList1.Selection.Count > 1;
                
                if (hi.Node != null)
                {
                    treeList1.FocusedNode = hi.Node;
                }
                popupMenuTree.ShowPopup(treeList1.PointToScreen(e.Location));
            }
        }

        private void popupMenuTree_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Switches on the Tag strings set in InitializeComponent; barPrint has no Tag and uses
            // barPrint_ItemClick instead.
            switch (e.Item.Tag.ToString())
            {
                case "NewCustomer":
                    this.childForm.NewCustomer();
                    break;
                case "NewPlace":
                    this.childForm.NewPlace();
                    break;
                case "NewEquipment":
                    this.childForm.NewEquipment(true, 0);
                    break;
                case "NewMeasurement":
                    this.childForm.NewMeasurement();
                    break;
                case "EditSequence":
                    this.childForm.EditSequence();
                    break;
                case "Delete":
                    this.EditDelete();
                    break;
                case "SelectAll":
                    this.EditSelectAll();
                    break;
                case "Deselect":
                    this.EditDeselect();
                    break;
                case "ExpandAll":
                    this.treeList1.ExpandAll();
                    break;
                case "CollapseAll":
                    this.treeList1.CollapseAll();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region RevizePlanner events

        private void tabControls_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Changing the page reloads the focused object into the control of the page now shown.
            this.ChildForm.AppendLog("TreeView.SelectedPageChanged to " + e.Page.Text);
            this.treeListFocusedNodeChanged();
        }

        private void revisionPlanner1_PlanChanged(object sender, EventArgs e)
        {
            // Any change to the plan marks the child form as modified.
            this.ChildForm.OnModified(true);
        }

        #endregion
        private void barPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ChildForm.FilePrint();
        }

        #region Prace se stringem pro hledani uzlu

        /// <summary>
        /// Zobrazi text inkrementalniho hledani ve stromu v poli pro hledani.
        /// </summary>
        private void showSearchedText()
        {
            // IncrementalText is a non-public TreeList property, so it is read through reflection
            // and copied into the search box.
            System.Reflection.PropertyInfo propInfo = typeof(TreeList).GetProperty("IncrementalText",System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            string incrText = (string)propInfo.GetValue(treeList1, null);
            searchText.Text = incrText;
        }

        private void searchButton_Click(object sender, System.EventArgs e)
        {
            // An empty search text starts no search; the panel is hidden either way.
            if(searchText.Text!="")
            {
                treeList1.StartIncrementalSearch(searchText.Text);
            }
            searchPanel.Visible = false;
        }

        private void searchText_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches but leaves the panel open, unlike the search button.
            if ((e.KeyCode == Keys.Enter) && searchText.Text!="")
            {
                treeList1.StartIncrementalSearch(searchText.Text);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the bar manager, timer and popup menu, which Dispose releases through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private EquipmentControl equipmentControl1;
        private MeasurementControl measurementControl1;
        private CustomerControl customerControl1;
        private PlaceControl placeControl1;
        /// <summary>
        /// One-shot delay of 200 ms between keyboard navigation and detail loading, started by
        /// treeList1_KeyUp.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.PopupMenu popupMenuTree;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barExpandAll;
        private DevExpress.XtraBars.BarSubItem barSubNew;
        private DevExpress.XtraBars.BarButtonItem barNewCustomer;
        private DevExpress.XtraBars.BarButtonItem barNewPlace;
        private DevExpress.XtraBars.BarButtonItem barNewEquipment;
        private DevExpress.XtraBars.BarButtonItem barNewMeasurement;
        private DevExpress.XtraBars.BarButtonItem barCollapseAll;
        private DevExpress.XtraBars.BarButtonItem barDelete;
        private DevExpress.XtraBars.BarButtonItem barSelectAll;
        private DevExpress.XtraBars.BarButtonItem barDeselect;
        private DevExpress.XtraTab.XtraTabControl tabControls;
        private DevExpress.XtraTab.XtraTabPage tabDetails;
        private DevExpress.XtraTab.XtraTabPage tabPlanner;
        private RevisionPlanner revisionPlanner1;
        private DevExpress.XtraBars.BarButtonItem barEditSequence;
        private DevExpress.XtraBars.BarButtonItem barPrint;
        /// <summary>
        /// Holds searchText and searchButton; it is hidden until Find or Ctrl+F shows it.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl searchPanel;
        private DevExpress.XtraEditors.TextEdit searchText;
        private DevExpress.XtraEditors.SimpleButton searchButton;

        /// <summary>
        /// Uvolni pouzite prostredky
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the components container's items, and the base class then disposes the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every tree, detail control, tab and menu handler used above.
        /// It sets the item Tags that popupMenuTree_ItemClick switches on, turns on MultiSelect,
        /// makes the tree read-only, and sets timer1 to 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewControl));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.searchPanel = new DevExpress.XtraEditors.PanelControl();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.searchText = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.barSubNew = new DevExpress.XtraBars.BarSubItem();
            this.barNewCustomer = new DevExpress.XtraBars.BarButtonItem();
            this.barNewPlace = new DevExpress.XtraBars.BarButtonItem();
            this.barNewEquipment = new DevExpress.XtraBars.BarButtonItem();
            this.barNewMeasurement = new DevExpress.XtraBars.BarButtonItem();
            this.barCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.barSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barEditSequence = new DevExpress.XtraBars.BarButtonItem();
            this.barPrint = new DevExpress.XtraBars.BarButtonItem();
            this.tabControls = new DevExpress.XtraTab.XtraTabControl();
            this.tabDetails = new DevExpress.XtraTab.XtraTabPage();
            this.customerControl1 = new CustomerControl();
            this.placeControl1 = new PlaceControl();
            this.equipmentControl1 = new EquipmentControl();
            this.measurementControl1 = new MeasurementControl();
            this.tabPlanner = new DevExpress.XtraTab.XtraTabPage();
            this.revisionPlanner1 = new RevisionPlanner();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.popupMenuTree = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).BeginInit();
            this.searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControls)).BeginInit();
            this.tabControls.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.tabPlanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTree)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.AccessibleDescription = null;
            this.splitContainerControl1.AccessibleName = null;
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList1);
            this.splitContainerControl1.Panel1.Controls.Add(this.searchPanel);
            this.splitContainerControl1.Panel1.MinSize = 200;
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.Panel2.Controls.Add(this.tabControls);
            this.splitContainerControl1.SplitterPosition = 349;
            // 
            // treeList1
            // 
            this.treeList1.AccessibleDescription = null;
            this.treeList1.AccessibleName = null;
            this.treeList1.AllowDrop = true;
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.BackgroundImage = null;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.treeList1.DragNodesMode = DevExpress.XtraTreeList.TreeListDragNodesMode.Advanced;
            this.treeList1.Font = null;
            this.treeList1.LookAndFeel.SkinName = "Blue";
            this.treeList1.LookAndFeel.UseWindowsXPTheme = true;
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowIncrementalSearch = true;
            this.treeList1.OptionsBehavior.AutoFocusNewNode = true;
            this.treeList1.OptionsBehavior.CanCloneNodesOnDrop = true;
            this.treeList1.OptionsBehavior.DragNodes = true;
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.EnableFiltering = true;
            this.treeList1.OptionsBehavior.EnterMovesNextColumn = true;
            this.treeList1.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsBehavior.ResizeNodes = false;
            this.treeList1.OptionsBehavior.SmartMouseHover = false;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsView.ShowFocusedFrame = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.ParentFieldName = "";
            this.treeList1.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            this.treeList1.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.treeList1_CompareNodeValues);
            this.treeList1.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.treeList1_CalcNodeDragImageIndex);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            this.treeList1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseUp);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
            this.treeList1.SelectionChanged += new System.EventHandler(this.treeList1_SelectionChanged);
            this.treeList1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeList1_DragOver);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.treeList1_CustomDrawNodeImages);
            this.treeList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyUp);
            this.treeList1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseMove);
            this.treeList1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList1_DragDrop);
            this.treeList1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeList1_DragEnter);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.FixedWidth = true;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // searchPanel
            // 
            this.searchPanel.AccessibleDescription = null;
            this.searchPanel.AccessibleName = null;
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.Controls.Add(this.searchButton);
            this.searchPanel.Controls.Add(this.searchText);
            this.searchPanel.Name = "searchPanel";
            // 
            // searchButton
            // 
            this.searchButton.AccessibleDescription = null;
            this.searchButton.AccessibleName = null;
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.BackgroundImage = null;
            this.searchButton.Name = "searchButton";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // searchText
            // 
            resources.ApplyResources(this.searchText, "searchText");
            this.searchText.BackgroundImage = null;
            this.searchText.EditValue = null;
            this.searchText.MenuManager = this.barManager1;
            this.searchText.Name = "searchText";
            this.searchText.Properties.AccessibleDescription = null;
            this.searchText.Properties.AccessibleName = null;
            this.searchText.Properties.AutoHeight = ((bool)(resources.GetObject("searchText.Properties.AutoHeight")));
            this.searchText.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("searchText.Properties.Mask.AutoComplete")));
            this.searchText.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("searchText.Properties.Mask.BeepOnError")));
            this.searchText.Properties.Mask.EditMask = null;
            this.searchText.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("searchText.Properties.Mask.IgnoreMaskBlank")));
            this.searchText.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("searchText.Properties.Mask.MaskType")));
            this.searchText.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("searchText.Properties.Mask.PlaceHolder")));
            this.searchText.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("searchText.Properties.Mask.SaveLiteral")));
            this.searchText.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("searchText.Properties.Mask.ShowPlaceHolders")));
            this.searchText.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("searchText.Properties.Mask.UseMaskAsDisplayFormat")));
            this.searchText.Properties.NullValuePrompt = null;
            this.searchText.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("searchText.Properties.NullValuePromptShowForEmptyValue")));
            this.searchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barExpandAll,
            this.barSubNew,
            this.barNewCustomer,
            this.barNewPlace,
            this.barNewEquipment,
            this.barNewMeasurement,
            this.barCollapseAll,
            this.barDelete,
            this.barDeselect,
            this.barSelectAll,
            this.barEditSequence,
            this.barPrint});
            this.barManager1.MaxItemId = 12;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.AccessibleDescription = null;
            this.barDockControlTop.AccessibleName = null;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Font = null;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.AccessibleDescription = null;
            this.barDockControlBottom.AccessibleName = null;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Font = null;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.AccessibleDescription = null;
            this.barDockControlLeft.AccessibleName = null;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Font = null;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.AccessibleDescription = null;
            this.barDockControlRight.AccessibleName = null;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Font = null;
            // 
            // barExpandAll
            // 
            this.barExpandAll.AccessibleDescription = null;
            this.barExpandAll.AccessibleName = null;
            resources.ApplyResources(this.barExpandAll, "barExpandAll");
            this.barExpandAll.Id = 0;
            this.barExpandAll.Name = "barExpandAll";
            this.barExpandAll.Tag = "ExpandAll";
            this.barExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barSubNew
            // 
            this.barSubNew.AccessibleDescription = null;
            this.barSubNew.AccessibleName = null;
            resources.ApplyResources(this.barSubNew, "barSubNew");
            this.barSubNew.Id = 1;
            this.barSubNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewCustomer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewPlace),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewEquipment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barNewMeasurement)});
            this.barSubNew.Name = "barSubNew";
            // 
            // barNewCustomer
            // 
            this.barNewCustomer.AccessibleDescription = null;
            this.barNewCustomer.AccessibleName = null;
            resources.ApplyResources(this.barNewCustomer, "barNewCustomer");
            this.barNewCustomer.Id = 2;
            this.barNewCustomer.Name = "barNewCustomer";
            this.barNewCustomer.Tag = "NewCustomer";
            this.barNewCustomer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barNewPlace
            // 
            this.barNewPlace.AccessibleDescription = null;
            this.barNewPlace.AccessibleName = null;
            resources.ApplyResources(this.barNewPlace, "barNewPlace");
            this.barNewPlace.Id = 3;
            this.barNewPlace.Name = "barNewPlace";
            this.barNewPlace.Tag = "NewPlace";
            this.barNewPlace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barNewEquipment
            // 
            this.barNewEquipment.AccessibleDescription = null;
            this.barNewEquipment.AccessibleName = null;
            resources.ApplyResources(this.barNewEquipment, "barNewEquipment");
            this.barNewEquipment.Id = 4;
            this.barNewEquipment.Name = "barNewEquipment";
            this.barNewEquipment.Tag = "NewEquipment";
            this.barNewEquipment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barNewMeasurement
            // 
            this.barNewMeasurement.AccessibleDescription = null;
            this.barNewMeasurement.AccessibleName = null;
            resources.ApplyResources(this.barNewMeasurement, "barNewMeasurement");
            this.barNewMeasurement.Id = 5;
            this.barNewMeasurement.Name = "barNewMeasurement";
            this.barNewMeasurement.Tag = "NewMeasurement";
            this.barNewMeasurement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barCollapseAll
            // 
            this.barCollapseAll.AccessibleDescription = null;
            this.barCollapseAll.AccessibleName = null;
            resources.ApplyResources(this.barCollapseAll, "barCollapseAll");
            this.barCollapseAll.Id = 6;
            this.barCollapseAll.Name = "barCollapseAll";
            this.barCollapseAll.Tag = "CollapseAll";
            this.barCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barDelete
            // 
            this.barDelete.AccessibleDescription = null;
            this.barDelete.AccessibleName = null;
            resources.ApplyResources(this.barDelete, "barDelete");
            this.barDelete.Id = 7;
            this.barDelete.Name = "barDelete";
            this.barDelete.Tag = "Delete";
            this.barDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barDeselect
            // 
            this.barDeselect.AccessibleDescription = null;
            this.barDeselect.AccessibleName = null;
            resources.ApplyResources(this.barDeselect, "barDeselect");
            this.barDeselect.Id = 8;
            this.barDeselect.Name = "barDeselect";
            this.barDeselect.ShortcutKeyDisplayString = "ESC";
            this.barDeselect.Tag = "Deselect";
            this.barDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barSelectAll
            // 
            this.barSelectAll.AccessibleDescription = null;
            this.barSelectAll.AccessibleName = null;
            resources.ApplyResources(this.barSelectAll, "barSelectAll");
            this.barSelectAll.Id = 9;
            this.barSelectAll.Name = "barSelectAll";
            this.barSelectAll.Tag = "SelectAll";
            this.barSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barEditSequence
            // 
            this.barEditSequence.AccessibleDescription = null;
            this.barEditSequence.AccessibleName = null;
            resources.ApplyResources(this.barEditSequence, "barEditSequence");
            this.barEditSequence.Id = 10;
            this.barEditSequence.Name = "barEditSequence";
            this.barEditSequence.Tag = "EditSequence";
            this.barEditSequence.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuTree_ItemClick);
            // 
            // barPrint
            // 
            this.barPrint.AccessibleDescription = null;
            this.barPrint.AccessibleName = null;
            resources.ApplyResources(this.barPrint, "barPrint");
            this.barPrint.Id = 11;
            this.barPrint.Name = "barPrint";
            this.barPrint.ShortcutKeyDisplayString = "CTRL+P";
            this.barPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barPrint_ItemClick);
            // 
            // tabControls
            // 
            this.tabControls.AccessibleDescription = null;
            this.tabControls.AccessibleName = null;
            resources.ApplyResources(this.tabControls, "tabControls");
            this.tabControls.BackgroundImage = null;
            this.tabControls.Font = null;
            this.tabControls.Images = null;
            this.tabControls.Name = "tabControls";
            this.tabControls.SelectedTabPage = this.tabDetails;
            this.tabControls.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDetails,
            this.tabPlanner});
            this.tabControls.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControls_SelectedPageChanged);
            // 
            // tabDetails
            // 
            this.tabDetails.AccessibleDescription = null;
            this.tabDetails.AccessibleName = null;
            resources.ApplyResources(this.tabDetails, "tabDetails");
            this.tabDetails.BackgroundImage = null;
            this.tabDetails.Controls.Add(this.customerControl1);
            this.tabDetails.Controls.Add(this.placeControl1);
            this.tabDetails.Controls.Add(this.equipmentControl1);
            this.tabDetails.Controls.Add(this.measurementControl1);
            this.tabDetails.Font = null;
            this.tabDetails.Name = "tabDetails";
            // 
            // customerControl1
            // 
            this.customerControl1.AccessibleDescription = null;
            this.customerControl1.AccessibleName = null;
            resources.ApplyResources(this.customerControl1, "customerControl1");
            this.customerControl1.BackgroundImage = null;
            this.customerControl1.Name = "customerControl1";
            this.customerControl1.Owner = null;
            this.customerControl1.CustomerCancelEdit += new CustomerCancelEditEventHandler(this.customerControl1_CustomerCancelEdit);
            this.customerControl1.CustomerSave += new CustomerSaveEventHandler(this.customerControl1_CustomerSave);
            this.customerControl1.CustomerUpdate += new CustomerUpdateEventHandler(this.customerControl1_CustomerUpdate);
            // 
            // placeControl1
            // 
            this.placeControl1.AccessibleDescription = null;
            this.placeControl1.AccessibleName = null;
            resources.ApplyResources(this.placeControl1, "placeControl1");
            this.placeControl1.BackgroundImage = null;
            this.placeControl1.Name = "placeControl1";
            this.placeControl1.PlaceSave += new PlaceSaveEventHandler(this.placeControl1_PlaceSave);
            this.placeControl1.PlaceCancelEdit += new PlaceCancelEditEventHandler(this.placeControl1_PlaceCancelEdit);
            this.placeControl1.PlaceUpdate += new PlaceUpdateEventHandler(this.placeControl1_PlaceUpdate);
            // 
            // equipmentControl1
            // 
            this.equipmentControl1.AccessibleDescription = null;
            this.equipmentControl1.AccessibleName = null;
            resources.ApplyResources(this.equipmentControl1, "equipmentControl1");
            this.equipmentControl1.BackgroundImage = null;
            this.equipmentControl1.Name = "equipmentControl1";
            this.equipmentControl1.EquipmentCancelEdit += new EquipmentCancelEditEventHandler(this.equipmentControl1_EquipmentCancelEdit);
            this.equipmentControl1.EquipmentUpdate += new EquipmentUpdateEventHandler(this.equipmentControl1_EquipmentUpdate);
            this.equipmentControl1.EquipmentSave += new EquipmentSaveEventHandler(this.equipmentControl1_EquipmentSave);
            // 
            // measurementControl1
            // 
            this.measurementControl1.AccessibleDescription = null;
            this.measurementControl1.AccessibleName = null;
            resources.ApplyResources(this.measurementControl1, "measurementControl1");
            this.measurementControl1.BackgroundImage = null;
            this.measurementControl1.Name = "measurementControl1";
            this.measurementControl1.MeasurementCancelEdit += new MeasurementCancelEditEventHandler(this.measurementControl1_MeasurementCancelEdit);
            this.measurementControl1.MeasurementSave += new MeasurementSaveEventHandler(this.measurementControl1_MeasurementSave);
            this.measurementControl1.MeasurementUpdate += new MeasurementUpdateEventHandler(this.measurementControl1_MeasurementUpdate);
            // 
            // tabPlanner
            // 
            this.tabPlanner.AccessibleDescription = null;
            this.tabPlanner.AccessibleName = null;
            resources.ApplyResources(this.tabPlanner, "tabPlanner");
            this.tabPlanner.BackgroundImage = null;
            this.tabPlanner.Controls.Add(this.revisionPlanner1);
            this.tabPlanner.Font = null;
            this.tabPlanner.Name = "tabPlanner";
            // 
            // revisionPlanner1
            // 
            this.revisionPlanner1.AccessibleDescription = null;
            this.revisionPlanner1.AccessibleName = null;
            resources.ApplyResources(this.revisionPlanner1, "revisionPlanner1");
            this.revisionPlanner1.BackgroundImage = null;
            this.revisionPlanner1.Name = "revisionPlanner1";
            this.revisionPlanner1.PlanChanged += new System.EventHandler(this.revisionPlanner1_PlanChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // popupMenuTree
            // 
            this.popupMenuTree.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditSequence),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.barDeselect, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barPrint, true)});
            this.popupMenuTree.Manager = this.barManager1;
            this.popupMenuTree.Name = "popupMenuTree";
            // 
            // TreeViewControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TreeViewControl";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).EndInit();
            this.searchPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControls)).EndInit();
            this.tabControls.ResumeLayout(false);
            this.tabDetails.ResumeLayout(false);
            this.tabDetails.PerformLayout();
            this.tabPlanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
