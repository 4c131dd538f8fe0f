/*
 * Edits one or more Measurement objects through one merged MeasurementEdit that bindingSource1
 * binds to the date, report, inspector, supplier, three partial status combos with notes, and the
 * overall status and note. LoadObjects or NewObject store the dictionary, and ReloadData builds
 * the merged edit from it and fills the editors. User changes reach measurementEdit through the
 * bindings, the popup pickers and the edit dialogs, and onDataChanged tracks a dirty flag that
 * enables OK and Cancel. On OK the errors set in binding_BindingComplete are checked. SaveObjects
 * then writes the merged edit into every measurement, and OnChanged raises the save or update
 * event, while Cancel rebuilds everything from the measurements. The isLoading flag, mirrored into
 * the values control, keeps programmatic fills from counting as edits, and in table mode a host
 * drives confirmation through the IPopupEditControl members instead of the hidden buttons.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using DevExpress.XtraBars;

using PelneNo.Dao;
using PelneNo.BussinessObjects;

namespace PelneNo.Components
{
    using PelneNo.Events;

    /// <summary>
    /// Editor for one or several measurements at once. Edits go to one merged MeasurementEdit and
    /// are written back to every measurement in the dictionary on save.
    /// </summary>
    public class MeasurementControl : DevExpress.XtraEditors.XtraUserControl, PelneNo.Interfaces.IPopupEditControl
    {
        #region Events

        /// <summary>
        /// Raised by OnChanged on the first successful OK after NewObject. The arguments carry the
        /// dictionary and isNew still true.
        /// </summary>
        public event MeasurementSaveEventHandler MeasurementSave;
        /// <summary>
        /// Raised by OnChanged on OK for objects loaded through LoadObjects or SetDataObject, and
        /// for a new object after its first save.
        /// </summary>
        public event MeasurementUpdateEventHandler MeasurementUpdate;
        /// <summary>
        /// Raised by btnStorno_Click after ReloadData has rebuilt the merged edit and thrown away
        /// the pending edits.
        /// </summary>
        public event MeasurementCancelEditEventHandler MeasurementCancelEdit;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called only from btnOk_Click after SaveObjects. The arguments were built with the isNew
        /// value taken before this method clears it.
        /// </summary>
        protected virtual void OnChanged(MeasurementControlEventArgs e)
        {
            // The first confirmation of a new object raises MeasurementSave. Every later one
            // raises MeasurementUpdate.
            if (this.isNew)
            {
                MeasurementSave(this, e);
                isNew = false;
            }
            else
            {
                MeasurementUpdate(this, e);
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Background used to flag an overall status that was set by hand.
        /// </summary>
        public static Color BadColor = Color.FromArgb(255, 247, 236);

        /// <summary>
        /// Kept by reference, not copied. SaveObjects therefore updates the caller's own
        /// Measurement objects, and GetDataObject hands back this same dictionary.
        /// </summary>
        private Dictionary<int, Measurement> measurements = null;
        /// <summary>
        /// Working copy built in ReloadData from every dictionary entry. Bindings, pickers and
        /// dialogs change this object, and the measurements only change when SaveObjects runs.
        /// </summary>
        private MeasurementEdit measurementEdit = null;
        /// <summary>
        /// True only between NewObject and the first successful OK, and decides which event
        /// OnChanged raises.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Starts true, so change events raised while the designer and the bindings fill controls
        /// are ignored. Every place that changes it also copies it into
        /// measurementValuesControl1.IsLoading.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Shared scratch value. edit_Enter stores an editor's value on focus, and
        /// binding_BindingComplete replaces it with the value to validate.
        /// </summary>
        private object editValue = null;
        /// <summary>
        /// Set by SetDataObject and cleared by GetDataObject. While true, onDataChanged and the
        /// other button code leave OK and Cancel alone, and ProcessKeyPreview ignores F2.
        /// </summary>
        private bool tableMode;
        /// <summary>
        /// Dirty flag written only by onDataChanged and read through ObjectChanged. It is kept
        /// current in table mode too.
        /// </summary>
        private bool changed;

        #endregion

        #region Constructors and Members

        /// <summary>
        /// Only builds the designer layout. No data is bound until LoadObjects, NewObject or
        /// SetDataObject calls ReloadData.
        /// </summary>
        public MeasurementControl()
        {
            InitializeComponent();

            // The values control gets the same highlight colour that getStatusAppearance uses for
            // a status set by hand.
            measurementValuesControl1.BadColor = MeasurementControl.BadColor;
            measurementValuesControl1.IsLoading = this.isLoading;
        }

        /// <summary>
        /// Supplies a ChildForm for hosts where the control does not sit directly on one.
        /// </summary>
        public MeasurementControl(ChildForm owner) : this()
        {
            this.owner = owner;
        }

        private ChildForm owner = null;
        /// <summary>
        /// A ChildForm parent wins over the constructor argument. showPopupAttachements reads
        /// Owner.Directory, so one of the two must exist before attachments are opened.
        /// </summary>
        public ChildForm Owner
        {
            get
            {
                if (ParentForm is ChildForm)
                {
                    return ParentForm as ChildForm;
                }
                return owner;
            }
        }

        #endregion

        /// <summary>
        /// Connects the MeasurementEdit properties to their editors through bindingSource1 and
        /// points the instrument list at bindingSource2.
        /// </summary>
        private void InitBindings()
        {
            // Bindings are added only once per control lifetime. Adding a second binding for the
            // same property of a control throws, so later reloads only swap the data source.
            if (BindingContext[bindingSource1].Bindings.Count > 0)
            {
                return;
            }

            // The date uses the default OnValidation mode, so it reaches measurementEdit when the
            // editor validates. The bindings below that pass OnPropertyChanged write through at
            // once.
            dateEditRevision.DataBindings.Add("EditValue", bindingSource1, "Date", true);

            buttonEditInspector.DataBindings.Add("EditValue", bindingSource1, "Inspector", true, DataSourceUpdateMode.OnPropertyChanged);
            buttonEditSupplier.DataBindings.Add("EditValue", bindingSource1, "Supplier", true, DataSourceUpdateMode.OnPropertyChanged);

            buttonEditReport.DataBindings.Add("EditValue", bindingSource1, "Report", true, DataSourceUpdateMode.OnPropertyChanged);
            
            // The status properties hold item positions because SelectedIndex is bound. For
            // example, choosing the third item stores 2 in InspectionStatus.
            imageComboBoxIns.DataBindings.Add("SelectedIndex", bindingSource1, "InspectionStatus", true, DataSourceUpdateMode.OnPropertyChanged);
            memoInsNote.DataBindings.Add("EditValue", bindingSource1, "InspectionNote", true);
            
            imageComboBoxTestOp.DataBindings.Add("SelectedIndex", bindingSource1, "TestOperationStatus", true, DataSourceUpdateMode.OnPropertyChanged);
            memoTestOpNote.DataBindings.Add("EditValue", bindingSource1, "TestOperationNote", true);

            imageComboBoxMeas.DataBindings.Add("SelectedIndex", bindingSource1, "MeasurementStatus", true, DataSourceUpdateMode.OnPropertyChanged);
            memoMeasNote.DataBindings.Add("EditValue", bindingSource1, "MeasurementNote", true);

            imageComboBoxStatus.DataBindings.Add("SelectedIndex", bindingSource1, "Status", true, DataSourceUpdateMode.OnPropertyChanged);
            memoNote.DataBindings.Add("EditValue", bindingSource1, "Note", true);

            // Hooks every binding added above, so each value pushed between an editor and
            // measurementEdit is checked in binding_BindingComplete.
            foreach (Binding b in BindingContext[bindingSource1].Bindings)
            {
                b.BindingComplete += new BindingCompleteEventHandler(binding_BindingComplete);
            }

            // bindingSource2 only gets its DataSource and DataMember later, in ReloadData.
            listBoxInstruments.DataSource = bindingSource2;
        }

        /// <summary>
        /// Starts editing one fresh measurement. MeasurementSave later reports it inside a
        /// dictionary under key 0.
        /// </summary>
        public void NewObject(Measurement measurement)
        {
            // A new measurement is wrapped in a one-entry dictionary under key 0.
            LoadObjects(new Dictionary<int, Measurement>(){{0, measurement}});
            // This must follow LoadObjects, which resets isNew to false.
            isNew = true;
            // A new object is unsaved from the start, so OK and Cancel are enabled right away.
            onDataChanged(true);
        }

        /// <summary>
        /// Replaces the working set and rebuilds the merged edit and all editor state from it,
        /// discarding any unsaved edits.
        /// </summary>
        public void LoadObjects(Dictionary<int, Measurement> measurements)
        {
            this.isNew = false;
            this.measurements = measurements;
            ReloadData();
        }

        /// <summary>
        /// Rebuilds measurementEdit and refills every editor. Used for loading and by Cancel to
        /// discard changes.
        /// </summary>
        private void ReloadData()
        {
            this.isLoading = true;

            InitBindings();

            // The instrument editor has no binding, so it is cleared by hand.
            // listBoxInstruments_SelectedIndexChanged may refill it from the list while isLoading
            // is still true.
            buttonEditInstrument.EditValue = null;

            measurementValuesControl1.IsLoading = this.isLoading;

            // The first dictionary entry seeds the merged edit. On an empty dictionary MoveNext
            // returns false, Value is null and the method returns with isLoading still true.
            Dictionary<int, Measurement>.Enumerator iterator = measurements.GetEnumerator();
            iterator.MoveNext();

            if (iterator.Current.Value == null)
            {
                return;
            }

            // With two entries, the first one enumerated seeds the edit and the second is passed
            // to Merge. A single entry gives an edit with IsMultiple false.
            measurementEdit = new MeasurementEdit(iterator.Current.Value);

            // Each further measurement is merged in, which makes IsMultiple true for the merged
            // edit.
            while (iterator.MoveNext())
            {
                measurementEdit.Merge(iterator.Current.Value);
            }

            // With several measurements selected, the date cannot be changed.
            dateEditRevision.Enabled = !measurementEdit.IsMultiple;
            // The header shows the merged edit's Text and Icon. SaveObjects refreshes both after
            // writing back.
            labelMain.Text = " " + measurementEdit.Text;
            labelMain.Appearance.Image = measurementEdit.Icon;

            // The list box is usable only when the merged edit has an Instruments list to show.
            listBoxInstruments.Enabled = (measurementEdit.Instruments != null);

            // bindingSource1 must hold the new edit before bindingSource2 is chained to its
            // Instruments member.
            bindingSource1.DataSource = measurementEdit;

            // The values grid works on the merged edit's Values, and
            // measurementValuesControl1_MeasValueChanged copies its DataList back after each edit.
            measurementValuesControl1.DataList = measurementEdit.Values;

            bindingSource2.DataSource = bindingSource1;
            bindingSource2.DataMember = "Instruments";

            dxErrorProvider1.ContainerControl = this;
            // Colours the status combo from the ChangedByUser value of the freshly built edit.
            getStatusAppearance();

            // Loading ends only after all data is in place, so change events raised while filling
            // the controls do not mark the panel as dirty.
            this.isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;

            // A freshly loaded or reloaded state has nothing to save, so OK and Cancel are
            // disabled.
            onDataChanged(false);
        }

        /// <summary>
        /// Sets up a LookUpEdit to show displayMember and return valueMember from the given list.
        /// The members are set before the DataSource is assigned.
        /// </summary>
        private void bindListToLookUp(
            IList data,
            LookUpEdit lookUp,
            String valueMember,
            String displayMember) {

                lookUp.Properties.DisplayMember = displayMember;
                lookUp.Properties.ValueMember = valueMember;
                lookUp.Properties.DataSource = data;
        }

        #region Public Methods
        /// <summary>
        /// Writes the merged edit into each measurement through MeasurementEdit.Save, then
        /// refreshes the header and clears the dirty state.
        /// </summary>
        public void SaveObjects()
        {
            // Every measurement in the selection receives the merged values, including fields that
            // were never touched.
            foreach (Measurement m in measurements.Values)
            {
                measurementEdit.Save(m);
            }

            labelMain.Text = " " + measurementEdit.Text;
            labelMain.Appearance.Image = measurementEdit.Icon;

            listBoxInstruments.Enabled = measurementEdit.Instruments != null;

            // After writing back nothing is pending, so OK and Cancel are disabled and
            // ObjectChanged turns false.
            onDataChanged(false);
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Returns true when the editor's EditValue differs from its OldEditValue. Both are typed
        /// object, so != compares references. sender must be a BaseEdit.
        /// </summary>
        private Boolean EditValueChanged(object sender)
        {
          BaseEdit edit = sender as BaseEdit;
          return (edit.EditValue != edit.OldEditValue);
        }

        /// <summary>
        /// Runs after each binding operation. It takes the editor's value, asks measurementEdit for
        /// the error of the bound property and shows the result beside the control.
        /// </summary>
        private void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            DevExpress.XtraEditors.DXErrorProvider.ErrorInfo error
                = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();

            // For a bound control that is not a BaseEdit, editValue keeps whatever edit_Enter or
            // an earlier binding stored last.
            if (e.Binding.Control is BaseEdit)
            {
                // Keeps the value the control holds after the binding push. DBNull is then turned
                // into null before the property validation.
                editValue = (e.Binding.Control as BaseEdit).EditValue;
            }

            if (editValue == (object)DBNull.Value)
            {
                editValue = null;
            }

            // GetPropertyError receives the bound member name, for example Inspector or Date, and
            // the value, and fills error with a text and a type.
            measurementEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, error);
            
            // Errors set here are what HasErrors checks before saving.
            dxErrorProvider1.SetError(e.Binding.Control, error.ErrorText, error.ErrorType);
            dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }

        /// <summary>
        /// Stores the focused editor's value. The Leave check itself compares EditValue with
        /// OldEditValue and does not read this field.
        /// </summary>
        private void edit_Enter(object sender, System.EventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;
            editValue = edit.EditValue;
        }

        /// <summary>
        /// Shared Leave handler of the note memos, the date and the overall status combo. Changes
        /// during loading and unchanged values are ignored.
        /// </summary>
        private void edit_Leave(object sender, System.EventArgs e)
        {
            if (isLoading || !EditValueChanged(sender))
            {
                return;
            }

            onDataChanged(true);
        }

        /// <summary>
        /// Shared SelectedIndexChanged handler of imageComboBoxIns, imageComboBoxTestOp and
        /// imageComboBoxMeas.
        /// </summary>
        private void imageComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            (sender as Control).DataBindings["SelectedIndex"].WriteValue();
            
            // The combo's SelectedIndex has just been written into measurementEdit, so the
            // recomputation reads the new partial status.
            updateMeasurementStatus();

            onDataChanged(true);
        }

        /// <summary>
        /// Enables OK and Cancel for a real change outside loading. Unlike onDataChanged, it does
        /// not set the changed flag.
        /// </summary>
        private void lookUp_EditValueChanged(object sender, System.EventArgs e)
        {
            if (isLoading || !EditValueChanged(sender))
            {
                return;
            }

            // In table mode the OK and Cancel buttons are hidden, so their state is left alone.
            if (tableMode)
            {
                return;
            }

            btnOk.Enabled = btnStorno.Enabled = true;
        }

        /// <summary>
        /// Sets the status combo background from ChangedByUser. Runs after each load and after a
        /// manual status choice.
        /// </summary>
        private void getStatusAppearance()
        {
            // ChangedByUser may be null. Only an explicit true marks the status combo with
            // BadColor.
            if (measurementEdit.ChangedByUser != null && measurementEdit.ChangedByUser.Equals(true))
            {
                imageComboBoxStatus.BackColor = MeasurementControl.BadColor;
            }
            else
            {
                imageComboBoxStatus.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Reacts to a manual choice of the overall status. With several measurements merged it
        /// returns before touching the flag, the colour or the dirty state.
        /// </summary>
        private void imageComboBoxStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            if (measurementEdit.IsMultiple)
            {
                return;
            }

            // getMeasurementStatus is true only when the readings combo is at 2 and neither of the
            // other two combos is at 2.
            bool b = getMeasurementStatus();
            // b is the verdict computed from the partial results, and index 2 of the status combo
            // is the matching choice. If the chosen status disagrees with it, the result counts as
            // set by hand and is no longer recomputed. Choosing a value that agrees does not clear
            // the flag.
            if (b != (imageComboBoxStatus.SelectedIndex == 2))
            {
                measurementEdit.ChangedByUser = true;
            }

            getStatusAppearance();

            onDataChanged(true);
        }

        /// <summary>
        /// For example, readings 2, inspection 1 and test 3 give true. Readings 2 with inspection 2
        /// give false, and readings 1 give false whatever the others are.
        /// </summary>
        private bool getMeasurementStatus()
        {
            bool b = imageComboBoxMeas.SelectedIndex == 2;
            b = b && imageComboBoxIns.SelectedIndex != 2;
            b = b && imageComboBoxTestOp.SelectedIndex != 2;
            return b;
        }

        /// <summary>
        /// Recomputes the readings status from Values and, unless it was overridden, the overall
        /// status. Both are written into measurementEdit and read back into their combos.
        /// </summary>
        private void updateMeasurementStatus()
        {
            if (isLoading)
            {
                return;
            }

            if (measurementEdit.IsMultiple)
            {
                return;
            }

            // isLoading is raised so that the SelectedIndexChanged events fired by the ReadValue
            // calls below return early instead of calling back into this method.
            isLoading = true;
            measurementValuesControl1.IsLoading = this.isLoading;

            // Judges the merged Values list, which measurementValuesControl1_MeasValueChanged
            // keeps in step with the grid.
            bool b = Measurement.GetMeasurementStatus(measurementEdit.Values);
            // Turns the verdict into a status index: true gives 2 and false gives 1, so index 0 is
            // never written here.
            measurementEdit.MeasurementStatus = Convert.ToInt32(b) + 1;
            // ReadValue pulls the new MeasurementStatus into imageComboBoxMeas. That combo is
            // read-only, so this is the only way it changes.
            imageComboBoxMeas.DataBindings["SelectedIndex"].ReadValue();

            // Index 2 in the inspection or the functional test combo forces the overall verdict to
            // false. For example, readings true and inspection at 2 give a status of 1.
            b = b && imageComboBoxIns.SelectedIndex != 2;
            b = b && imageComboBoxTestOp.SelectedIndex != 2;

            // The overall status follows the partial results only while the user has not
            // overridden it (ChangedByUser is null or false).
            if (measurementEdit.ChangedByUser == null || measurementEdit.ChangedByUser.Equals(false))
            {
                // Example: readings true with inspection 1 and test 1 give Status 2. Readings
                // false, or inspection or test at 2, give Status 1.
                measurementEdit.Status = Convert.ToInt32(b) + 1;
                imageComboBoxStatus.DataBindings["SelectedIndex"].ReadValue();
            }
            
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;
        }

        /// <summary>
        /// Only button index 1 is handled, and it opens the list of public reports. Index 0 does
        /// nothing here.
        /// </summary>
        private void buttonEditReport_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // A button click counts as user interaction and ends any loading state.
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;

            // The editor's Location is relative to popupControlDetails, so it is converted to
            // screen coordinates through that popup.
            Point location = popupControlDetails.PointToScreen(this.buttonEditReport.Location);
            switch (e.Button.Index)
            {
                case 1:
                    {
                        // Offsets by the width minus 15 so the menu opens below the right end of
                        // the editor, near its button.
                        showReportPopup(Point.Add(location, new Size(this.buttonEditReport.Width - 15, this.buttonEditReport.Height)));
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds a new PopupMenu on barManager2 for each call, with one item per listed object
        /// captioned by its ToString.
        /// </summary>
        private void showPopupMenu(Point location, IList items, ItemClickEventHandler ItemClick)
        {
            PopupMenu popupMenu = new PopupMenu(this.barManager2);
            popupMenu.MenuBarWidth = 0;

            foreach (object o in items)
            {
                BarButtonItem item = new BarButtonItem();
                item.Caption = o.ToString();
                // The listed object travels in Tag, and the item click handlers read it back from
                // there.
                item.Tag = o;
                item.ItemClick += new ItemClickEventHandler(ItemClick);
                popupMenu.AddItem(item);
            }

            popupMenu.ShowPopup(location);
        }

        /// <summary>
        /// Offers every report from ReportDao.FindAllPublic. A pick is handled by
        /// btnPopupReports_ItemClick.
        /// </summary>
        private void showReportPopup(Point location)
        {
            IList items = ReportDao.FindAllPublic();
            showPopupMenu(location, items, new ItemClickEventHandler(btnPopupReports_ItemClick));
        }

        /// <summary>
        /// Puts the picked report into the editor, and the OnPropertyChanged binding writes it to
        /// measurementEdit.Report.
        /// </summary>
        private void btnPopupReports_ItemClick(object sender, ItemClickEventArgs e)
        {
            buttonEditReport.EditValue = e.Item.Tag;
            // Assigning EditValue above already raised buttonEdit_EditValueChanged, so this path
            // may enable the buttons a second time.
            if (isLoading || !EditValueChanged(buttonEditReport))
            {
                return;
            }
            onDataChanged(true);
        }

        /// <summary>
        /// Button 0 opens the edit dialog for the current inspector, and button 1 opens the list of
        /// public inspectors.
        /// </summary>
        private void buttonEditInspector_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;

            Point location = popupControlDetails.PointToScreen(this.buttonEditInspector.Location);
            switch (e.Button.Index)
            {
                case 0:
                    {
                        showInspectorEditPopup(Point.Add(location, new Size(0, this.buttonEditInspector.Height)));
                    }
                    break;
                case 1:
                    {
                        // Same offset as the report list, so the menu opens under the right end of
                        // the editor.
                        showInspectorPopup(Point.Add(location, new Size(this.buttonEditInspector.Width - 15, this.buttonEditInspector.Height)));
                    }
                    break;
            }
        }

        /// <summary>
        /// Lists the public inspectors. A pick goes to btnPopupInspectors_ItemClick.
        /// </summary>
        private void showInspectorPopup(Point location)
        {
            IList items = EngineeringInspectorDao.FindAllPublic();
            showPopupMenu(location, items, new ItemClickEventHandler(btnPopupInspectors_ItemClick));
        }

        /// <summary>
        /// Same flow as the report pick, but for the Inspector binding.
        /// </summary>
        private void btnPopupInspectors_ItemClick(object sender, ItemClickEventArgs e)
        {
            buttonEditInspector.EditValue = e.Item.Tag;
            if (isLoading || !EditValueChanged(buttonEditInspector))
            {
                return;
            }
            onDataChanged(true);
        }

        /// <summary>
        /// Opens a modal editor for the selected inspector. Nothing happens when the editor holds
        /// null or DBNull.
        /// </summary>
        private void showInspectorEditPopup(Point location)
        {
            if (buttonEditInspector.EditValue == null || buttonEditInspector.EditValue == DBNull.Value)
            {
                return;
            }

            // The details popup is closed while the modal dialog is shown and reopened afterwards,
            // whatever the dialog result.
            popupControlDetails.HidePopup();
            EngineeringInspector inspector = (EngineeringInspector)buttonEditInspector.EditValue;

            // Only records with a positive uid may be edited, and private ones only when
            // IsPrivateRecord reports false for them.
            bool isEditable = inspector.uid > 0 && (inspector.IsPrivate == false || EngineeringInspectorDao.IsPrivateRecord(inspector) == false);

            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("ModifyInspectorTitle"));
            form.AddControl(new EngineeringInspectorControl(isEditable));
            form.Data = inspector;

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // After OK the object the dialog left in Data becomes the inspector.
                inspector = ((EngineeringInspector)form.Data);
                // The result is written into the merged edit directly and not through the binding.
                measurementEdit.Inspector = inspector;
                onDataChanged(true);
            }
            // Reopening the popup runs showPopupDetails, which leaves isLoading false.
            showPopupDetails();
        }

        /// <summary>
        /// Button 0 edits the current supplier and button 1 lists the public suppliers, in the same
        /// way as the inspector editor.
        /// </summary>
        private void buttonEditSupplier_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;

            Point location = popupControlDetails.PointToScreen(this.buttonEditSupplier.Location);
            switch (e.Button.Index)
            {
                case 0:
                    {
                        showSupplierEditPopup(Point.Add(location, new Size(0, this.buttonEditSupplier.Height)));
                    }
                    break;
                case 1:
                    {
                        showSupplierPopup(Point.Add(location, new Size(this.buttonEditSupplier.Width - 15, this.buttonEditSupplier.Height)));
                    }
                    break;
            }
        }

        /// <summary>
        /// Same flow as showInspectorEditPopup, but for suppliers. The result is written to
        /// measurementEdit.Supplier and the popup is reopened.
        /// </summary>
        private void showSupplierEditPopup(Point location)
        {
            if (buttonEditSupplier.EditValue == null || buttonEditSupplier.EditValue == DBNull.Value)
            {
                return;
            }

            popupControlDetails.HidePopup();
            Supplier supplier = (Supplier)buttonEditSupplier.EditValue;

            // Example: a supplier with uid 0 opens read-only, while one with uid 5 that is not
            // private opens editable.
            bool isEditable = supplier.uid > 0 && (supplier.IsPrivate == false || SupplierDao.IsPrivateRecord(supplier) == false);

            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("ModifySupplierTitle"));
            form.AddControl(new SupplierControl(isEditable));
            form.Data = supplier;

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                supplier = ((Supplier)form.Data);
                measurementEdit.Supplier = supplier;
                onDataChanged(true);
            }
            showPopupDetails();
        }

        /// <summary>
        /// Lists the public suppliers. A pick goes to btnPopupSuppliers_ItemClick.
        /// </summary>
        private void showSupplierPopup(Point location)
        {
            IList items = SupplierDao.FindAllPublic();
            showPopupMenu(location, items, new ItemClickEventHandler(btnPopupSuppliers_ItemClick));
        }

        /// <summary>
        /// Same flow as the report pick, but for the Supplier binding.
        /// </summary>
        private void btnPopupSuppliers_ItemClick(object sender, ItemClickEventArgs e)
        {
            buttonEditSupplier.EditValue = e.Item.Tag;
            if (isLoading || !EditValueChanged(buttonEditSupplier))
            {
                return;
            }
            onDataChanged(true);
        }
        
        /// <summary>
        /// Button 0 edits the instrument shown in buttonEditInstrument, button 1 removes the list
        /// selection, and button 2 lists the public instruments.
        /// </summary>
        private void buttonEditInstrument_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;

            Point location = popupControlDetails.PointToScreen(this.buttonEditInstrument.Location);
            switch (e.Button.Index)
            {
                case 0:
                    {
                        showInstrumentEditPopup(Point.Add(location, new Size(0, this.buttonEditInstrument.Height)));;
                    }
                    break;
                case 1:
                    {
                        removeSelectedInstrument();
                    }
                    break;
                case 2:
                    {
                        // Unlike the other lists, this menu opens at the mouse pointer instead of
                        // under the editor.
                        showInstrumentPopup(MousePosition);
                    }
                    break;
            }
        }

        /// <summary>
        /// Removes the instrument selected in the list from measurementEdit.Instruments. A null or
        /// DBNull selection does nothing.
        /// </summary>
        private void removeSelectedInstrument()
        {
            if (listBoxInstruments.SelectedValue == null || listBoxInstruments.SelectedValue == DBNull.Value)
            {
                return;
            }

            // Removes the instrument from the merged edit's list, then refreshes the bound list
            // box.
            measurementEdit.Instruments.Remove((MeasuringInstrument)listBoxInstruments.SelectedValue);
            bindingSource2.ResetCurrentItem();
            listBoxInstruments.Invalidate();

            // Clearing the instrument editor is done under isLoading so its change handler does
            // not fire. onDataChanged below still marks the change.
            if (measurementEdit.Instruments != null && measurementEdit.Instruments.Count == 0)
            {
                isLoading = true;
                measurementValuesControl1.IsLoading = this.isLoading;
                buttonEditInstrument.EditValue = null;
                isLoading = false;
                measurementValuesControl1.IsLoading = this.isLoading;
            }

            onDataChanged(true);
        }

        /// <summary>
        /// Lists the public instruments. A pick goes to btnPopupInstruments_ItemClick.
        /// </summary>
        private void showInstrumentPopup(Point location)
        {
            IList items = MeasuringInstrumentDao.FindAllPublic();
            showPopupMenu(location, items, new ItemClickEventHandler(btnPopupInstruments_ItemClick));
        }

        private void btnPopupInstruments_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The same instrument is never added twice. Picking one already in the list changes
            // nothing.
            if (measurementEdit.Instruments.IndexOf((MeasuringInstrument)e.Item.Tag) == -1)
            {
                // The instrument is added to the merged list, and resetting bindingSource2 makes
                // it appear in listBoxInstruments.
                measurementEdit.Instruments.Add((MeasuringInstrument)e.Item.Tag);
                bindingSource2.ResetCurrentItem();
                listBoxInstruments.Invalidate();
                onDataChanged(true);
            }
        }

        /// <summary>
        /// Copies the list selection into buttonEditInstrument, which has no binding. isLoading is
        /// raised meanwhile, so buttonEdit_EditValueChanged does not mark a change.
        /// </summary>
        private void listBoxInstruments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While loading, the instrument editor is only prefilled from the list, and only when
            // it is still empty.
            if (bindingSource1 == null || isLoading)
            {
                if (bindingSource1 != null && this.buttonEditInstrument.EditValue == null &&
                    listBoxInstruments.SelectedValue != null && listBoxInstruments.SelectedValue is MeasuringInstrument)
                {
                    this.buttonEditInstrument.EditValue = listBoxInstruments.SelectedValue;
                }
                return;
            }

            isLoading = true;
            measurementValuesControl1.IsLoading = this.isLoading;
            // With no selection the editor gets DBNull, which the edit and remove paths treat as
            // empty.
            if (listBoxInstruments.SelectedValue != null)
            {
                buttonEditInstrument.EditValue = listBoxInstruments.SelectedValue;
            }
            else
            {
                buttonEditInstrument.EditValue = DBNull.Value;
            }
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;
        }

        /// <summary>
        /// Edits the instrument shown in buttonEditInstrument in a modal dialog. A null or DBNull
        /// editor value does nothing.
        /// </summary>
        private void showInstrumentEditPopup(Point location)
        {
            if (buttonEditInstrument.EditValue == null || buttonEditInstrument.EditValue == DBNull.Value)
            {
                return;
            }
            popupControlDetails.HidePopup();
            MeasuringInstrument instrument = (MeasuringInstrument)this.buttonEditInstrument.EditValue;

            // Example: uid 12 and not private gives editable. uid 12, private and IsPrivateRecord
            // true gives read-only. uid 0 is always read-only.
            bool isEditable = instrument.uid > 0 && (instrument.IsPrivate == false || MeasuringInstrumentDao.IsPrivateRecord(instrument) == false);

            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("ModifyMeasDeviceTitle"));
            form.AddControl(new MeasuringInstrumentControl(isEditable));
            form.Data = instrument;

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                instrument = ((MeasuringInstrument)form.Data);
                // Only editable instruments are saved to the database. Read-only ones still
                // replace the list entry and the editor value locally.
                if (isEditable)
                {
                    BrabeTroDao<MeasuringInstrument>.Save(instrument);
                }
                buttonEditInstrument.EditValue = instrument;
                // Replaces the entry at the current list position with the instrument returned by
                // the dialog.
                bindingSource2.List[bindingSource2.Position] = instrument;
                onDataChanged(true);
            }
            showPopupDetails();
        }

        #endregion

        /// <summary>
        /// OK outside table mode. It commits the bindings, checks the errors, saves into the
        /// measurements and raises the save or update event.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            popupControlDetails.HidePopup();
            // EndEdit commits pending values, which runs BindingComplete validation before
            // HasErrors is checked.
            this.bindingSource1.EndEdit();

            // HasErrors reflects the per-control errors that binding_BindingComplete set during
            // EndEdit and earlier edits.
            if (!dxErrorProvider1.HasErrors)
            {
                this.SaveObjects();
                // Events receive the same dictionary whose measurements SaveObjects has just
                // updated.
                this.OnChanged(new MeasurementControlEventArgs(measurements, this.isNew));
                this.isNew = false;
            }
            else
            {
                // On errors nothing is written back and onDataChanged is not called, so the dirty
                // state and the buttons stay as they were.
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
            }
        }

        /// <summary>
        /// Cancel outside table mode. The event receives the dictionary and the current isNew.
        /// </summary>
        private void btnStorno_Click(object sender, System.EventArgs e)
        {
            popupControlDetails.HidePopup();

            // Cancel rebuilds the merged edit from the unchanged measurements, which discards all
            // pending edits.
            this.ReloadData();

            MeasurementCancelEdit(this, new MeasurementControlEventArgs(measurements, this.isNew));
        }

        /// <summary>
        /// Closes the details popup whenever focus leaves the whole control.
        /// </summary>
        private void MeasurementControl_Leave(object sender, EventArgs e)
        {
            popupControlDetails.HidePopup();
        }

        private void popupCloseButton_Click(object sender, System.EventArgs e)
        {
            popupControlDetails.HidePopup();
        }

        /// <summary>
        /// Any change to the date outside loading counts, with no old and new comparison as in
        /// edit_Leave.
        /// </summary>
        private void dateEditRevision_EditValueChanged(object sender, System.EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            onDataChanged(true);
        }

        /// <summary>
        /// Shared EditValueChanged handler of the report, supplier, instrument and inspector
        /// editors.
        /// </summary>
        private void buttonEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            onDataChanged(true);
        }

        /// <summary>
        /// Editors in the popup use isLoading, so after this an edit there through
        /// buttonEdit_EditValueChanged marks the panel changed.
        /// </summary>
        private void popupControlDetails_Enter(object sender, EventArgs e)
        {
            // переводим форму в состояние редактирования после того, как
            // юзверь воспользовался попап-окном.

            isLoading = false;
        }

        private void dropDownDetails_Click(object sender, System.EventArgs e)
        {
            showPopupDetails();
        }

        /// <summary>
        /// Opens the attachment manager for the merged edit.
        /// </summary>
        private void dropDownAttachements_Click(object sender, System.EventArgs e)
        {
            showPopupAttachements();
        }

        #region Private Methods

        /// <summary>
        /// Single switch for the dirty state. It sets changed for ObjectChanged and, outside table
        /// mode, enables or disables OK and Cancel together.
        /// </summary>
        private void onDataChanged(Boolean status)
        {
            changed = status;
            if (tableMode)
            {
                return;
            }

            btnOk.Enabled = btnStorno.Enabled = status;
        }

        /// <summary>
        /// Shows popupControlDetails under dropDownDetails. It is also called after each edit
        /// dialog to bring the popup back.
        /// </summary>
        private void showPopupDetails()
        {
            // после смены формы или закрытия попапа. последний элемент формы - панель
            // смены реквизита замера. при открывании маленого поп-апа -
            // - мешает этот элемент

            isLoading = true;
            measurementValuesControl1.IsLoading = this.isLoading;

            // The dropdown's top-left corner plus its size gives its bottom-right corner. Moving
            // left by the popup width plus 5 puts the popup's right edge 5 px inside the button's
            // right edge, just below the button.
            Point location = xtraScrollableControl1.PointToScreen(this.dropDownDetails.Location);
            location = Point.Add(location, this.dropDownDetails.Size);
            // Example: a button at screen point (500, 100) sized 80 by 24 with a popup 300 wide
            // gives (500 + 80 - 300 - 5, 124), which is (275, 124).
            location = Point.Add(location, new Size(-popupControlDetails.Width - 5, 0));
            popupControlDetails.ShowPopup(location);

            // Only the showing counts as loading: the panel is edited while the popup stays open.
            isLoading = false;
            measurementValuesControl1.IsLoading = this.isLoading;
        }

        /// <summary>
        /// Opens a modal attachments dialog on measurementEdit.Attachments, limited to the screen
        /// working area.
        /// </summary>
        private void showPopupAttachements()
        {
            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("AttachmentManagerTitle"));
            AttachmentsControl attachmentsControl1 = new AttachmentsControl(Owner.Directory);
            // Tells the attachments control whether several measurements are merged.
            attachmentsControl1.IsMultiple = this.measurementEdit.IsMultiple;
            form.AddControl(attachmentsControl1);

            form.Data = measurementEdit.Attachments;
            // The merged edit needs the owner's directory to store the attachments.
            measurementEdit.ownerDirectory = Owner.Directory;

            form.MaximumSize = System.Windows.Forms.SystemInformation.WorkingArea.Size;
            Size size = attachmentsControl1.Size;
            // The attachments control is sized to the form's client height minus 60, and AutoSize
            // then grows the form around it up to the working area.
            size.Height = form.ClientSize.Height - 60;
            attachmentsControl1.Size = size;
            form.AutoSize = true;

            // On OK the dialog's Data replaces the merged edit's attachment list. Outside table
            // mode OK and Cancel are enabled, but changed is not set.
            if (form.ShowDialog() == DialogResult.OK)
            {
                measurementEdit.Attachments = (System.Collections.ArrayList)form.Data;
                // In table mode only the attachments are taken over. The buttons stay as they are.
                if (tableMode)
                {
                    return;
                }
                btnOk.Enabled = btnStorno.Enabled = true;
            }
        }

        /// <summary>
        /// Handles edits in the values grid. Each one copies the list back, recomputes the statuses
        /// and marks the panel changed.
        /// </summary>
        private void measurementValuesControl1_MeasValueChanged(object sender)
        {
            // The values control's list is copied back before the status recomputation reads it.
            measurementEdit.Values = measurementValuesControl1.DataList;
            this.updateMeasurementStatus();
            this.onDataChanged(true);
        }

        #endregion

        #region IPopupEditControl Members

        /// <summary>
        /// tableMode is cleared before SaveObjects, so its onDataChanged(false) disables OK and
        /// Cancel, which SetDataObject had already hidden.
        /// </summary>
        public object GetDataObject()
        {
            // Table mode ends here, and the caller gets the same dictionary it passed to
            // SetDataObject, now updated.
            this.tableMode = false;
            SaveObjects();
            return measurements;
        }

        /// <summary>
        /// Expects a Dictionary&lt;int, Measurement&gt;. Any other type fails the cast before
        /// anything is loaded.
        /// </summary>
        public void SetDataObject(object dataObject)
        {
            // Table mode hides OK and Cancel, which hands confirmation to the hosting form through
            // OnOkClick and OnStornoClick.
            btnOk.Visible = btnStorno.Visible = false;
            this.tableMode = true;
            LoadObjects((Dictionary<int, Measurement>)dataObject);
        }

        /// <summary>
        /// Validation gate for the host. It returns true when no binding errors are shown, and
        /// otherwise shows the message and returns false.
        /// </summary>
        public bool OnOkClick()
        {
            // Commits pending edits so that validation errors are known. Saving happens later in
            // GetDataObject.
            this.bindingSource1.EndEdit();

            if (!dxErrorProvider1.HasErrors)
            {
                return true;
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
                return false;
            }
        }

        /// <summary>
        /// No rollback is needed because edits stay in measurementEdit and only reach the
        /// measurements when GetDataObject calls SaveObjects.
        /// </summary>
        public bool OnStornoClick()
        {
            // выполнять отмену не нужно
            return true;
        }

        /// <summary>
        /// Reports the dirty flag kept by onDataChanged, which stays current in table mode.
        /// </summary>
        public bool ObjectChanged
        {
            get { return changed; }
        }

        #endregion

        /// <summary>
        /// Looks at keys before the child editors get them, so F2 works from any editor in the
        /// panel.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (tableMode)
            {
                return false; // no keyboard processing
            }

            // F2 acts as OK, but only while OK is enabled, so unchanged data is not saved again.
            if (m.Msg == 0x0100 && m.WParam == (IntPtr)Keys.F2 && this.btnOk.Enabled) // 0x0100 is WM_KEYDOWN
            {
                this.btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Disposes the designer components along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns the non-control components created with it, such as the binding sources, bar
        /// managers and error provider. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.LabelControl labelMain;
        private DevExpress.XtraEditors.ListBoxControl listBoxInstruments;
        private System.Windows.Forms.Label labelInstruments;
        private DevExpress.XtraEditors.ButtonEdit buttonEditInspector;
        private System.Windows.Forms.Label labelInspector;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSupplier;
        private System.Windows.Forms.Label labelSupplier;
        private DevExpress.XtraEditors.ButtonEdit buttonEditInstrument;
        private DevExpress.XtraEditors.DateEdit dateEditRevision;
        private System.Windows.Forms.Label labelDate;
        private DevExpress.XtraEditors.MemoEdit memoInsNote;
        private DevExpress.XtraEditors.MemoEdit memoTestOpNote;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxMeas;
        private DevExpress.XtraEditors.MemoEdit memoMeasNote;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxStatus;
        private System.Windows.Forms.Label labelOutcomeUser;
        private System.Windows.Forms.Label labelOutcome;
        private DevExpress.XtraEditors.MemoEdit memoNote;
        private DevExpress.XtraEditors.LabelControl labelInsp;
        private DevExpress.XtraEditors.LabelControl labelTestOp;
        private DevExpress.XtraEditors.LabelControl labelMeas;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxIns;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxTestOp;
        /// <summary>
        /// Shows the errors set in binding_BindingComplete, and its HasErrors gates both OK paths.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.DropDownButton btnStorno;
        private DevExpress.XtraEditors.DropDownButton btnOk;
        /// <summary>
        /// Floating panel that holds the report, supplier, inspector and instrument editors and the
        /// instrument list.
        /// </summary>
        private DevExpress.XtraBars.PopupControlContainer popupControlDetails;
        private DevExpress.XtraEditors.DropDownButton dropDownDetails;
        /// <summary>
        /// Chained in ReloadData to bindingSource1 with DataMember Instruments, and feeds
        /// listBoxInstruments.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource2;
        private DevExpress.XtraEditors.SimpleButton popupCloseButton;
        private DevExpress.Utils.ImageCollection imageCollection1;
        /// <summary>
        /// Bar manager of popupControlDetails. showPopupMenu builds its menus on it.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        /// <summary>
        /// Main binding source. At design time it holds the MeasurementEdit type, and ReloadData
        /// gives it the merged edit.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        /// <summary>
        /// Grid of measured values, fed from measurementEdit.Values and reporting edits through
        /// MeasValueChanged.
        /// </summary>
        private MeasurementValuesControl measurementValuesControl1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Bar manager of the control itself, holding the four bar items declared below.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barNotMeasured;
        private DevExpress.XtraBars.BarButtonItem barLowerLimitOff;
        private DevExpress.XtraBars.BarButtonItem barUpperLimitOff;
        private DevExpress.XtraBars.BarButtonItem barEditValues;
        private DevExpress.XtraEditors.DropDownButton dropDownAttachements;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditReport;

        /// <summary>
        /// Creates the controls, applies localized resources and wires every event handler used
        /// above. Many editor settings come from the resource file rather than from code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnStorno = new DevExpress.XtraEditors.DropDownButton();
            this.btnOk = new DevExpress.XtraEditors.DropDownButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.popupControlDetails = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.buttonEditReport = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.popupCloseButton = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditSupplier = new DevExpress.XtraEditors.ButtonEdit();
            this.labelInstruments = new System.Windows.Forms.Label();
            this.labelSupplier = new System.Windows.Forms.Label();
            this.labelInspector = new System.Windows.Forms.Label();
            this.buttonEditInstrument = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditInspector = new DevExpress.XtraEditors.ButtonEdit();
            this.listBoxInstruments = new DevExpress.XtraEditors.ListBoxControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barNotMeasured = new DevExpress.XtraBars.BarButtonItem();
            this.barLowerLimitOff = new DevExpress.XtraBars.BarButtonItem();
            this.barUpperLimitOff = new DevExpress.XtraBars.BarButtonItem();
            this.barEditValues = new DevExpress.XtraBars.BarButtonItem();
            this.dropDownAttachements = new DevExpress.XtraEditors.DropDownButton();
            this.measurementValuesControl1 = new MeasurementValuesControl();
            this.dropDownDetails = new DevExpress.XtraEditors.DropDownButton();
            this.imageComboBoxIns = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageComboBoxTestOp = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.memoMeasNote = new DevExpress.XtraEditors.MemoEdit();
            this.memoTestOpNote = new DevExpress.XtraEditors.MemoEdit();
            this.memoInsNote = new DevExpress.XtraEditors.MemoEdit();
            this.labelInsp = new DevExpress.XtraEditors.LabelControl();
            this.labelTestOp = new DevExpress.XtraEditors.LabelControl();
            this.labelMeas = new DevExpress.XtraEditors.LabelControl();
            this.memoNote = new DevExpress.XtraEditors.MemoEdit();
            this.imageComboBoxStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.dateEditRevision = new DevExpress.XtraEditors.DateEdit();
            this.imageComboBoxMeas = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelOutcome = new System.Windows.Forms.Label();
            this.labelOutcomeUser = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.labelMain = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.bindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlDetails)).BeginInit();
            this.popupControlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInstrument.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInspector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxIns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxTestOp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoMeasNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoTestOpNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoInsNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRevision.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRevision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxMeas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnStorno);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.xtraScrollableControl1);
            this.panel1.Controls.Add(this.labelMain);
            this.panel1.Name = "panel1";
            // 
            // btnStorno
            // 
            this.btnStorno.AccessibleDescription = null;
            this.btnStorno.AccessibleName = null;
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.BackgroundImage = null;
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.ShowArrowButton = false;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.ShowArrowButton = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.AccessibleDescription = null;
            this.xtraScrollableControl1.AccessibleName = null;
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.BackgroundImage = null;
            this.xtraScrollableControl1.Controls.Add(this.popupControlDetails);
            this.xtraScrollableControl1.Controls.Add(this.dropDownAttachements);
            this.xtraScrollableControl1.Controls.Add(this.measurementValuesControl1);
            this.xtraScrollableControl1.Controls.Add(this.dropDownDetails);
            this.xtraScrollableControl1.Controls.Add(this.imageComboBoxIns);
            this.xtraScrollableControl1.Controls.Add(this.imageComboBoxTestOp);
            this.xtraScrollableControl1.Controls.Add(this.memoMeasNote);
            this.xtraScrollableControl1.Controls.Add(this.memoTestOpNote);
            this.xtraScrollableControl1.Controls.Add(this.memoInsNote);
            this.xtraScrollableControl1.Controls.Add(this.labelInsp);
            this.xtraScrollableControl1.Controls.Add(this.labelTestOp);
            this.xtraScrollableControl1.Controls.Add(this.labelMeas);
            this.xtraScrollableControl1.Controls.Add(this.memoNote);
            this.xtraScrollableControl1.Controls.Add(this.imageComboBoxStatus);
            this.xtraScrollableControl1.Controls.Add(this.dateEditRevision);
            this.xtraScrollableControl1.Controls.Add(this.imageComboBoxMeas);
            this.xtraScrollableControl1.Controls.Add(this.labelOutcome);
            this.xtraScrollableControl1.Controls.Add(this.labelOutcomeUser);
            this.xtraScrollableControl1.Controls.Add(this.labelDate);
            this.xtraScrollableControl1.Font = null;
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // popupControlDetails
            // 
            this.popupControlDetails.AccessibleDescription = null;
            this.popupControlDetails.AccessibleName = null;
            resources.ApplyResources(this.popupControlDetails, "popupControlDetails");
            this.popupControlDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlDetails.CausesValidation = false;
            this.popupControlDetails.CloseOnLostFocus = false;
            this.popupControlDetails.CloseOnOuterMouseClick = false;
            this.popupControlDetails.Controls.Add(this.buttonEditReport);
            this.popupControlDetails.Controls.Add(this.labelControl2);
            this.popupControlDetails.Controls.Add(this.popupCloseButton);
            this.popupControlDetails.Controls.Add(this.buttonEditSupplier);
            this.popupControlDetails.Controls.Add(this.labelInstruments);
            this.popupControlDetails.Controls.Add(this.labelSupplier);
            this.popupControlDetails.Controls.Add(this.labelInspector);
            this.popupControlDetails.Controls.Add(this.buttonEditInstrument);
            this.popupControlDetails.Controls.Add(this.buttonEditInspector);
            this.popupControlDetails.Controls.Add(this.listBoxInstruments);
            this.popupControlDetails.Controls.Add(this.barDockControl3);
            this.popupControlDetails.Controls.Add(this.barDockControl4);
            this.popupControlDetails.Controls.Add(this.barDockControl2);
            this.popupControlDetails.Controls.Add(this.barDockControl1);
            this.popupControlDetails.LookAndFeel.SkinName = "Black";
            this.popupControlDetails.Manager = this.barManager1;
            this.popupControlDetails.Name = "popupControlDetails";
            this.popupControlDetails.UseDisabledStatePainter = false;
            this.popupControlDetails.Enter += new System.EventHandler(this.popupControlDetails_Enter);
            // 
            // buttonEditReport
            // 
            resources.ApplyResources(this.buttonEditReport, "buttonEditReport");
            this.buttonEditReport.BackgroundImage = null;
            this.buttonEditReport.EditValue = null;
            this.buttonEditReport.Name = "buttonEditReport";
            this.buttonEditReport.Properties.AccessibleDescription = null;
            this.buttonEditReport.Properties.AccessibleName = null;
            this.buttonEditReport.Properties.AllowFocused = false;
            this.buttonEditReport.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.buttonEditReport.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.buttonEditReport.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEditReport.Properties.AutoHeight")));
            this.buttonEditReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditReport.Properties.Buttons"))), resources.GetString("buttonEditReport.Properties.Buttons1"), ((int)(resources.GetObject("buttonEditReport.Properties.Buttons2"))), ((bool)(resources.GetObject("buttonEditReport.Properties.Buttons3"))), ((bool)(resources.GetObject("buttonEditReport.Properties.Buttons4"))), ((bool)(resources.GetObject("buttonEditReport.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("buttonEditReport.Properties.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("buttonEditReport.Properties.Buttons7"), null, null, ((bool)(resources.GetObject("buttonEditReport.Properties.Buttons8")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditReport.Properties.Buttons9"))))});
            this.buttonEditReport.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEditReport.Properties.Mask.AutoComplete")));
            this.buttonEditReport.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditReport.Properties.Mask.BeepOnError")));
            this.buttonEditReport.Properties.Mask.EditMask = resources.GetString("buttonEditReport.Properties.Mask.EditMask");
            this.buttonEditReport.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEditReport.Properties.Mask.IgnoreMaskBlank")));
            this.buttonEditReport.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditReport.Properties.Mask.MaskType")));
            this.buttonEditReport.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEditReport.Properties.Mask.PlaceHolder")));
            this.buttonEditReport.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEditReport.Properties.Mask.SaveLiteral")));
            this.buttonEditReport.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditReport.Properties.Mask.ShowPlaceHolders")));
            this.buttonEditReport.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEditReport.Properties.Mask.UseMaskAsDisplayFormat")));
            this.buttonEditReport.Properties.NullValuePrompt = resources.GetString("buttonEditReport.Properties.NullValuePrompt");
            this.buttonEditReport.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEditReport.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEditReport.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEditReport.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditReport_ButtonClick);
            this.buttonEditReport.EditValueChanged += new System.EventHandler(this.buttonEdit_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AccessibleDescription = null;
            this.labelControl2.AccessibleName = null;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // popupCloseButton
            // 
            this.popupCloseButton.AccessibleDescription = null;
            this.popupCloseButton.AccessibleName = null;
            resources.ApplyResources(this.popupCloseButton, "popupCloseButton");
            this.popupCloseButton.BackgroundImage = null;
            this.popupCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.popupCloseButton.Name = "popupCloseButton";
            this.popupCloseButton.Click += new System.EventHandler(this.popupCloseButton_Click);
            // 
            // buttonEditSupplier
            // 
            resources.ApplyResources(this.buttonEditSupplier, "buttonEditSupplier");
            this.buttonEditSupplier.BackgroundImage = null;
            this.buttonEditSupplier.EditValue = null;
            this.buttonEditSupplier.Name = "buttonEditSupplier";
            this.buttonEditSupplier.Properties.AccessibleDescription = null;
            this.buttonEditSupplier.Properties.AccessibleName = null;
            this.buttonEditSupplier.Properties.AllowFocused = false;
            this.buttonEditSupplier.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.buttonEditSupplier.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.buttonEditSupplier.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEditSupplier.Properties.AutoHeight")));
            this.buttonEditSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditSupplier.Properties.Buttons"))))});
            this.buttonEditSupplier.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEditSupplier.Properties.Mask.AutoComplete")));
            this.buttonEditSupplier.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditSupplier.Properties.Mask.BeepOnError")));
            this.buttonEditSupplier.Properties.Mask.EditMask = resources.GetString("buttonEditSupplier.Properties.Mask.EditMask");
            this.buttonEditSupplier.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEditSupplier.Properties.Mask.IgnoreMaskBlank")));
            this.buttonEditSupplier.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditSupplier.Properties.Mask.MaskType")));
            this.buttonEditSupplier.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEditSupplier.Properties.Mask.PlaceHolder")));
            this.buttonEditSupplier.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEditSupplier.Properties.Mask.SaveLiteral")));
            this.buttonEditSupplier.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditSupplier.Properties.Mask.ShowPlaceHolders")));
            this.buttonEditSupplier.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEditSupplier.Properties.Mask.UseMaskAsDisplayFormat")));
            this.buttonEditSupplier.Properties.NullValuePrompt = resources.GetString("buttonEditSupplier.Properties.NullValuePrompt");
            this.buttonEditSupplier.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEditSupplier.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEditSupplier.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEditSupplier.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSupplier_ButtonClick);
            this.buttonEditSupplier.EditValueChanged += new System.EventHandler(this.buttonEdit_EditValueChanged);
            // 
            // labelInstruments
            // 
            this.labelInstruments.AccessibleDescription = null;
            this.labelInstruments.AccessibleName = null;
            resources.ApplyResources(this.labelInstruments, "labelInstruments");
            this.labelInstruments.Font = null;
            this.labelInstruments.Name = "labelInstruments";
            // 
            // labelSupplier
            // 
            this.labelSupplier.AccessibleDescription = null;
            this.labelSupplier.AccessibleName = null;
            resources.ApplyResources(this.labelSupplier, "labelSupplier");
            this.labelSupplier.Font = null;
            this.labelSupplier.Name = "labelSupplier";
            // 
            // labelInspector
            // 
            this.labelInspector.AccessibleDescription = null;
            this.labelInspector.AccessibleName = null;
            resources.ApplyResources(this.labelInspector, "labelInspector");
            this.labelInspector.Font = null;
            this.labelInspector.Name = "labelInspector";
            // 
            // buttonEditInstrument
            // 
            resources.ApplyResources(this.buttonEditInstrument, "buttonEditInstrument");
            this.buttonEditInstrument.BackgroundImage = null;
            this.buttonEditInstrument.EditValue = null;
            this.buttonEditInstrument.Name = "buttonEditInstrument";
            this.buttonEditInstrument.Properties.AccessibleDescription = null;
            this.buttonEditInstrument.Properties.AccessibleName = null;
            this.buttonEditInstrument.Properties.AllowFocused = false;
            this.buttonEditInstrument.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.buttonEditInstrument.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.buttonEditInstrument.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEditInstrument.Properties.AutoHeight")));
            this.buttonEditInstrument.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditInstrument.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditInstrument.Properties.Buttons1"))))});
            this.buttonEditInstrument.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEditInstrument.Properties.Mask.AutoComplete")));
            this.buttonEditInstrument.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditInstrument.Properties.Mask.BeepOnError")));
            this.buttonEditInstrument.Properties.Mask.EditMask = resources.GetString("buttonEditInstrument.Properties.Mask.EditMask");
            this.buttonEditInstrument.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEditInstrument.Properties.Mask.IgnoreMaskBlank")));
            this.buttonEditInstrument.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditInstrument.Properties.Mask.MaskType")));
            this.buttonEditInstrument.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEditInstrument.Properties.Mask.PlaceHolder")));
            this.buttonEditInstrument.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEditInstrument.Properties.Mask.SaveLiteral")));
            this.buttonEditInstrument.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditInstrument.Properties.Mask.ShowPlaceHolders")));
            this.buttonEditInstrument.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEditInstrument.Properties.Mask.UseMaskAsDisplayFormat")));
            this.buttonEditInstrument.Properties.NullValuePrompt = resources.GetString("buttonEditInstrument.Properties.NullValuePrompt");
            this.buttonEditInstrument.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEditInstrument.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEditInstrument.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEditInstrument.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditInstrument_ButtonClick);
            this.buttonEditInstrument.EditValueChanged += new System.EventHandler(this.buttonEdit_EditValueChanged);
            // 
            // buttonEditInspector
            // 
            resources.ApplyResources(this.buttonEditInspector, "buttonEditInspector");
            this.buttonEditInspector.BackgroundImage = null;
            this.buttonEditInspector.EditValue = null;
            this.buttonEditInspector.Name = "buttonEditInspector";
            this.buttonEditInspector.Properties.AccessibleDescription = null;
            this.buttonEditInspector.Properties.AccessibleName = null;
            this.buttonEditInspector.Properties.AllowFocused = false;
            this.buttonEditInspector.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.buttonEditInspector.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.buttonEditInspector.Properties.AutoHeight = ((bool)(resources.GetObject("buttonEditInspector.Properties.AutoHeight")));
            this.buttonEditInspector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("buttonEditInspector.Properties.Buttons"))))});
            this.buttonEditInspector.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("buttonEditInspector.Properties.Mask.AutoComplete")));
            this.buttonEditInspector.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("buttonEditInspector.Properties.Mask.BeepOnError")));
            this.buttonEditInspector.Properties.Mask.EditMask = resources.GetString("buttonEditInspector.Properties.Mask.EditMask");
            this.buttonEditInspector.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("buttonEditInspector.Properties.Mask.IgnoreMaskBlank")));
            this.buttonEditInspector.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditInspector.Properties.Mask.MaskType")));
            this.buttonEditInspector.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("buttonEditInspector.Properties.Mask.PlaceHolder")));
            this.buttonEditInspector.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("buttonEditInspector.Properties.Mask.SaveLiteral")));
            this.buttonEditInspector.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("buttonEditInspector.Properties.Mask.ShowPlaceHolders")));
            this.buttonEditInspector.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("buttonEditInspector.Properties.Mask.UseMaskAsDisplayFormat")));
            this.buttonEditInspector.Properties.NullValuePrompt = resources.GetString("buttonEditInspector.Properties.NullValuePrompt");
            this.buttonEditInspector.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("buttonEditInspector.Properties.NullValuePromptShowForEmptyValue")));
            this.buttonEditInspector.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEditInspector.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditInspector_ButtonClick);
            this.buttonEditInspector.EditValueChanged += new System.EventHandler(this.buttonEdit_EditValueChanged);
            // 
            // listBoxInstruments
            // 
            this.listBoxInstruments.AccessibleDescription = null;
            this.listBoxInstruments.AccessibleName = null;
            resources.ApplyResources(this.listBoxInstruments, "listBoxInstruments");
            this.listBoxInstruments.BackgroundImage = null;
            this.listBoxInstruments.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.listBoxInstruments.Items.AddRange(new object[] {
            resources.GetString("listBoxInstruments.Items"),
            resources.GetString("listBoxInstruments.Items1"),
            resources.GetString("listBoxInstruments.Items2")});
            this.listBoxInstruments.Name = "listBoxInstruments";
            this.listBoxInstruments.SelectedIndexChanged += new System.EventHandler(this.listBoxInstruments_SelectedIndexChanged);
            // 
            // barDockControl3
            // 
            this.barDockControl3.AccessibleDescription = null;
            this.barDockControl3.AccessibleName = null;
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.barDockControl3.Font = null;
            // 
            // barDockControl4
            // 
            this.barDockControl4.AccessibleDescription = null;
            this.barDockControl4.AccessibleName = null;
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.barDockControl4.Font = null;
            // 
            // barDockControl2
            // 
            this.barDockControl2.AccessibleDescription = null;
            this.barDockControl2.AccessibleName = null;
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.barDockControl2.Font = null;
            // 
            // barDockControl1
            // 
            this.barDockControl1.AccessibleDescription = null;
            this.barDockControl1.AccessibleName = null;
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.barDockControl1.Font = null;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barNotMeasured,
            this.barLowerLimitOff,
            this.barUpperLimitOff,
            this.barEditValues});
            this.barManager1.MaxItemId = 4;
            this.barManager1.UseAltKeyForMenu = false;
            this.barManager1.UseF10KeyForMenu = false;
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
            // barNotMeasured
            // 
            this.barNotMeasured.AccessibleDescription = null;
            this.barNotMeasured.AccessibleName = null;
            resources.ApplyResources(this.barNotMeasured, "barNotMeasured");
            this.barNotMeasured.Id = 0;
            this.barNotMeasured.ImageIndex = 0;
            this.barNotMeasured.Name = "barNotMeasured";
            this.barNotMeasured.Tag = "NotMeasured";
            // 
            // barLowerLimitOff
            // 
            this.barLowerLimitOff.AccessibleDescription = null;
            this.barLowerLimitOff.AccessibleName = null;
            resources.ApplyResources(this.barLowerLimitOff, "barLowerLimitOff");
            this.barLowerLimitOff.Id = 1;
            this.barLowerLimitOff.Name = "barLowerLimitOff";
            this.barLowerLimitOff.Tag = "LowerLimitOff";
            // 
            // barUpperLimitOff
            // 
            this.barUpperLimitOff.AccessibleDescription = null;
            this.barUpperLimitOff.AccessibleName = null;
            resources.ApplyResources(this.barUpperLimitOff, "barUpperLimitOff");
            this.barUpperLimitOff.Id = 2;
            this.barUpperLimitOff.Name = "barUpperLimitOff";
            this.barUpperLimitOff.Tag = "UpperLimitOff";
            // 
            // barEditValues
            // 
            this.barEditValues.AccessibleDescription = null;
            this.barEditValues.AccessibleName = null;
            resources.ApplyResources(this.barEditValues, "barEditValues");
            this.barEditValues.Id = 3;
            this.barEditValues.Name = "barEditValues";
            this.barEditValues.Tag = "EditValues";
            // 
            // dropDownAttachements
            // 
            this.dropDownAttachements.AccessibleDescription = null;
            this.dropDownAttachements.AccessibleName = null;
            resources.ApplyResources(this.dropDownAttachements, "dropDownAttachements");
            this.dropDownAttachements.BackgroundImage = null;
            this.dropDownAttachements.Image = ((System.Drawing.Image)(resources.GetObject("dropDownAttachements.Image")));
            this.dropDownAttachements.Name = "dropDownAttachements";
            this.dropDownAttachements.ShowArrowButton = false;
            this.dropDownAttachements.Click += new System.EventHandler(this.dropDownAttachements_Click);
            // 
            // measurementValuesControl1
            // 
            this.measurementValuesControl1.AccessibleDescription = null;
            this.measurementValuesControl1.AccessibleName = null;
            resources.ApplyResources(this.measurementValuesControl1, "measurementValuesControl1");
            this.measurementValuesControl1.BackgroundImage = null;
            this.measurementValuesControl1.DataList = null;
            this.measurementValuesControl1.IsLoading = false;
            this.measurementValuesControl1.Name = "measurementValuesControl1";
            this.measurementValuesControl1.MeasValueChanged += new MeasuredValueChanged(this.measurementValuesControl1_MeasValueChanged);
            // 
            // dropDownDetails
            // 
            this.dropDownDetails.AccessibleDescription = null;
            this.dropDownDetails.AccessibleName = null;
            resources.ApplyResources(this.dropDownDetails, "dropDownDetails");
            this.dropDownDetails.BackgroundImage = null;
            this.dropDownDetails.Image = ((System.Drawing.Image)(resources.GetObject("dropDownDetails.Image")));
            this.dropDownDetails.Name = "dropDownDetails";
            this.dropDownDetails.ShowArrowButton = false;
            this.dropDownDetails.Click += new System.EventHandler(this.dropDownDetails_Click);
            // 
            // imageComboBoxIns
            // 
            resources.ApplyResources(this.imageComboBoxIns, "imageComboBoxIns");
            this.imageComboBoxIns.BackgroundImage = null;
            this.imageComboBoxIns.EnterMoveNextControl = true;
            this.imageComboBoxIns.Name = "imageComboBoxIns";
            this.imageComboBoxIns.Properties.AccessibleDescription = null;
            this.imageComboBoxIns.Properties.AccessibleName = null;
            this.imageComboBoxIns.Properties.Appearance.Options.UseTextOptions = true;
            this.imageComboBoxIns.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageComboBoxIns.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxIns.Properties.AutoHeight")));
            this.imageComboBoxIns.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxIns.Properties.Buttons"))), resources.GetString("imageComboBoxIns.Properties.Buttons1"), ((int)(resources.GetObject("imageComboBoxIns.Properties.Buttons2"))), ((bool)(resources.GetObject("imageComboBoxIns.Properties.Buttons3"))), ((bool)(resources.GetObject("imageComboBoxIns.Properties.Buttons4"))), ((bool)(resources.GetObject("imageComboBoxIns.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("imageComboBoxIns.Properties.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("imageComboBoxIns.Properties.Buttons7"), null, null, ((bool)(resources.GetObject("imageComboBoxIns.Properties.Buttons8"))))});
            this.imageComboBoxIns.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("imageComboBoxIns.Properties.GlyphAlignment")));
            this.imageComboBoxIns.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxIns.Properties.Items"), null, ((int)(resources.GetObject("imageComboBoxIns.Properties.Items1")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxIns.Properties.Items2"), resources.GetObject("imageComboBoxIns.Properties.Items3"), ((int)(resources.GetObject("imageComboBoxIns.Properties.Items4")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxIns.Properties.Items5"), resources.GetObject("imageComboBoxIns.Properties.Items6"), ((int)(resources.GetObject("imageComboBoxIns.Properties.Items7")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxIns.Properties.Items8"), resources.GetObject("imageComboBoxIns.Properties.Items9"), ((int)(resources.GetObject("imageComboBoxIns.Properties.Items10"))))});
            this.imageComboBoxIns.Properties.NullValuePrompt = resources.GetString("imageComboBoxIns.Properties.NullValuePrompt");
            this.imageComboBoxIns.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("imageComboBoxIns.Properties.NullValuePromptShowForEmptyValue")));
            this.imageComboBoxIns.Properties.SmallImages = this.imageCollection1;
            this.imageComboBoxIns.SelectedIndexChanged += new System.EventHandler(this.imageComboBox_SelectedIndexChanged);
            this.imageComboBoxIns.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // imageComboBoxTestOp
            // 
            resources.ApplyResources(this.imageComboBoxTestOp, "imageComboBoxTestOp");
            this.imageComboBoxTestOp.BackgroundImage = null;
            this.imageComboBoxTestOp.EnterMoveNextControl = true;
            this.imageComboBoxTestOp.Name = "imageComboBoxTestOp";
            this.imageComboBoxTestOp.Properties.AccessibleDescription = null;
            this.imageComboBoxTestOp.Properties.AccessibleName = null;
            this.imageComboBoxTestOp.Properties.Appearance.Options.UseTextOptions = true;
            this.imageComboBoxTestOp.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageComboBoxTestOp.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxTestOp.Properties.AutoHeight")));
            this.imageComboBoxTestOp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons"))), resources.GetString("imageComboBoxTestOp.Properties.Buttons1"), ((int)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons2"))), ((bool)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons3"))), ((bool)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons4"))), ((bool)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("imageComboBoxTestOp.Properties.Buttons7"), null, null, ((bool)(resources.GetObject("imageComboBoxTestOp.Properties.Buttons8"))))});
            this.imageComboBoxTestOp.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("imageComboBoxTestOp.Properties.GlyphAlignment")));
            this.imageComboBoxTestOp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxTestOp.Properties.Items"), null, ((int)(resources.GetObject("imageComboBoxTestOp.Properties.Items1")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxTestOp.Properties.Items2"), resources.GetObject("imageComboBoxTestOp.Properties.Items3"), ((int)(resources.GetObject("imageComboBoxTestOp.Properties.Items4")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxTestOp.Properties.Items5"), resources.GetObject("imageComboBoxTestOp.Properties.Items6"), ((int)(resources.GetObject("imageComboBoxTestOp.Properties.Items7")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxTestOp.Properties.Items8"), resources.GetObject("imageComboBoxTestOp.Properties.Items9"), ((int)(resources.GetObject("imageComboBoxTestOp.Properties.Items10"))))});
            this.imageComboBoxTestOp.Properties.NullValuePrompt = resources.GetString("imageComboBoxTestOp.Properties.NullValuePrompt");
            this.imageComboBoxTestOp.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("imageComboBoxTestOp.Properties.NullValuePromptShowForEmptyValue")));
            this.imageComboBoxTestOp.Properties.SmallImages = this.imageCollection1;
            this.imageComboBoxTestOp.SelectedIndexChanged += new System.EventHandler(this.imageComboBox_SelectedIndexChanged);
            this.imageComboBoxTestOp.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // memoMeasNote
            // 
            resources.ApplyResources(this.memoMeasNote, "memoMeasNote");
            this.memoMeasNote.BackgroundImage = null;
            this.memoMeasNote.EditValue = null;
            this.memoMeasNote.EnterMoveNextControl = true;
            this.memoMeasNote.Name = "memoMeasNote";
            this.memoMeasNote.Properties.AccessibleDescription = null;
            this.memoMeasNote.Properties.AccessibleName = null;
            this.memoMeasNote.Properties.NullValuePrompt = resources.GetString("memoMeasNote.Properties.NullValuePrompt");
            this.memoMeasNote.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoMeasNote.Properties.NullValuePromptShowForEmptyValue")));
            this.memoMeasNote.Leave += new System.EventHandler(this.edit_Leave);
            this.memoMeasNote.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // memoTestOpNote
            // 
            resources.ApplyResources(this.memoTestOpNote, "memoTestOpNote");
            this.memoTestOpNote.BackgroundImage = null;
            this.memoTestOpNote.EditValue = null;
            this.memoTestOpNote.EnterMoveNextControl = true;
            this.memoTestOpNote.Name = "memoTestOpNote";
            this.memoTestOpNote.Properties.AccessibleDescription = null;
            this.memoTestOpNote.Properties.AccessibleName = null;
            this.memoTestOpNote.Properties.NullValuePrompt = resources.GetString("memoTestOpNote.Properties.NullValuePrompt");
            this.memoTestOpNote.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoTestOpNote.Properties.NullValuePromptShowForEmptyValue")));
            this.memoTestOpNote.Leave += new System.EventHandler(this.edit_Leave);
            this.memoTestOpNote.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // memoInsNote
            // 
            resources.ApplyResources(this.memoInsNote, "memoInsNote");
            this.memoInsNote.BackgroundImage = null;
            this.memoInsNote.EditValue = null;
            this.memoInsNote.EnterMoveNextControl = true;
            this.memoInsNote.Name = "memoInsNote";
            this.memoInsNote.Properties.AccessibleDescription = null;
            this.memoInsNote.Properties.AccessibleName = null;
            this.memoInsNote.Properties.NullValuePrompt = resources.GetString("memoInsNote.Properties.NullValuePrompt");
            this.memoInsNote.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoInsNote.Properties.NullValuePromptShowForEmptyValue")));
            this.memoInsNote.Leave += new System.EventHandler(this.edit_Leave);
            this.memoInsNote.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // labelInsp
            // 
            this.labelInsp.AccessibleDescription = null;
            this.labelInsp.AccessibleName = null;
            resources.ApplyResources(this.labelInsp, "labelInsp");
            this.labelInsp.Name = "labelInsp";
            // 
            // labelTestOp
            // 
            this.labelTestOp.AccessibleDescription = null;
            this.labelTestOp.AccessibleName = null;
            resources.ApplyResources(this.labelTestOp, "labelTestOp");
            this.labelTestOp.Name = "labelTestOp";
            // 
            // labelMeas
            // 
            this.labelMeas.AccessibleDescription = null;
            this.labelMeas.AccessibleName = null;
            resources.ApplyResources(this.labelMeas, "labelMeas");
            this.labelMeas.Name = "labelMeas";
            // 
            // memoNote
            // 
            resources.ApplyResources(this.memoNote, "memoNote");
            this.memoNote.BackgroundImage = null;
            this.memoNote.EditValue = null;
            this.memoNote.EnterMoveNextControl = true;
            this.memoNote.Name = "memoNote";
            this.memoNote.Properties.AccessibleDescription = null;
            this.memoNote.Properties.AccessibleName = null;
            this.memoNote.Properties.NullValuePrompt = resources.GetString("memoNote.Properties.NullValuePrompt");
            this.memoNote.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoNote.Properties.NullValuePromptShowForEmptyValue")));
            this.memoNote.Leave += new System.EventHandler(this.edit_Leave);
            this.memoNote.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // imageComboBoxStatus
            // 
            resources.ApplyResources(this.imageComboBoxStatus, "imageComboBoxStatus");
            this.imageComboBoxStatus.BackgroundImage = null;
            this.imageComboBoxStatus.EnterMoveNextControl = true;
            this.imageComboBoxStatus.Name = "imageComboBoxStatus";
            this.imageComboBoxStatus.Properties.AccessibleDescription = null;
            this.imageComboBoxStatus.Properties.AccessibleName = null;
            this.imageComboBoxStatus.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.imageComboBoxStatus.Properties.Appearance.BorderColor = System.Drawing.Color.Red;
            this.imageComboBoxStatus.Properties.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.imageComboBoxStatus.Properties.Appearance.Options.UseBackColor = true;
            this.imageComboBoxStatus.Properties.Appearance.Options.UseBorderColor = true;
            this.imageComboBoxStatus.Properties.Appearance.Options.UseTextOptions = true;
            this.imageComboBoxStatus.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageComboBoxStatus.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxStatus.Properties.AutoHeight")));
            this.imageComboBoxStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxStatus.Properties.Buttons"))))});
            this.imageComboBoxStatus.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.imageComboBoxStatus.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("imageComboBoxStatus.Properties.GlyphAlignment")));
            this.imageComboBoxStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxStatus.Properties.Items"), null, ((int)(resources.GetObject("imageComboBoxStatus.Properties.Items1")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxStatus.Properties.Items2"), resources.GetObject("imageComboBoxStatus.Properties.Items3"), ((int)(resources.GetObject("imageComboBoxStatus.Properties.Items4")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxStatus.Properties.Items5"), resources.GetObject("imageComboBoxStatus.Properties.Items6"), ((int)(resources.GetObject("imageComboBoxStatus.Properties.Items7"))))});
            this.imageComboBoxStatus.Properties.NullValuePrompt = resources.GetString("imageComboBoxStatus.Properties.NullValuePrompt");
            this.imageComboBoxStatus.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("imageComboBoxStatus.Properties.NullValuePromptShowForEmptyValue")));
            this.imageComboBoxStatus.Properties.SmallImages = this.imageCollection1;
            this.imageComboBoxStatus.SelectedIndexChanged += new System.EventHandler(this.imageComboBoxStatus_SelectedIndexChanged);
            this.imageComboBoxStatus.Enter += new System.EventHandler(this.edit_Enter);
            this.imageComboBoxStatus.Leave += new System.EventHandler(this.edit_Leave);
            // 
            // dateEditRevision
            // 
            resources.ApplyResources(this.dateEditRevision, "dateEditRevision");
            this.dateEditRevision.BackgroundImage = null;
            this.dateEditRevision.EditValue = null;
            this.dateEditRevision.EnterMoveNextControl = true;
            this.dateEditRevision.Name = "dateEditRevision";
            this.dateEditRevision.Properties.AccessibleDescription = null;
            this.dateEditRevision.Properties.AccessibleName = null;
            this.dateEditRevision.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditRevision.Properties.AutoHeight")));
            this.dateEditRevision.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditRevision.Properties.Buttons"))))});
            this.dateEditRevision.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditRevision.Properties.Mask.AutoComplete")));
            this.dateEditRevision.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditRevision.Properties.Mask.BeepOnError")));
            this.dateEditRevision.Properties.Mask.EditMask = resources.GetString("dateEditRevision.Properties.Mask.EditMask");
            this.dateEditRevision.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditRevision.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditRevision.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditRevision.Properties.Mask.MaskType")));
            this.dateEditRevision.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditRevision.Properties.Mask.PlaceHolder")));
            this.dateEditRevision.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditRevision.Properties.Mask.SaveLiteral")));
            this.dateEditRevision.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditRevision.Properties.Mask.ShowPlaceHolders")));
            this.dateEditRevision.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditRevision.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditRevision.Properties.NullValuePrompt = resources.GetString("dateEditRevision.Properties.NullValuePrompt");
            this.dateEditRevision.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditRevision.Properties.NullValuePromptShowForEmptyValue")));
            this.dateEditRevision.Properties.VistaTimeProperties.AccessibleDescription = null;
            this.dateEditRevision.Properties.VistaTimeProperties.AccessibleName = null;
            this.dateEditRevision.Properties.VistaTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.AutoHeight")));
            this.dateEditRevision.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.AutoComplete")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.BeepOnError")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.EditMask = resources.GetString("dateEditRevision.Properties.VistaTimeProperties.Mask.EditMask");
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.MaskType")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.PlaceHolder")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.SaveLiteral")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditRevision.Properties.VistaTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditRevision.Properties.VistaTimeProperties.NullValuePrompt = resources.GetString("dateEditRevision.Properties.VistaTimeProperties.NullValuePrompt");
            this.dateEditRevision.Properties.VistaTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditRevision.Properties.VistaTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditRevision.EditValueChanged += new System.EventHandler(this.dateEditRevision_EditValueChanged);
            this.dateEditRevision.Leave += new System.EventHandler(this.edit_Leave);
            this.dateEditRevision.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // imageComboBoxMeas
            // 
            resources.ApplyResources(this.imageComboBoxMeas, "imageComboBoxMeas");
            this.imageComboBoxMeas.BackgroundImage = null;
            this.imageComboBoxMeas.EnterMoveNextControl = true;
            this.imageComboBoxMeas.Name = "imageComboBoxMeas";
            this.imageComboBoxMeas.Properties.AccessibleDescription = null;
            this.imageComboBoxMeas.Properties.AccessibleName = null;
            this.imageComboBoxMeas.Properties.Appearance.Options.UseTextOptions = true;
            this.imageComboBoxMeas.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageComboBoxMeas.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxMeas.Properties.AutoHeight")));
            this.imageComboBoxMeas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxMeas.Properties.Buttons"))), resources.GetString("imageComboBoxMeas.Properties.Buttons1"), ((int)(resources.GetObject("imageComboBoxMeas.Properties.Buttons2"))), ((bool)(resources.GetObject("imageComboBoxMeas.Properties.Buttons3"))), ((bool)(resources.GetObject("imageComboBoxMeas.Properties.Buttons4"))), ((bool)(resources.GetObject("imageComboBoxMeas.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("imageComboBoxMeas.Properties.Buttons6"))), null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("imageComboBoxMeas.Properties.Buttons7"), null, null, ((bool)(resources.GetObject("imageComboBoxMeas.Properties.Buttons8"))))});
            this.imageComboBoxMeas.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("imageComboBoxMeas.Properties.GlyphAlignment")));
            this.imageComboBoxMeas.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxMeas.Properties.Items"), null, ((int)(resources.GetObject("imageComboBoxMeas.Properties.Items1")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxMeas.Properties.Items2"), resources.GetObject("imageComboBoxMeas.Properties.Items3"), ((int)(resources.GetObject("imageComboBoxMeas.Properties.Items4")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("imageComboBoxMeas.Properties.Items5"), resources.GetObject("imageComboBoxMeas.Properties.Items6"), ((int)(resources.GetObject("imageComboBoxMeas.Properties.Items7"))))});
            this.imageComboBoxMeas.Properties.NullValuePrompt = resources.GetString("imageComboBoxMeas.Properties.NullValuePrompt");
            this.imageComboBoxMeas.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("imageComboBoxMeas.Properties.NullValuePromptShowForEmptyValue")));
            this.imageComboBoxMeas.Properties.ReadOnly = true;
            this.imageComboBoxMeas.Properties.SmallImages = this.imageCollection1;
            this.imageComboBoxMeas.SelectedIndexChanged += new System.EventHandler(this.imageComboBox_SelectedIndexChanged);
            this.imageComboBoxMeas.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // labelOutcome
            // 
            this.labelOutcome.AccessibleDescription = null;
            this.labelOutcome.AccessibleName = null;
            resources.ApplyResources(this.labelOutcome, "labelOutcome");
            this.labelOutcome.Font = null;
            this.labelOutcome.Name = "labelOutcome";
            // 
            // labelOutcomeUser
            // 
            this.labelOutcomeUser.AccessibleDescription = null;
            this.labelOutcomeUser.AccessibleName = null;
            resources.ApplyResources(this.labelOutcomeUser, "labelOutcomeUser");
            this.labelOutcomeUser.Name = "labelOutcomeUser";
            // 
            // labelDate
            // 
            this.labelDate.AccessibleDescription = null;
            this.labelDate.AccessibleName = null;
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Font = null;
            this.labelDate.Name = "labelDate";
            // 
            // labelMain
            // 
            this.labelMain.AccessibleDescription = null;
            this.labelMain.AccessibleName = null;
            resources.ApplyResources(this.labelMain, "labelMain");
            this.labelMain.Appearance.BackColor = System.Drawing.Color.Gray;
            this.labelMain.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelMain.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelMain.Appearance.Image = global::PelneNo.Properties.Resources.iMeasurementOk;
            this.labelMain.Appearance.Options.UseBackColor = true;
            this.labelMain.Appearance.Options.UseFont = true;
            this.labelMain.Appearance.Options.UseForeColor = true;
            this.labelMain.Appearance.Options.UseImage = true;
            this.labelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelMain.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelMain.Name = "labelMain";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // barManager2
            // 
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl3);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.Form = this.popupControlDetails;
            this.barManager2.MaxItemId = 0;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(MeasurementEdit);
            // 
            // MeasurementControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MeasurementControl";
            this.Leave += new System.EventHandler(this.MeasurementControl_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlDetails)).EndInit();
            this.popupControlDetails.ResumeLayout(false);
            this.popupControlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInstrument.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditInspector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxIns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxTestOp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoMeasNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoTestOpNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoInsNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRevision.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRevision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxMeas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
