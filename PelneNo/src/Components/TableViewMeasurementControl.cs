/*
 * Shows a flat, editable banded grid of measurements gathered from a set of equipment, and keeps a
 * shared selection and edit buffer in step with the grid. ReloadData fills the `measurements` list
 * from each equipment and loads the combo box lookups, then binds the list through the binding
 * source. The unbound columns read and write Measurement properties through
 * CustomUnboundColumnData. Selection and focus changes reload rows through the DAO, put them back
 * into the list, and load or merge them into `mEdit`, while `mSelect` holds the rows used for
 * multi-edit and change events. The flags isNew, isEdit and isError drive the path from cell
 * change to validation, then ValidateRow, then OnChanged, which raises MeasurementSave or
 * MeasurementUpdate. Shortcut keys and context menu items mostly hand their commands to
 * tableControl.ChildForm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using log4net;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Events;

namespace PelneNo.Components
{
    public partial class TableViewMeasurementControl : XtraUserControl
    {
        /// <summary>
        /// Owning table view. It supplies ChildForm for progress, logging and commands, plus the
        /// lock objects used in ReloadData and RowCellStyle, so it must be set before ReloadData or
        /// any handler that reaches ChildForm.
        /// </summary>
        protected TableViewControl tableControl;

        /// <summary>
        /// Set through UndoChanges while change event handlers run. EditSelected, ValidateRow and
        /// OnChanged read it right after raising an event, then clear it.
        /// </summary>
        private bool isError;
        /// <summary>
        /// True from NewMeasurement until a save succeeds or the row is discarded. While set,
        /// selection and focus handlers and the right-click menu do nothing.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Marks unsaved edits on the current row, set by a cell change or the values popup. It
        /// makes leaving the row or pressing Esc go through the save question in ValidateRow.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// Armed by editorKeyDown when Ctrl+V is pressed while the node clipboard holds items. The
        /// next EditValueChanging in an editor is cancelled and the flag is cleared, so copied
        /// nodes never land in a cell as text.
        /// </summary>
        private bool pasteCancel;
        /// <summary>
        /// Set when the values popup reports a change. The next validateValues copies the popup
        /// list and saves `mEdit` once, then clears it.
        /// </summary>
        private bool mValuesChanged;

        /// <summary>
        /// Focused measurement, either as reloaded in FocusedRowChanged or as passed to
        /// NewMeasurement; cleared in ReloadData. Esc handling, printing, DeSelect and
        /// GetFocusedObject work on it.
        /// </summary>
        private Measurement actualMeasurement;

        /// <summary>
        /// Taken from MeasurementControl so both controls mark mismatched status with the same
        /// color.
        /// </summary>
        private Color BadColor = MeasurementControl.BadColor;

        protected DevExpress.Utils.ImageCollection treeIcons;
        /// <summary>
        /// Instrument objects loaded by loadMeasInstruments. SetData of the instrument column maps
        /// parsed uids back to these objects, so it stays null until ReloadData has run.
        /// </summary>
        private IList instruments;

        public TableViewMeasurementControl()
        {
            // Designer controls must exist before initBindings wires the data source and the popup
            // event.
            InitializeComponent();
            initBindings();
        }

        /// <summary>
        /// Plain accessor with no checks; the control cannot reload or handle commands until this
        /// is set.
        /// </summary>
        [Category("Appearance")]
        public TableViewControl TableViewControl {
            get { return tableControl; }
            set { tableControl = value; }
        }

        /// <summary>
        /// Images for the icon column, read by loadIcons; if null at reload time, the icon combo
        /// gets no items.
        /// </summary>
        [Category("Appearance")]
        public ImageCollection TreeIcons {
            get { return treeIcons; }
            set { treeIcons = value; }
        }

        private void initBindings() {



            // The grid is bound to the binding source once here; later reloads only swap the
            // binding source's DataSource.
            gridControlMeasurement.DataSource = bindingSourceMeasurement;

            // Event handlers
            measurementValuesControl1.MeasValueChanged += new MeasuredValueChanged(valuesControl_MeasValueChanged);
        }

        private void loadIcons() {

            // Cleared first so repeated reloads do not stack duplicate items.
            imageComboIcons.Items.Clear();
            if (treeIcons == null) return;

            imageComboIcons.SmallImages = treeIcons;
            // Each item maps a value to the image at the same index in treeIcons, e.g. an
            // IconField of 12 draws image 12.
            imageComboIcons.Items.AddRange(new ImageComboBoxItem[]{
                new ImageComboBoxItem( "", 10, 10 ),
                new ImageComboBoxItem( "", 12, 12 )});
        }

        /// <summary>
        /// List behind the binding source. GetDataSourceRowIndex results index into it, and entries
        /// are replaced in place with freshly loaded objects.
        /// </summary>
        ArrayList measurements = new ArrayList();
        /// <summary>
        /// Selected rows keyed by view row handle as set in SelectionChanged, or key 0 for a new
        /// measurement; EditSelected uses the key as a list index.
        /// </summary>
        Dictionary<int, Measurement> mSelect = new Dictionary<int, Measurement>();

        /// <summary>
        /// Edit buffer: loaded from the focused or first selected row and merged with the other
        /// selected rows. Its Values feed the popup, and its Count gates setRowBack.
        /// </summary>
        MeasurementEdit mEdit = new MeasurementEdit(new Measurement());

        /// <summary>
        /// Custom unbound column data event handler
        /// </summary>
        private void viewMeasurement_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {

            // Rows without a Measurement behind the handle get no value.
            Measurement m = (sender as GridView).GetRow(e.RowHandle) as Measurement;
            if (m == null) return;
            // Touches each lazy collection and the equipment inside an open session to force
            // loading. If any access throws, the measurement is reloaded by uid; that copy serves
            // only this call and is not put back into the list.
            NHibernateHelper.OpenSession();
            try {
                int t;
                t = m.Values.Count;
                t = m.Instruments.Count;
                t = m.Attachments.Count;
                string v = m.Equipment.ToString();
            } catch {
                m = BrabeTroDao<Measurement>.Load(m.uid);
            }



            // GetData branch: each unbound column gets its value from the measurement or its
            // status objects.
            if (e.IsGetData) {
                if (e.Column == gridColMeasInspectionStatus) {
                    // The bool status becomes 1 or 0 for the image combo.
                    e.Value = m.Status ? 1 : 0;
                } else if (e.Column == gridColMeasMeasure) {
                    e.Value = m.MeasurementStatus.Status;
                } else if (e.Column == gridColMeasOperationStat) {
                    e.Value = m.TestOperationStatus.Status;
                } else if (e.Column == gridColMeasInsp) {
                    e.Value = m.InspectionStatus.Status;
                } else if (e.Column == gridColPath) {
                    // The path is printed only when equipment, location and owner all exist;
                    // otherwise the cell is null. An exception is logged and shown as "---".
                    try {
                        if (m.Equipment != null && m.Equipment.Location != null &&
                            m.Equipment.Location.Owner != null)
                            e.Value = m.Equipment.Location.PrintPath(" > ", true);
                        else e.Value = null;
                    } catch (Exception ex) {
                        tableControl.ChildForm.AppendLog("Error in getting PATH... {0}", ex.Message);
                        e.Value = "---";
                    }
                } else if (e.Column == gridColEquipment) {
                    e.Value = m.Equipment.ToString();
                } else if (e.Column == gridColMeasInstrument) {
                    // Instrument names joined with ", ", e.g. two instruments give "A, B"; an
                    // empty string when there are none.
                    string s="";
                    foreach( MeasuringInstrument instr in m.Instruments) {
                        if (s.Length == 0)
                            s = instr.ToString();
                        else s += string.Format( ", {0}",instr); 
                    }
                    e.Value = s;
                } else if (e.Column == gridColSupplier) {
                    e.Value = m.Supplier;
                } else if (e.Column == gridColMeasValues) {
                    // Only measured values are listed, each as "Name = Value; ", e.g. "U = 230; I
                    // = 5; "; " --- " when none are measured.
                    string t = "";
                    foreach (MeasuredValue v in m.Values.Values) {
                        if(v.Measured)
                        t += string.Format("{0} = {1}; ", v.Name, v.ValueText);
                    }
                    if (t.Length == 0)
                        t = " --- ";
                    e.Value = t;
                }
                else if (e.Column == gridColIcon) {
                    e.Value = RevizeNode.Create(m).IconField;
                }
                else if (e.Column == gridColInspLicNum) {
                    // Null when no inspector is assigned.
                    e.Value = (m.Inspector != null ? m.Inspector.LicenseNumber : null);
                }

            }
            else if( e.IsSetData){
                // SetData branch: any positive value counts as true, 0 as false.
                if (e.Column == gridColMeasInspectionStatus) {
                    m.Status = ((int)e.Value > 0 ? true : false);
                }
                else if (e.Column == gridColMeasMeasure) {
                    m.MeasurementStatus.Status = (int)e.Value;
                }

                else if (e.Column == gridColMeasOperationStat) {
                    m.TestOperationStatus.Status = (int)e.Value;
                }

                else if (e.Column == gridColMeasInsp) {
                    m.InspectionStatus.Status = (int)e.Value;
                }
                else if (e.Column == gridColMeasInstrument) {
                    // The checked combo's edit value is a comma-separated list of instrument uids,
                    // because loadMeasInstruments stores uid as each item's value. Example "3, 7":
                    // "3" is cut at the comma, the loop ends with " 7" left, and int.TryParse
                    // accepts the surrounding space. Non-numeric parts and unknown uids are
                    // skipped, and a uid listed twice is added twice.
                    List<MeasuringInstrument> sel = new List<MeasuringInstrument>();

                    string s = e.Value.ToString();
                    int i = s.IndexOf(',');
                    while (i != -1) {
                         string a = s.Substring(0, i);
                        s = s.Substring(i+1);
                        i = s.IndexOf(',');
                        int id = -1;
                        if (int.TryParse(a, out id)) {
                            foreach (MeasuringInstrument ins in instruments) {
                                if (ins.uid.Equals(id))
                                    sel.Add(ins);
                            }
                        }
                    }

                    // Handles the last segment after the final comma, or the whole string when
                    // there is no comma.
                    if (s.Length > 0) {
                        int id = -1;
                        if (int.TryParse(s, out id)) {
                            foreach (MeasuringInstrument ins in instruments) {
                                if (ins.uid.Equals(id))
                                    sel.Add(ins);
                            }
                        }
                    }

                    // Replaces the whole list, so an empty edit value leaves the measurement with
                    // no instruments.
                    m.Instruments= sel;
                }
                else if (e.Column == gridColSupplier) {
                    // Only a Supplier object is kept; null or any other value clears the supplier.
                    if (e.Value != null && e.Value is Supplier) {
                        m.Supplier = e.Value as Supplier;
                    }
                    else m.Supplier = null;
                }

                else if (e.Column == gridColInspLicNum) {
                    // Written onto the current Inspector object itself, not onto a field of the
                    // measurement.
                    m.Inspector.LicenseNumber = e.Value.ToString();
                }
            }

        }

        /// <summary>
        /// Refills the inspector combo with every public inspector; the designer sets the combo to
        /// sort its items.
        /// </summary>
        private void loadInspectors() {
            IList inss = EngineeringInspectorDao.FindAllPublic();
            comboBoxInspectors.Items.Clear();
            foreach (EngineeringInspector ei in inss) {
                comboBoxInspectors.Items.Add(ei);
            }
        }
        private void loadSuplier() {
            IList inss = SupplierDao.FindAllPublic();
            comboBoxSuplier.Items.Clear();
            foreach (Supplier s in inss) {
                comboBoxSuplier.Items.Add(s);
            }
        }
        /// <summary>
        /// Items carry uid as value and Text as caption, all unchecked. This is what lets
        /// CustomUnboundColumnData parse the edit value back into instruments.
        /// </summary>
        private void loadMeasInstruments() {
            instruments = MeasuringInstrumentDao.FindAllPublic();
            checkedComboBoxEditMeasInstrument.Items.Clear();
            foreach (MeasuringInstrument ins in instruments) {
                CheckedListBoxItem it = new CheckedListBoxItem( ins.uid, ins.Text);
                it.CheckState = CheckState.Unchecked;
                checkedComboBoxEditMeasInstrument.Items.Add(it);
            }
        }

        /// <summary>
        /// Load all measurements to the table control
        /// </summary>
        public bool ReloadData(Dictionary<int, Equipment> _eqpts) {
            // The finally block runs Monitor.Exit even when loading throws.
            Monitor.Enter(tableControl.measLock);
            try {
                tableControl.ChildForm.StartProgress(RevizeResources.GetString("ProgressLoadMeasurements"));

                TimeSpan d;
                DateTime dt = DateTime.Now;
                // Grid refresh is held off while the list is cleared and refilled, until
                // EndDataUpdate below.
                viewMeasurement.BeginDataUpdate();
                // Old row handles and the focused object no longer apply once the list is rebuilt.
                measurements.Clear();
                mSelect.Clear();
                actualMeasurement = null;

                // The session stays open while each equipment's Measurements collection is read,
                // and closes after binding.
                NHibernateHelper.OpenSession();
                Application.DoEvents();
                loadInspectors();
                Application.DoEvents();
                loadSuplier();
                Application.DoEvents();
                // Instruments must be loaded before rows are shown, since SetData of the
                // instrument column looks up this list.
                loadMeasInstruments();
                loadIcons();
                int i = 1;
                int max = _eqpts.Values.Count;
                foreach (Equipment eq in _eqpts.Values) {
                    // Progress shows the 1-based position, e.g. "3/10" for the third of ten
                    // equipments.
                    tableControl.ChildForm.StartProgress(string.Format("{0} {1}/{2}",
                        RevizeResources.GetString("ProgresFormLoadingData"), i++, max));
                    measurements.AddRange(eq.Measurements);
                    Application.DoEvents();
                }
 
                d = DateTime.Now - dt;
                // Logs the row count and load time in seconds, rounded to two decimals.
                tableControl.ChildForm.AppendLog(">TABLE: Measurement's count: {0}, load time = {1} s", measurements.Count, Math.Round(d.TotalSeconds, 2));
                
                dt = DateTime.Now;
                bindingSourceMeasurement.DataSource = measurements;
 
                // The button is only enabled here; SelectionChanged disables it when no rows are
                // selected.
                if (measurements.Count > 0) {
                    btnMultiEdit.Enabled = true;
                }

                viewMeasurement.EndDataUpdate();
                // adjust columns width
                viewMeasurement.BestFitColumns();

                NHibernateHelper.CloseSession();
                tableControl.ChildForm.EndProgress();
                // The view sorts by date descending, so the first list item need not be the top
                // row; SetFocus looks up its actual row handle.
                if (measurements.Count > 0)
                    SetFocus(measurements[0] as Measurement, false);
            } finally {
                Monitor.Exit(this.tableControl.equipLock);
            }
            return measurements.Count > 0 ? true : false;
        }

        /// <summary>
        /// Linear search of the view rows using Equals. Null or not found returns 0, so callers
        /// fall back to the first row.
        /// </summary>
        private int getRowHandle(Measurement c) {

            if (c == null) return 0;
            for (int i = 0; i < viewMeasurement.RowCount; i++) {
                Measurement cd = viewMeasurement.GetRow(i) as Measurement;
                if (c.Equals(cd))
                    return i;
            }
            return 0;
        }

        private void unselectAll() {
            // Takes a snapshot of the selected handles before unselecting them one by one.
            int[] rows = viewMeasurement.GetSelectedRows();
            foreach (int r in rows) {
                viewMeasurement.UnselectRow(r);
            }
        }

        /// <summary>
        /// Move focus to selected measurement
        /// </summary>
        public void SetFocus(Measurement measurement, bool focusView) {

            int i = getRowHandle(measurement);
            // With focusView set, the unselect and select steps are batched between BeginSelection
            // and EndSelection, and keyboard focus then moves to the grid.
            if (focusView) viewMeasurement.BeginSelection();
            unselectAll();
            viewMeasurement.SelectRow(i);
            viewMeasurement.FocusedRowHandle = i;
            if (focusView) {
                viewMeasurement.EndSelection();
                viewMeasurement.Focus();
            }
        }

        private void btnMultiEdit_Click(object sender, EventArgs e) {
            EditSelected();
        }

        /// <summary>
        /// Nothing happens with an empty selection. Otherwise a modal form edits the selected
        /// measurements through a MeasurementControl sized to the form's client height minus 60. On
        /// OK the edited dictionary is taken back and OnChanged raises the event. Unless a handler
        /// called UndoChanges, each list entry at the key index is replaced, but only when its uid
        /// matches the edited one.
        /// </summary>
        public void EditSelected() {
            if (mSelect.Count == 0) return;
            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("EditMeasurements"));
            MeasurementControl control = new MeasurementControl(tableControl.ChildForm);
            form.AddControl(control );
            form.Data = mSelect;
            form.MaximumSize = SystemInformation.WorkingArea.Size;
            Size s = control.Size;
            s.Height = form.ClientSize.Height - 60;
            control.Size = s;
            form.AutoSize = true;
            if (form.ShowDialog(this) == DialogResult.OK) {
                mSelect = (Dictionary<int, Measurement>)form.Data;
                OnChanged(new MeasurementControlEventArgs(mSelect,false));
                if (!isError) {
                    viewMeasurement.BeginDataUpdate();
                    foreach (KeyValuePair<int, Measurement> kp in mSelect) {
                        Measurement m =(Measurement)measurements[kp.Key];
                        if( m.uid.Equals(kp.Value.uid))
                          measurements[kp.Key] = kp.Value;
                    }
                    viewMeasurement.EndDataUpdate();
                    viewMeasurement.Invalidate();
                }
                isError = false;
            }
        }

        private void viewMeasurement_KeyDown(object sender, KeyEventArgs e) {
            ILog log = LogManager.GetLogger("PelneNo");
            const string ls = "TableView {0} pressed: Measurement, {1}";

            // Each shortcut is logged and marked handled so the grid does not also process it.
            if (e.Control == true && e.KeyCode == Keys.E) {
                log.InfoFormat(ls, "CTRL+E", "Start edit");
                e.Handled = true;
                EditSelected();
            } else if (e.Control == true && e.KeyCode == Keys.N) {
                log.InfoFormat(ls, "CTRL+N", "Create new object");
                e.Handled = true;
                tableControl.ChildForm.NewMeasurement();
            } else if (e.KeyCode == Keys.Delete) {
                log.InfoFormat(ls, "Del", "Delete");
                e.Handled = true;
                tableControl.ChildForm.EditDelete();
            } else if (e.KeyCode == Keys.Escape) {
                log.InfoFormat(ls, "Esc", "Discard changes");
                e.Handled = true;
                // Esc acts only with pending edits: it runs the ValidateRow path for the focused
                // measurement's row, which asks whether to save.
                if (isEdit)
                    viewMeasurement_ValidateRow(sender,
                        new ValidateRowEventArgs(
                            getRowHandle(actualMeasurement),
                            viewMeasurement.GetRow(getRowHandle(actualMeasurement))
                            ));
            } else if (e.Control == true && e.KeyCode == Keys.C) {
                log.InfoFormat(ls, "CTRL+C", "Copy");
                e.Handled = true;
                tableControl.ChildForm.EditCopy(false);
            } else if (e.Control == true && e.KeyCode == Keys.V) {
                log.InfoFormat(ls, "CTRL+V", "Paste");
                e.Handled = true;
                tableControl.ChildForm.EditPaste();
            } else if (e.Control == true && e.KeyCode == Keys.X) {
                log.InfoFormat(ls, "CTRL+X", "Cut");
                e.Handled = true;
                tableControl.ChildForm.EditCopy(true);
            } else if (e.Control == true && e.KeyCode == Keys.A) {
                log.InfoFormat(ls, "CTRL+A", "Select all");
                e.Handled = true;
                this.SelectAll();
            } else if (e.Control == true && e.KeyCode == Keys.P) {
                log.InfoFormat(ls, "CTRL+P", "Print auto");
                e.Handled = true;
                // Ctrl+P passes true, and Ctrl+Shift+P passes false.
                this.tableControl.PrintAuto(!e.Shift, RevizeNode.Create(actualMeasurement));
            }
        }

        public void SelectAll() {
            viewMeasurement.SelectAll();
        }

        /// <summary>
        /// Clears the selection, then reselects and focuses the focused measurement's row, or row 0
        /// when there is none.
        /// </summary>
        public void DeSelect() {
            unselectAll();
            SetFocus(actualMeasurement, true);
        }

        private void viewMeasurement_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Ignored during new or edit mode so a pending edit is not replaced by reloaded data.
            if (isNew || isEdit) return;
            int[] rows = (sender as GridView).GetSelectedRows();
            if (rows.Length == 0) {
                btnMultiEdit.Enabled = false;
                return;
            }
            Measurement me;
            me = (Measurement)(sender as GridView).GetRow(rows[0]);
            
            if (me == null) return;

            NHibernateHelper.OpenSession();
            
            // Saved rows (uid > 0) are reloaded from the DAO; unsaved objects are used as they
            // are.
            if (me.uid > 0) {
                me = BrabeTroDao<Measurement>.Load(me.uid);
            }

            // The reloaded object replaces the list entry so the grid shows current data.
            measurements[viewMeasurement.GetDataSourceRowIndex(rows[0])] = me;

            // The buffer starts from the first selected row and merges each further row; mSelect
            // is rebuilt in the same order.
            mEdit.Load( me);
            mSelect.Clear();
            mSelect.Add(rows[0], me);
            for (int i = 1; i < rows.Length; i++) {
                tableControl.ChildForm.StartProgress(string.Format("{0} {1}/{2}",
                        RevizeResources.GetString("ProgresFormLoadingData"), i, rows.Length));
                
                me = (Measurement)(sender as GridView).GetRow(rows[i]);
                if (me == null) return;

                if (me.uid > 0) {
                    me = BrabeTroDao<Measurement>.Load(me.uid);
                }
                measurements[viewMeasurement.GetDataSourceRowIndex(rows[i])] = me;
                mEdit.Merge(me);

                // Guards against adding the same row handle twice.
                if (!mSelect.ContainsKey(rows[i]))
                    mSelect.Add(rows[i], me);
                Application.DoEvents();
            }
            btnMultiEdit.Enabled = rows.Length > 0;
            tableControl.ChildForm.EndProgress();
            NHibernateHelper.CloseSession();
        }

        private void viewMeasurement_ValidateRow(object sender, ValidateRowEventArgs e) {

            // Only runs for a real row with pending edits.
            if (e.Row == null || !isEdit) return;

            // handleEscKey asks the save question. Yes continues into validation; No has already
            // reverted the row, so nothing more happens.
            if (handleEscKey()) {
                // A validation error keeps the row invalid and shows an error message.
                if (validateValues(e)) {
                    e.Valid = false;
                    XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"),
                            RevizeResources.GetString("ErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                } else {
                    if (mSelect.Count == 0)
                        viewMeasurement_SelectionChanged(sender, new SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, e.RowHandle));
                    // After the event, a failure flagged through UndoChanges restores the row, and
                    // then all edit flags are cleared.
                    OnChanged(new MeasurementControlEventArgs(mSelect, isNew));
                    if (isError) setRowBack(e.Row as Measurement);
                    isError = false;
                    isNew = false;
                    isEdit = false;
                }
            }
        }

        private void viewMeasurement_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            // Marks the row as edited and validates at once, so the date column error appears as
            // soon as a value is committed; the result is not used here.
            isEdit = true;
            ColumnView gridView = sender as ColumnView;
            validateValues(new ValidateRowEventArgs(e.RowHandle, gridView.GetRow(e.RowHandle)));
        }

        /// <summary>
        /// Only the Date property is checked, using MeasurementEdit.GetPropertyError. It returns
        /// true when there is an error and sets or clears the error mark on the date column. A
        /// pending popup change is also saved here.
        /// </summary>
        private bool validateValues(ValidateRowEventArgs e) {

            Measurement a = (Measurement)e.Row;
            if (a == null)
                return false;

            ErrorInfo ei = new ErrorInfo();
            MeasurementEdit ba=new MeasurementEdit(a);
            bool ret = false;

            ba.GetPropertyError("Date", ba.Date, ei);
            // The error check compares the text with string.Empty; any non-empty error text counts
            // as a failure.
            ret |= ((bool)(ei.ErrorText != string.Empty));
            viewMeasurement.SetColumnError(gridColMeasDate, ((bool)(ei.ErrorText != string.Empty)) ? ei.ErrorText : null, ei.ErrorType);

            if (mValuesChanged) {
                // The popup list is assigned to the row's MeasurementEdit, and the shared buffer
                // is then saved into the row object.
                ba.Values = measurementValuesControl1.DataList;
                mEdit.Save(a);
                mValuesChanged = false;
            }

            return ret;
        }

        private void viewMeasurement_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {

            // Skipped while a new row is being entered.
            if (isNew) return;
            Measurement meas;
            meas = (Measurement)(sender as GridView).GetRow(e.FocusedRowHandle);
            if (meas == null) return;
            NHibernateHelper.OpenSession();
            // The reloaded copy goes into mEdit and actualMeasurement, but unlike SelectionChanged
            // it is not written back into the list.
            if (meas.uid > 0) {
                meas = BrabeTroDao<Measurement>.Load(meas.uid);
            }
            if (mEdit==null)
                mEdit = new MeasurementEdit( meas);
            else mEdit.Load(meas);
            
            actualMeasurement = meas;
            NHibernateHelper.CloseSession();
            // The owner is told only after actualMeasurement is updated.
            tableControl.OnSelectedObjectChanged();
        }

        #region Event Management

        public event MeasurementSaveEventHandler MeasurementSave;
        public event MeasurementUpdateEventHandler MeasurementUpdate;

        #endregion


        /// <summary>
        /// Handlers run synchronously, so an UndoChanges call made during them is already visible.
        /// A new row stays in new mode only when the save handler flagged an error.
        /// </summary>
        protected virtual void OnChanged(MeasurementControlEventArgs e) {
            if (isNew) {
                MeasurementSave(this, e);
                isNew = !isError;
            } else {
                MeasurementUpdate(this, e);
            }
        }

        /// <summary>
        /// Yes returns true. No reverts the row, removing it if new and restoring it otherwise, and
        /// clears the edit flags. No and any other answer return false.
        /// </summary>
        private bool handleEscKey() {
            DialogResult d = XtraMessageBox.Show(RevizeResources.GetString("QuestionSaveChanges"), "BrabeTro",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (d == DialogResult.Yes) return true;
            if (d == DialogResult.No) {

                gridControlMeasurement.BeginUpdate();
                if (isNew)
                    RemoveRow(actualMeasurement, true);
                else
                    setRowBack(actualMeasurement);
                gridControlMeasurement.EndUpdate();
                gridControlMeasurement.Invalidate();
                isEdit = false;
                isNew = false;

            }
            return false;
        }

        public void UndoChanges() {
            // Read right after OnChanged returns, as described above.
            isError = true;
        }

        private void viewMeasurement_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            // Styling is skipped whenever the lock cannot be taken at once, e.g. while data is
            // loading.
            if (!Monitor.TryEnter(this.tableControl.equipLock)) return;
            
            // Only the inspection status column is styled.
            if (e.Column != gridColMeasInspectionStatus ) return;
            
            
            Measurement row = (sender as GridView).GetRow(e.RowHandle) as Measurement;
            if (row == null)
                return;
            if (row.uid > 0) {
                row = BrabeTroDao<Measurement>.Load(row.uid);
            }

            // The three Ok flags are combined with a non-short-circuit AND. For example, all three
            // Ok with Status false gives a mismatch, and the cell is painted BadColor fading to
            // white with black text.
            bool b = row.MeasurementStatus.Ok & row.InspectionStatus.Ok & row.TestOperationStatus.Ok;
            if (b != row.Status) {
                e.Appearance.BackColor = BadColor;
                e.Appearance.BackColor2 = Color.White;
                e.Appearance.ForeColor = Color.Black;
            }

        }

        /// <summary>
        /// Delete selected measurements from the table (and remove they from GridControl)
        /// </summary>
        public void DeleteObjects(Dictionary<int, Measurement> meas) {

            // Removes the given measurements from the list by Equals, rebinds, and then moves
            // focus near the old position.
            tableControl.ChildForm.AppendLog(RevizeResources.GetString("DeletingMeasurements"));
            viewMeasurement.BeginDataUpdate();
            int focused = viewMeasurement.FocusedRowHandle;
            foreach (Measurement mea in meas.Values) {
                measurements.Remove(mea);
            }
            bindingSourceMeasurement.DataSource = measurements;
            viewMeasurement.EndDataUpdate();
            System.Windows.Forms.Application.DoEvents();

            // Focus rule, with f as the old focused handle. If f is 0 and rows remain, f becomes
            // 1; f is then capped at the row count, and handle f-1 is focused. Example: f=5 with 3
            // rows left gives handle 2, the last row. With no rows left the handle is -1, and a
            // failure to set focus is logged instead of thrown.
            if (focused == 0 && measurements.Count > 0)
                focused = 1;
            if (focused > measurements.Count) focused = measurements.Count;

            viewMeasurement.BeginSelection();
            unselectAll();
            viewMeasurement.SelectRow(focused - 1);
            try {
                viewMeasurement.FocusedRowHandle = focused - 1;
            } catch (Exception ex) {
                tableControl.ChildForm.AppendLog("ERR: {0}",ex.Message);
            }
            viewMeasurement.EndSelection();
            gridControlMeasurement.Invalidate();

        }

        /// <summary>
        /// Fills the popup with the shared buffer's values before it opens, so it shows the focused
        /// or merged selected rows.
        /// </summary>
        private void popupContainerEdit1_Enter(object sender, EventArgs e) {
            measurementValuesControl1.BadColor = MeasurementControl.BadColor;
            measurementValuesControl1.DataList = mEdit.Values;
        }

        public void valuesControl_MeasValueChanged(object sender) {
            // Flags a values change so the next validateValues saves the popup list.
            this.mValuesChanged = true;
            isEdit = true;
        }

        private void viewMeasurement_BeforeLeaveRow(object sender, RowAllowEventArgs e) {
            ColumnView view = gridControlMeasurement.MainView as ColumnView;
            // Commits the open editor first, so its value is included when errors are checked.
            view.UpdateCurrentRow();
            // Any column error blocks leaving the row.
            if (view.GetColumnError(null) != string.Empty) {
                e.Allow = false;
            } else if (isEdit) {
                // With pending edits, runs the save question and lets focus move only if the edit
                // flag was cleared, i.e. the row was saved or discarded.
                viewMeasurement_ValidateRow(sender,
                        new ValidateRowEventArgs(e.RowHandle, viewMeasurement.GetRow(e.RowHandle)));
                Application.DoEvents();
                e.Allow = !isEdit;
            }
        }


        public Dictionary<int, Measurement> GetSelectedMeas() {
            // Returns a copy, so callers cannot change the control's own selection.
            return new Dictionary<int, Measurement>(this.mSelect);
        }

        /// <summary>
        /// Maps each selected row handle to its data source index and wraps the measurement found
        /// there in a RevizeNode.
        /// </summary>
        public IList GetSelectedRevizeNodes() {
            IList l = new ArrayList();
            int[] rows = viewMeasurement.GetSelectedRows();
            foreach (int row in rows) {
                l.Add(RevizeNode.Create((Measurement)measurements[viewMeasurement.GetDataSourceRowIndex(row)]));
            }
            return l;
        }

        public object GetFocusedObject() {
            // Prefers the reloaded focused measurement, and falls back to the grid's focused row.
            if (actualMeasurement != null)
                return actualMeasurement;
            else return viewMeasurement.GetFocusedRow();
        }

        /// <summary>
        /// Remove selected measurement from the grid
        /// </summary>
        public void RemoveRow(Measurement me, bool update) {

            Measurement m = null;
            if (measurements.Contains(me)) {
                int row = getRowHandle(m);
                if (update) viewMeasurement.BeginDataUpdate();
                measurements.Remove(m);
                viewMeasurement.DeleteRow(row);
                viewMeasurement.UnselectRow(row);
                if (update) {
                    viewMeasurement.EndDataUpdate();
                    System.Windows.Forms.Application.DoEvents(); 

                    // Same refocus rule as DeleteObjects: handle 0 becomes 1 when rows remain, the
                    // value is capped at the row count, and handle row-1 is focused.
                    if (row == 0 && measurements.Count > 0)
                        row = 1;
                    if (row > measurements.Count) row = measurements.Count;
                    viewMeasurement.BeginSelection();
                    unselectAll();
                    viewMeasurement.SelectRow(row - 1);
                    try {
                        viewMeasurement.FocusedRowHandle = row - 1;
                    } catch (Exception ex) {
                        tableControl.ChildForm.AppendLog("ERR: {0}", ex.Message);
                    }
                    viewMeasurement.EndSelection();
                }
            }
        }

        private void setRowBack(Measurement meas) {

            if (meas == null) return;

            viewMeasurement.BeginDataUpdate();
            // Does nothing unless the buffer holds exactly one measurement, since a merged
            // multi-row buffer cannot be written back to one row.
            if (mEdit.Count != 1) {
                viewMeasurement.EndDataUpdate();
                return;
            }
            int row = getRowHandle(meas);
            // Saved rows are fetched by uid, and the buffered values are then written into that
            // object.
            if (meas.uid > 0) {
                meas = BrabeTroDao<Measurement>.Get(meas.uid);
            }
            mEdit.Save(meas);
            viewMeasurement.EndDataUpdate();
        }

        public void NewMeasurement(Measurement m) {

            actualMeasurement = m;

            // Adding through the binding source also appends to the measurements list.
            bindingSourceMeasurement.Add(m);
            // Flags are set before SetFocus so the selection and focus handlers it triggers ignore
            // the new row.
            isNew = true;
            isEdit = true;
            SetFocus(m, true);
            // The new row is the only entry, under key 0, so the save event carries just this
            // measurement.
            mSelect = new Dictionary<int, Measurement>(){ {0,m} };
        }

        public void ReloadObject(Measurement m) {

            NHibernateHelper.OpenSession();
            // Loads a fresh copy by uid; nothing changes if it no longer exists.
            m = BrabeTroDao<Measurement>.Load(m.uid);
            NHibernateHelper.CloseSession();

            if (m == null) return;
            int row = getRowHandle(m);
            int ind = viewMeasurement.GetDataSourceRowIndex(row);
            // getRowHandle falls back to row 0 when the object is not found, so the uid check
            // prevents replacing the wrong entry.
            if (((Measurement)measurements[ind]).uid.Equals(m.uid))
                measurements[ind] = m;
            viewMeasurement.Invalidate();
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
            // Only grid cells get tooltips. Info is assigned in finally, so e.Info stays null when
            // the mouse is not over a row cell.
            if (e.SelectedControl == gridControlMeasurement) {
                ToolTipControlInfo info = null;
                try {
                    GridView gridView = gridControlMeasurement.GetViewAt(e.ControlMousePosition) as GridView;
                    if (gridView == null) return;
                    GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
                    if (hitInfo.InRowCell) {
                        info = new ToolTipControlInfo(
                            new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"),
                            GetCellHintText(gridView, hitInfo.RowHandle, hitInfo.Column));
                    }
                 }  finally {
                    e.Info = info;
                 }
            }
        }

        private string GetCellHintText(DevExpress.XtraGrid.Views.Grid.GridView view, int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column) {
            string r = "";
            // The values column lists each measured value on its own line with its limits, e.g. "U
            // = 230  ( 220 ; 240 )". Other columns show their display text.
            if (column == this.gridColMeasValues) {
                Measurement m= viewMeasurement.GetRow(rowHandle) as Measurement;
                if(m==null)return "";
                foreach( MeasuredValue mv in m.Values.Values){
                    if( mv.Measured){
                        if(r.Length>0)r+="\r\n";
                        r+=string.Format("{0} = {1}  ( {2} ; {3} )",mv.Name, mv.ValueText, mv.LowerLimitText,mv.UpperLimitText);
                    }
                }
            }
            else r = view.GetRowCellDisplayText(rowHandle, column);
            return r;
        }

        private void editorChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
            // One-shot flag: it cancels exactly one value change and then resets.
            if (pasteCancel) {
                e.Cancel = true;
                pasteCancel = false;
            }
        }

        private void editorKeyDown(object sender, KeyEventArgs e) {
            // Ctrl+V is swallowed while the node clipboard holds nodes, so ChildForm's paste
            // handles them instead. Ctrl+C or Ctrl+X inside an editor clears that clipboard, so a
            // later Ctrl+V pastes plain text.
            if (e.Control && e.KeyCode == Keys.V) {
                if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0) {
                    e.Handled = true;
                    pasteCancel = true;
                }
            } else if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.X)) {
                if (RevizeNodesClippBoard.Instance.SelectedNodes.Count > 0) {
                    RevizeNodesClippBoard.Instance.Clear();
                }
            }
        }

        /// <summary>
        /// Context menu items forward to ChildForm; the item-to-command mapping is set in the
        /// designer.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            tableControl.ChildForm.NewMeasurement();
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            tableControl.ChildForm.EditDelete();

        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            tableControl.ChildForm.EditSelectAll();
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            tableControl.ChildForm.EditDeselect();
        }

        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            tableControl.ChildForm.SendData();
        }

        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            tableControl.ChildForm.SaveBinaryData();
        }

        private void gridControlMeasurement_MouseDown(object sender, MouseEventArgs e) {
            // Right-click outside new mode sets menu states from the row counts. Select all and
            // delete need rows, save needs at least one selected row, and deselect needs more than
            // one. Send also needs link status Link1Ok or Link2Ok.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && !isNew ) {
                barButtSelAll.Enabled = barButtDelete.Enabled = (viewMeasurement.RowCount > 0);
                barButtSaveRev.Enabled = (viewMeasurement.SelectedRowsCount > 0);
                barButtDeselect.Enabled = (viewMeasurement.SelectedRowsCount > 1);
                Comunication.ComStatus s = Comunication.Instance.GetRevexInitStatus();
                barButtSend.Enabled = viewMeasurement.SelectedRowsCount > 0 && 
                                (s == Comunication.ComStatus.Link1Ok || s == Comunication.ComStatus.Link2Ok);
                // The click point is converted to screen coordinates for the popup.
                popupMenuMeasurement.ShowPopup(this.gridControlMeasurement.PointToScreen(e.Location));
            }

        }

        /// <summary>
        /// Captures the current width of each configurable column.
        /// </summary>
        public TableViewSettingsMeasurements GetTableSettings() {
            TableViewSettingsMeasurements ts = new TableViewSettingsMeasurements();
            ts.ColEquipment = gridColEquipment.Width;
            ts.ColInspector = gridColInspectors.Width;
            ts.ColInspNote = gridColInspNote.Width;
            ts.ColInstruments = gridColMeasInstrument.Width;
            ts.ColMeasDate = gridColMeasDate.Width;
            ts.ColMeasInspNote = gridColMeasInspectNote.Width;
            ts.ColMeasInspStatus = gridColMeasInspectionStatus.Width;
            ts.ColMeasNote = gridColMeasNote.Width;
            ts.ColMeasStatus = gridColMeasMeasure.Width;
            ts.ColMeasVal = gridColMeasValues.Width;
            ts.ColOperStatus = gridColMeasOperationStat.Width;
            ts.ColPath = gridColPath.Width;
            ts.ColSupplier = gridColSupplier.Width;
            ts.ColTestNote = gridColTestNote.Width;
            ts.ColInspLicNum = gridColInspLicNum.Width;
            return ts;
        }

        public void SetTableSettings(TableViewSettingsMeasurements ts) {
            // A null argument applies the widths of a new default settings object.
            if (ts == null) ts = new TableViewSettingsMeasurements();
            gridColEquipment.Width = ts.ColEquipment;
            gridColInspectors.Width = ts.ColInspector;
            gridColInspNote.Width = ts.ColInspNote;
            gridColMeasInstrument.Width = ts.ColInstruments;
            gridColMeasDate.Width = ts.ColMeasDate;
            gridColMeasInspectNote.Width = ts.ColMeasInspNote;
            gridColMeasInspectionStatus.Width = ts.ColMeasInspStatus;
            gridColMeasNote.Width = ts.ColMeasNote;
            gridColMeasMeasure.Width = ts.ColMeasStatus;
            gridColMeasValues.Width = ts.ColMeasVal;
            gridColMeasOperationStat.Width = ts.ColOperStatus;
            gridColPath.Width = ts.ColPath;
            gridColSupplier.Width = ts.ColSupplier;
            gridColTestNote.Width = ts.ColTestNote;
            this.gridColInspLicNum.Width = ts.ColInspLicNum;
        }

        /// <summary>
        /// Clears the list and the selection inside a data update; actualMeasurement and the edit
        /// buffer are left as they are.
        /// </summary>
        public void RemoveAllRows() {
            viewMeasurement.BeginDataUpdate();
            measurements.Clear();
            mSelect.Clear();
            viewMeasurement.EndDataUpdate();

        }
    }
}
