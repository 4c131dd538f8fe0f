using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using log4net;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Events;

namespace PelneNo.Components
{
    /// <summary>
    /// The equipment table of the table view: the equipment of the customers and places selected
    /// in the place table (or the expired ones), edited in the cells or, for several rows, in an
    /// EquipmentControl popup. Built like TableViewMeasurementControl.
    /// </summary>
    public class TableViewEquipmentControl : XtraUserControl
    {
        public event EquipmentUpdateEventHandler EquipmentUpdate;
        public event EquipmentSaveEventHandler EquipmentSave;

        protected TableViewControl tableControl;
        protected ImageCollection treeIcons;

        private GridControl gridEquipment;
        private GridView viewEquipment;
        private RepositoryItemImageComboBox imageComboIcons;
        private GridColumn colIcon, colID, colPath, colName, colSerial, colInventory, colCategory, colClass,
            colProtection, colGroup, colConnection, colCord, colInterval, colRegistration, colLastRev, colNextRev,
            colNote, colSortKey;
        private readonly GridColumn[] colUserNames = new GridColumn[10];
        private readonly GridColumn[] colUserValues = new GridColumn[10];

        /// <summary>
        /// The list behind the grid; selection keys are indexes into it.
        /// </summary>
        private ArrayList equipments = new ArrayList();
        private Dictionary<int, Equipment> eSelect = new Dictionary<int, Equipment>();
        private Equipment actualEquipment;
        private bool isNew;
        private bool isEdit;
        private bool isError;
        private bool isLoading;
        private bool selChanged;
        private bool startSelection;
        private int timeout;

        public TableViewEquipmentControl()
        {
            InitializeComponent();
        }

        [Category("Appearance")]
        public TableViewControl TableViewControl
        {
            get { return tableControl; }
            set { tableControl = value; }
        }

        [Category("Appearance")]
        public ImageCollection TreeIcons
        {
            get { return treeIcons; }
            set
            {
                treeIcons = value;
                imageComboIcons.SmallImages = treeIcons;
            }
        }

        private void InitializeComponent()
        {
            gridEquipment = new GridControl();
            viewEquipment = new GridView();
            imageComboIcons = new RepositoryItemImageComboBox();
            // Equipment icons of RevizeNode: ok, not ok, never measured, and the same archived.
            foreach (int icon in new int[] { 4, 6, 8, 14, 16, 18 })
                imageComboIcons.Items.Add(new ImageComboBoxItem("", icon, icon));
            gridEquipment.Dock = DockStyle.Fill;
            gridEquipment.MainView = viewEquipment;
            gridEquipment.RepositoryItems.Add(imageComboIcons);
            gridEquipment.ViewCollection.AddRange(new BaseView[] { viewEquipment });
            viewEquipment.GridControl = gridEquipment;
            viewEquipment.OptionsSelection.MultiSelect = true;
            viewEquipment.OptionsView.ColumnAutoWidth = false;
            viewEquipment.OptionsView.ShowGroupPanel = false;

            colIcon = column("Icon", "", DevExpress.Data.UnboundColumnType.Integer, false);
            colIcon.ColumnEdit = imageComboIcons;
            colIcon.Width = 30;
            colID = column("Id", "Ev. číslo", DevExpress.Data.UnboundColumnType.Bound, true);
            colPath = column("Path", "Umístění", DevExpress.Data.UnboundColumnType.String, false);
            colName = column("Name", "Název", DevExpress.Data.UnboundColumnType.Bound, true);
            colSerial = column("SerialNumber", "Výrobní číslo", DevExpress.Data.UnboundColumnType.Bound, true);
            colInventory = column("InvertoryNumber", "Inventární číslo", DevExpress.Data.UnboundColumnType.Bound, true);
            colCategory = column("Category", "Kategorie", DevExpress.Data.UnboundColumnType.Bound, true);
            colClass = column("EquipmentClass", "Třída", DevExpress.Data.UnboundColumnType.Bound, true);
            colProtection = column("ProtectionClass", "Vnější vlivy", DevExpress.Data.UnboundColumnType.Bound, true);
            colGroup = column("Group", "Skupina", DevExpress.Data.UnboundColumnType.Bound, true);
            colConnection = column("ConnectionMethod", "Způsob připojení", DevExpress.Data.UnboundColumnType.Bound, true);
            colCord = column("CordLength", "Délka přívodu", DevExpress.Data.UnboundColumnType.Bound, true);
            colInterval = column("RevisionInterval", "Lhůta revize", DevExpress.Data.UnboundColumnType.Bound, true);
            colRegistration = column("TakenIntoEvidence", "V evidenci od", DevExpress.Data.UnboundColumnType.Bound, false);
            colLastRev = column("LastRevisionDate", "Poslední revize", DevExpress.Data.UnboundColumnType.DateTime, false);
            colNextRev = column("NextRevision", "Příští revize", DevExpress.Data.UnboundColumnType.Bound, false);
            colNote = column("Note", "Poznámka", DevExpress.Data.UnboundColumnType.Bound, true);
            colSortKey = column("SortingKey", "Třídicí klíč", DevExpress.Data.UnboundColumnType.Bound, true);
            for (int i = 0; i < 10; i++)
            {
                colUserNames[i] = column("UserName" + i, "Popis " + (i + 1), DevExpress.Data.UnboundColumnType.String, true);
                colUserValues[i] = column("UserValue" + i, "Údaj " + (i + 1), DevExpress.Data.UnboundColumnType.String, true);
            }

            gridEquipment.DataSource = equipments;
            viewEquipment.CustomUnboundColumnData += new CustomColumnDataEventHandler(viewEquipment_CustomUnboundColumnData);
            viewEquipment.FocusedRowChanged += new FocusedRowChangedEventHandler(viewEquipment_FocusedRowChanged);
            viewEquipment.SelectionChanged += new SelectionChangedEventHandler(viewEquipment_SelectionChanged);
            viewEquipment.CellValueChanged += delegate { isEdit = true; };
            viewEquipment.ValidateRow += new ValidateRowEventHandler(viewEquipment_ValidateRow);
            viewEquipment.KeyDown += new KeyEventHandler(viewEquipment_KeyDown);

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Nové zařízení", null, delegate { tableControl.ChildForm.NewEquipment(); });
            menu.Items.Add("Upravit vybrané", null, delegate { EditSelected(); });
            menu.Items.Add("Smazat", null, delegate { tableControl.ChildForm.EditDelete(); });
            menu.Items.Add("Vybrat vše", null, delegate { tableControl.ChildForm.EditSelectAll(); });
            menu.Items.Add("Zrušit výběr", null, delegate { tableControl.ChildForm.EditDeselect(); });
            gridEquipment.ContextMenuStrip = menu;

            Controls.Add(gridEquipment);
            Name = "TableViewEquipmentControl";
        }

        private GridColumn column(string field, string caption, DevExpress.Data.UnboundColumnType unbound, bool editable)
        {
            GridColumn col = new GridColumn();
            col.FieldName = field;
            col.Caption = caption;
            col.UnboundType = unbound;
            col.OptionsColumn.AllowEdit = editable;
            col.Visible = true;
            viewEquipment.Columns.Add(col);
            return col;
        }

        #region Loading

        /// <summary>
        /// Loads the equipment of the selected customers and places (a place brings the equipment
        /// of its sub-places too); each item is listed once.
        /// </summary>
        public bool ReloadData(ArrayList rows)
        {
            lock (tableControl.equipLock)
            {
                tableControl.ChildForm.StartProgress(RevizeResources.GetString("ProgressReLoadTableData"));
                isLoading = true;
                viewEquipment.BeginDataUpdate();
                equipments.Clear();
                eSelect.Clear();
                actualEquipment = null;
                NHibernateHelper.OpenSession();
                HashSet<int> loaded = new HashSet<int>();
                foreach (object row in rows)
                {
                    IList found = row is Customer ? EquipmentDao.GetEquipmentsByCustomer((Customer)row)
                        : row is Place ? EquipmentDao.GetEquipmentsByPlaceChilds((Place)row, true) : new ArrayList();
                    foreach (Equipment eq in found)
                    {
                        if (loaded.Add(eq.uid))
                            equipments.Add(eq);
                    }
                    Application.DoEvents();
                }
                NHibernateHelper.CloseSession();
                viewEquipment.EndDataUpdate();
                tableControl.ChildForm.AppendLog(">TABLE: Equipment's count: {0}", equipments.Count);
                tableControl.ChildForm.EndProgress();
                isLoading = false;
            }
            afterLoad();
            return equipments.Count > 0;
        }

        /// <summary>
        /// Shows only the equipment whose next revision falls within the given number of days
        /// (showing the page may have loaded the selected places' equipment first).
        /// </summary>
        public void SetExpiredFilter(int days)
        {
            viewEquipment.BeginDataUpdate();
            equipments.Clear();
            eSelect.Clear();
            NHibernateHelper.OpenSession();
            equipments.AddRange(EquipmentDao.GetExpired(days));
            NHibernateHelper.CloseSession();
            viewEquipment.EndDataUpdate();
            afterLoad();
        }

        /// <summary>
        /// After a load the first row is focused, unless SetStartSelection asked to keep the
        /// caller's selection; the request applies to one load only.
        /// </summary>
        private void afterLoad()
        {
            if (!startSelection && equipments.Count > 0)
                SetFocus((Equipment)equipments[0], false);
            startSelection = false;
            selChanged = true;
        }

        public void ClearAllRows()
        {
            viewEquipment.BeginDataUpdate();
            equipments.Clear();
            eSelect.Clear();
            actualEquipment = null;
            viewEquipment.EndDataUpdate();
        }

        public void ReloadObject(Equipment equipment)
        {
            NHibernateHelper.OpenSession();
            Equipment loaded = EquipmentDao.Get(equipment.uid);
            NHibernateHelper.CloseSession();
            if (loaded == null)
                return;
            int index = indexOf(loaded);
            if (index >= 0)
                equipments[index] = loaded;
            if (actualEquipment != null && actualEquipment.uid == loaded.uid)
                actualEquipment = loaded;
            viewEquipment.RefreshData();
        }

        public void DeleteObjects(Dictionary<int, Equipment> deleted)
        {
            viewEquipment.BeginDataUpdate();
            foreach (Equipment eq in deleted.Values)
            {
                int index = indexOf(eq);
                if (index >= 0)
                    equipments.RemoveAt(index);
            }
            eSelect.Clear();
            actualEquipment = null;
            viewEquipment.EndDataUpdate();
            if (equipments.Count > 0)
                SetFocus((Equipment)equipments[Math.Min(viewEquipment.FocusedRowHandle < 0 ? 0 : viewEquipment.FocusedRowHandle, equipments.Count - 1)], true);
        }

        private int indexOf(Equipment equipment)
        {
            for (int i = 0; i < equipments.Count; i++)
            {
                if (((Equipment)equipments[i]).uid == equipment.uid && (equipment.uid > 0 || equipments[i] == equipment))
                    return i;
            }
            return -1;
        }

        #endregion

        #region Grid events

        private void viewEquipment_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            Equipment eq = viewEquipment.GetRow(e.RowHandle) as Equipment;
            if (eq == null)
                return;
            // Rows may come from a session that is disconnected; this reconnects it for lazy
            // collections.
            NHibernateHelper.OpenSession();
            int user = Array.IndexOf(colUserNames, e.Column);
            bool userName = user >= 0;
            if (!userName)
                user = Array.IndexOf(colUserValues, e.Column);
            if (e.IsGetData)
            {
                if (e.Column == colIcon)
                    e.Value = RevizeNode.Create(eq).IconField;
                else if (e.Column == colPath)
                    e.Value = eq.Location != null ? eq.Location.PrintPath(" > ", true) : null;
                else if (e.Column == colLastRev)
                    e.Value = eq.LastRevision != null ? (object)eq.LastRevision.Date : null;
                else if (user >= 0 && user < eq.UserValues.Count)
                    e.Value = userName ? ((UserValue)eq.UserValues[user]).Name : ((UserValue)eq.UserValues[user]).Value;
            }
            else if (e.IsSetData && user >= 0 && user < eq.UserValues.Count)
            {
                string text = e.Value == null ? "" : e.Value.ToString();
                if (userName)
                    ((UserValue)eq.UserValues[user]).Name = text;
                else
                    ((UserValue)eq.UserValues[user]).Value = text;
            }
        }

        private void viewEquipment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // While a new row is pending, focus moves do not replace it.
            if (isNew)
                return;
            actualEquipment = viewEquipment.GetRow(e.FocusedRowHandle) as Equipment;
            if (actualEquipment != null && tableControl != null)
                tableControl.OnSelectedObjectChanged();
        }

        /// <summary>
        /// Rebuilds the selection: every selected row keyed by its index in the list.
        /// </summary>
        private void viewEquipment_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading || isNew || isEdit)
                return;
            eSelect.Clear();
            foreach (int row in viewEquipment.GetSelectedRows())
            {
                Equipment eq = viewEquipment.GetRow(row) as Equipment;
                int index = viewEquipment.GetDataSourceRowIndex(row);
                if (eq != null && !eSelect.ContainsKey(index))
                    eSelect.Add(index, eq);
            }
            selChanged = true;
        }

        /// <summary>
        /// An edited row is checked (Id given and not used by another item) and raised as
        /// EquipmentSave for a new item or EquipmentUpdate for an existing one. When a handler
        /// reports an error through UndoChanges, the row gets its stored values back.
        /// </summary>
        private void viewEquipment_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            Equipment eq = e.Row as Equipment;
            if (eq == null || !isEdit)
                return;
            if (!validateValues(eq))
            {
                e.Valid = false;
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"),
                    RevizeResources.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Dictionary<int, Equipment> changed = new Dictionary<int, Equipment>() { { isNew ? 0 : viewEquipment.GetDataSourceRowIndex(e.RowHandle), eq } };
            OnChanged(new EquipmentControlEventArgs(changed, isNew));
            if (isError)
                setRowBack(eq);
            isError = false;
            isNew = false;
            isEdit = false;
        }

        private bool validateValues(Equipment eq)
        {
            ErrorInfo ei = new ErrorInfo();
            new EquipmentEdit(eq).GetPropertyError("Id", eq.Id, ei);
            if (ei.ErrorText == string.Empty)
            {
                NHibernateHelper.OpenSession();
                Equipment found = EquipmentDao.GetByIdText(eq.Id);
                NHibernateHelper.CloseSession();
                if (found != null && found.uid != eq.uid)
                {
                    ei.ErrorText = RevizeResources.GetString("TableViewControlWrongID");
                    ei.ErrorType = ErrorType.Critical;
                }
            }
            viewEquipment.SetColumnError(colID, ei.ErrorText == string.Empty ? null : ei.ErrorText, ei.ErrorType);
            return ei.ErrorText == string.Empty;
        }

        /// <summary>
        /// Gives a row its stored values back; a new row that was not saved is dropped.
        /// </summary>
        private void setRowBack(Equipment eq)
        {
            viewEquipment.BeginDataUpdate();
            if (eq.uid > 0)
                NHibernateHelper.Session.Refresh(eq);
            else
                equipments.Remove(eq);
            viewEquipment.EndDataUpdate();
        }

        private void viewEquipment_KeyDown(object sender, KeyEventArgs e)
        {
            ILog log = LogManager.GetLogger("PelneNo");
            const string ls = "TableView {0} pressed: Equipment, {1}";
            if (e.Control && e.KeyCode == Keys.E)
            {
                log.InfoFormat(ls, "CTRL+E", "Start edit");
                EditSelected();
            }
            else if (e.Control && e.KeyCode == Keys.N)
            {
                log.InfoFormat(ls, "CTRL+N", "Create new object");
                tableControl.ChildForm.NewEquipment();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                log.InfoFormat(ls, "Del", "Delete");
                tableControl.ChildForm.EditDelete();
            }
            else if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.X))
            {
                log.InfoFormat(ls, e.KeyCode == Keys.C ? "CTRL+C" : "CTRL+X", "Copy");
                tableControl.ChildForm.EditCopy(e.KeyCode == Keys.X);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                log.InfoFormat(ls, "CTRL+V", "Paste");
                tableControl.ChildForm.EditPaste();
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                log.InfoFormat(ls, "CTRL+A", "Select all");
                SelectAll();
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                log.InfoFormat(ls, "CTRL+P", "Print auto");
                tableControl.PrintAuto(!e.Shift, RevizeNode.Create(actualEquipment));
            }
            else
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// A new item raises EquipmentSave and stays new only when the handler reported an error.
        /// </summary>
        protected virtual void OnChanged(EquipmentControlEventArgs e)
        {
            if (isNew)
            {
                EquipmentSave(this, e);
                isNew = !isError;
            }
            else
            {
                EquipmentUpdate(this, e);
            }
        }

        #endregion

        #region Selection and focus

        public void SetFocus(Equipment equipment, bool focusView)
        {
            int index = equipment == null ? -1 : indexOf(equipment);
            if (index < 0)
                return;
            int row = viewEquipment.GetRowHandle(index);
            if (focusView)
                viewEquipment.BeginSelection();
            unselectAll();
            viewEquipment.SelectRow(row);
            viewEquipment.FocusedRowHandle = row;
            if (focusView)
            {
                viewEquipment.EndSelection();
                gridEquipment.Focus();
            }
        }

        private void unselectAll()
        {
            foreach (int row in viewEquipment.GetSelectedRows())
                viewEquipment.UnselectRow(row);
        }

        public void SetStartSelection()
        {
            startSelection = true;
        }

        /// <summary>
        /// True while a load is running.
        /// </summary>
        public bool IsSelection()
        {
            return isLoading;
        }

        public bool IsSelectionChanged()
        {
            return selChanged;
        }

        public void SetTimeout(int p)
        {
            timeout = p;
        }

        public void SelectAll()
        {
            viewEquipment.SelectAll();
        }

        public void DeSelect()
        {
            unselectAll();
            SetFocus(actualEquipment, true);
        }

        /// <summary>
        /// The selected items; reading them marks the selection as taken over.
        /// </summary>
        public Dictionary<int, Equipment> GetSelectedEqpt()
        {
            selChanged = false;
            return new Dictionary<int, Equipment>(eSelect);
        }

        public IList GetSelectedRevizeNodes()
        {
            IList list = new ArrayList();
            foreach (Equipment eq in eSelect.Values)
            {
                list.Add(RevizeNode.Create(eq));
            }
            return list;
        }

        public object GetFocusedObject()
        {
            return actualEquipment ?? viewEquipment.GetFocusedRow();
        }

        #endregion

        #region Editing

        /// <summary>
        /// Adds a new, not yet saved item as a row to be filled in; leaving the row saves it.
        /// </summary>
        public void NewEquipment(Equipment equipment)
        {
            viewEquipment.BeginDataUpdate();
            equipments.Add(equipment);
            viewEquipment.EndDataUpdate();
            actualEquipment = equipment;
            SetFocus(equipment, true);
            eSelect = new Dictionary<int, Equipment>() { { 0, equipment } };
            isNew = true;
            isEdit = true;
        }

        /// <summary>
        /// Edits the selected items together in an EquipmentControl popup. Its edit reads and writes
        /// their collections when it is loaded and saved, so both run in the open session.
        /// </summary>
        public void EditSelected()
        {
            if (eSelect.Count == 0)
                return;
            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextEquipment"));
            EquipmentControl control = new EquipmentControl();
            control.Owner = tableControl.ChildForm;
            form.AddControl(control);
            NHibernateHelper.OpenSession();
            form.Data = eSelect;
            NHibernateHelper.CloseSession();
            form.MaximumSize = SystemInformation.WorkingArea.Size;
            Size s = control.Size;
            s.Height = form.ClientSize.Height - 60;
            control.Size = s;
            form.AutoSize = true;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                NHibernateHelper.OpenSession();
                eSelect = (Dictionary<int, Equipment>)form.Data;
                NHibernateHelper.CloseSession();
                OnChanged(new EquipmentControlEventArgs(eSelect, false));
                if (!isError)
                {
                    foreach (KeyValuePair<int, Equipment> kp in eSelect)
                        ReloadObject(kp.Value);
                }
                isError = false;
            }
        }

        /// <summary>
        /// Called by a save handler to report that the save failed.
        /// </summary>
        public void UndoChanges()
        {
            isError = true;
        }

        #endregion

        #region Settings

        public TableViewSettingsEquipments GetTableSettings()
        {
            TableViewSettingsEquipments ts = new TableViewSettingsEquipments();
            ts.ColID = colID.Width;
            ts.ColPath = colPath.Width;
            ts.ColName = colName.Width;
            ts.ColSerial = colSerial.Width;
            ts.ColInventory = colInventory.Width;
            ts.ColCategory = colCategory.Width;
            ts.ColClass = colClass.Width;
            ts.ColProtection = colProtection.Width;
            ts.ColGroup = colGroup.Width;
            ts.ColConnection = colConnection.Width;
            ts.ColCord = colCord.Width;
            ts.ColInterval = colInterval.Width;
            ts.ColRegistration = colRegistration.Width;
            ts.ColLastRev = colLastRev.Width;
            ts.ColNextRev = colNextRev.Width;
            ts.ColNote = colNote.Width;
            ts.ColSortKey = colSortKey.Width;
            ts.ColUName1 = colUserNames[0].Width; ts.ColUValue1 = colUserValues[0].Width;
            ts.ColUName2 = colUserNames[1].Width; ts.ColUValue2 = colUserValues[1].Width;
            ts.ColUName3 = colUserNames[2].Width; ts.ColUValue3 = colUserValues[2].Width;
            ts.ColUName4 = colUserNames[3].Width; ts.ColUValue4 = colUserValues[3].Width;
            ts.ColUName5 = colUserNames[4].Width; ts.ColUValue5 = colUserValues[4].Width;
            ts.ColUName6 = colUserNames[5].Width; ts.ColUValue6 = colUserValues[5].Width;
            ts.ColUName7 = colUserNames[6].Width; ts.ColUValue7 = colUserValues[6].Width;
            ts.ColUName8 = colUserNames[7].Width; ts.ColUValue8 = colUserValues[7].Width;
            ts.ColUName9 = colUserNames[8].Width; ts.ColUValue9 = colUserValues[8].Width;
            ts.ColUName10 = colUserNames[9].Width; ts.ColUValue10 = colUserValues[9].Width;
            return ts;
        }

        public void SetTableSettings(TableViewSettingsEquipments ts)
        {
            if (ts == null) ts = new TableViewSettingsEquipments();
            colID.Width = ts.ColID;
            colPath.Width = ts.ColPath;
            colName.Width = ts.ColName;
            colSerial.Width = ts.ColSerial;
            colInventory.Width = ts.ColInventory;
            colCategory.Width = ts.ColCategory;
            colClass.Width = ts.ColClass;
            colProtection.Width = ts.ColProtection;
            colGroup.Width = ts.ColGroup;
            colConnection.Width = ts.ColConnection;
            colCord.Width = ts.ColCord;
            colInterval.Width = ts.ColInterval;
            colRegistration.Width = ts.ColRegistration;
            colLastRev.Width = ts.ColLastRev;
            colNextRev.Width = ts.ColNextRev;
            colNote.Width = ts.ColNote;
            colSortKey.Width = ts.ColSortKey;
            colUserNames[0].Width = ts.ColUName1; colUserValues[0].Width = ts.ColUValue1;
            colUserNames[1].Width = ts.ColUName2; colUserValues[1].Width = ts.ColUValue2;
            colUserNames[2].Width = ts.ColUName3; colUserValues[2].Width = ts.ColUValue3;
            colUserNames[3].Width = ts.ColUName4; colUserValues[3].Width = ts.ColUValue4;
            colUserNames[4].Width = ts.ColUName5; colUserValues[4].Width = ts.ColUValue5;
            colUserNames[5].Width = ts.ColUName6; colUserValues[5].Width = ts.ColUValue6;
            colUserNames[6].Width = ts.ColUName7; colUserValues[6].Width = ts.ColUValue7;
            colUserNames[7].Width = ts.ColUName8; colUserValues[7].Width = ts.ColUValue8;
            colUserNames[8].Width = ts.ColUName9; colUserValues[8].Width = ts.ColUValue9;
            colUserNames[9].Width = ts.ColUName10; colUserValues[9].Width = ts.ColUValue10;
        }

        #endregion
    }
}
