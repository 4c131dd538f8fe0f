/*
 * Shows a list of measured values in a grid bound through bindingSource1, where the user can add,
 * reorder, delete and edit rows. The host calls SetDataObject first, then reads GetDataObject and
 * ObjectChanged once OnOkClick has committed the pending edit. The lookup offers the value types;
 * the add button appends a value of the chosen type, while the row buttons and the Ctrl+Up,
 * Ctrl+Down and Delete keys all go through doAction. Every add, row action and cell edit ends in
 * OnValuesChanged, which sets the changed flag and raises ValuesChanged. The measuredValues field
 * is shared by all of these and can be replaced by a new empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using PelneNo.Dao;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PelneNo.Interfaces;
using DevExpress.XtraEditors.Controls;

namespace PelneNo.Components
{
    /// <summary>
    /// Control pro editaci seznamu měřených hodnot (MeasuredValue).
    /// </summary>
    public class MeasuredValuesControl : DevExpress.XtraEditors.XtraUserControl, IPopupEditControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridValues;
        private DevExpress.XtraGrid.Views.Grid.GridView gridValuesView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol2;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol4;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol5;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol6;
        private DevExpress.XtraEditors.LookUpEdit lookUpValueTypes;
        private System.Windows.Forms.BindingSource bindingSource1;

        /// <summary>
        /// Set only by OnValuesChanged and cleared only by SetDataObject.
        /// </summary>
        private bool changed;
        /// <summary>
        /// Filled from the repository by SetDataObject and replaced when the value type editor
        /// closes with OK; it serves only as the lookup's data source.
        /// </summary>
        private IList valueTypes = null;
        /// <summary>
        /// Null until SetDataObject runs; btnAdd_Click and doAction index into it without a null
        /// check, so SetDataObject must come first.
        /// </summary>
        private IList measuredValues = null;

        /// <summary>
        /// Raised after OnValuesChanged has already set the changed flag, so handlers that read
        /// ObjectChanged see true.
        /// </summary>
        public event System.EventHandler ValuesChanged;

        public MeasuredValuesControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasuredValuesControl));
            this.gridValues = new DevExpress.XtraGrid.GridControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridValuesView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridValuesCol1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridValuesCol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValuesCol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValuesCol5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValuesCol6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpValueTypes = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpValueTypes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridValues
            // 
            resources.ApplyResources(this.gridValues, "gridValues");
            this.gridValues.DataSource = this.bindingSource1;
            this.gridValues.MainView = this.gridValuesView1;
            this.gridValues.MinimumSize = new System.Drawing.Size(200, 0);
            this.gridValues.Name = "gridValues";
            this.gridValues.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEdit1});
            this.gridValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridValuesView1});
            this.gridValues.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridValues_ProcessGridKey);
            this.gridValues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridValues_KeyDown);
            // 
            // gridValuesView1
            // 
            this.gridValuesView1.Appearance.Empty.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridValuesView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridValuesView1.Appearance.FixedLine.BorderColor = System.Drawing.Color.Transparent;
            this.gridValuesView1.Appearance.FixedLine.Options.UseBorderColor = true;
            this.gridValuesView1.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.Silver;
            this.gridValuesView1.Appearance.FocusedCell.BorderColor = System.Drawing.Color.Red;
            this.gridValuesView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridValuesView1.Appearance.FocusedCell.Options.UseBorderColor = true;
            this.gridValuesView1.Appearance.FocusedCell.Options.UseFont = true;
            this.gridValuesView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Transparent;
            this.gridValuesView1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.Transparent;
            this.gridValuesView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridValuesView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Transparent;
            this.gridValuesView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridValuesView1.Appearance.HorzLine.ForeColor = System.Drawing.Color.Transparent;
            this.gridValuesView1.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridValuesView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.gridValuesView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridValuesCol1,
            this.gridValuesCol2,
            this.gridValuesCol4,
            this.gridValuesCol5,
            this.gridValuesCol6});
            this.gridValuesView1.GridControl = this.gridValues;
            this.gridValuesView1.Name = "gridValuesView1";
            this.gridValuesView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridValuesView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridValuesView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridValuesView1.OptionsCustomization.AllowFilter = false;
            this.gridValuesView1.OptionsCustomization.AllowGroup = false;
            this.gridValuesView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridValuesView1.OptionsCustomization.AllowSort = false;
            this.gridValuesView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridValuesView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridValuesView1.OptionsView.ShowDetailButtons = false;
            this.gridValuesView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridValuesView1.OptionsView.ShowGroupPanel = false;
            this.gridValuesView1.OptionsView.ShowHorzLines = false;
            this.gridValuesView1.OptionsView.ShowIndicator = false;
            this.gridValuesView1.PaintStyleName = "Skin";
            this.gridValuesView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridValuesView1_CellValueChanged);
            this.gridValuesView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridValuesView1_CustomColumnDisplayText);
            // 
            // gridValuesCol1
            // 
            this.gridValuesCol1.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
            this.gridValuesCol1.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol1, "gridValuesCol1");
            this.gridValuesCol1.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gridValuesCol1.FieldName = "Name";
            this.gridValuesCol1.Name = "gridValuesCol1";
            this.gridValuesCol1.OptionsColumn.AllowEdit = false;
            this.gridValuesCol1.OptionsColumn.AllowMove = false;
            this.gridValuesCol1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol1.OptionsColumn.ReadOnly = true;
            this.gridValuesCol1.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol1.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridValuesCol2
            // 
            this.gridValuesCol2.AppearanceCell.BorderColor = System.Drawing.Color.Transparent;
            this.gridValuesCol2.AppearanceCell.Options.UseBorderColor = true;
            this.gridValuesCol2.AppearanceCell.Options.UseTextOptions = true;
            this.gridValuesCol2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridValuesCol2.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridValuesCol2.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
            this.gridValuesCol2.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol2, "gridValuesCol2");
            this.gridValuesCol2.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol2.FieldName = "ValueText";
            this.gridValuesCol2.MinWidth = 80;
            this.gridValuesCol2.Name = "gridValuesCol2";
            this.gridValuesCol2.OptionsColumn.AllowMove = false;
            this.gridValuesCol2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol2.OptionsColumn.FixedWidth = true;
            // 
            // gridValuesCol4
            // 
            this.gridValuesCol4.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol4, "gridValuesCol4");
            this.gridValuesCol4.DisplayFormat.FormatString = "f2";
            this.gridValuesCol4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridValuesCol4.FieldName = "LowerLimit";
            this.gridValuesCol4.MinWidth = 60;
            this.gridValuesCol4.Name = "gridValuesCol4";
            this.gridValuesCol4.OptionsColumn.AllowMove = false;
            this.gridValuesCol4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol4.OptionsColumn.FixedWidth = true;
            // 
            // gridValuesCol5
            // 
            this.gridValuesCol5.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol5, "gridValuesCol5");
            this.gridValuesCol5.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol5.DisplayFormat.FormatString = "f2";
            this.gridValuesCol5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridValuesCol5.FieldName = "UpperLimit";
            this.gridValuesCol5.MinWidth = 60;
            this.gridValuesCol5.Name = "gridValuesCol5";
            this.gridValuesCol5.OptionsColumn.AllowMove = false;
            this.gridValuesCol5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol5.OptionsColumn.FixedWidth = true;
            // 
            // gridValuesCol6
            // 
            this.gridValuesCol6.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gridValuesCol6.Name = "gridValuesCol6";
            this.gridValuesCol6.OptionsColumn.FixedWidth = true;
            resources.ApplyResources(this.gridValuesCol6, "gridValuesCol6");
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons2"))))});
            this.repositoryItemButtonEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lookUpValueTypes
            // 
            resources.ApplyResources(this.lookUpValueTypes, "lookUpValueTypes");
            this.lookUpValueTypes.Name = "lookUpValueTypes";
            this.lookUpValueTypes.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.lookUpValueTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpValueTypes.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lookUpValueTypes.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpValueTypes.Properties.Columns"), ((int)(resources.GetObject("lookUpValueTypes.Properties.Columns1"))), resources.GetString("lookUpValueTypes.Properties.Columns2")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpValueTypes.Properties.Columns3"), ((int)(resources.GetObject("lookUpValueTypes.Properties.Columns4"))), resources.GetString("lookUpValueTypes.Properties.Columns5")),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpValueTypes.Properties.Columns6"), resources.GetString("lookUpValueTypes.Properties.Columns7"))});
            this.lookUpValueTypes.Properties.NullText = resources.GetString("lookUpValueTypes.Properties.NullText");
            this.lookUpValueTypes.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpValueTypes_ButtonClick);
            // 
            // MeasuredValuesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lookUpValueTypes);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.gridValues);
            this.Name = "MeasuredValuesControl";
            this.Load += new System.EventHandler(this.MeasuredValuesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpValueTypes.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Předá data pro popup.
        /// V tomto případě samotný MeasuredValue (Values z Measurement)
        /// </summary>
        public void SetDataObject(object dataObject)
        {
            // Each call resets the changed flag, so ObjectChanged only reflects edits made after
            // the latest data was set.
            changed = false;

            // Value types are read from the repository again on each call, so a list set through
            // the type editor lasts only until the next SetDataObject.
            valueTypes = RepositoryHelper.Repository.MeasuredValues.MeasuredValueTypes;
            lookUpValueTypes.Properties.DisplayMember = "ShortName";
            lookUpValueTypes.Properties.ValueMember = "Key";
            lookUpValueTypes.Properties.DataSource = valueTypes;

            // A non-empty list is edited in place, so the caller sees every change directly; an
            // empty list is swapped for a new List of MeasuredValue, and GetDataObject returns
            // that new list.
            if ((dataObject as IList).Count > 0)
            {
                measuredValues = dataObject as IList;
            }
            else
            {
                measuredValues = new List<MeasuredValue>();
            }

            bindingSource1.DataSource = measuredValues;
        }

        /// <summary>
        /// Returns either the list passed to SetDataObject or the control's own replacement, so
        /// callers should take this return value rather than keep their original reference.
        /// </summary>
        public object GetDataObject()
        {
            return measuredValues;
        }

        /// <summary>
        /// Stays true after any add, move, delete or cell edit, even if later edits restore the
        /// original values.
        /// </summary>
        public bool ObjectChanged
        {
            get { return changed; }
        }

        private void OnValuesChanged()
        {
            changed = true;
            if (ValuesChanged != null)
            {
                ValuesChanged(this, EventArgs.Empty);
            }
        }

        private void MeasuredValuesControl_Load(object sender, EventArgs e)
        {
            // Binding again on Load covers SetDataObject having been called before the control was
            // loaded.
            bindingSource1.DataSource = measuredValues;
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (lookUpValueTypes.EditValue == null)
            {
                return;
            }

            // The key of the chosen value type is passed as text. With nothing chosen, no row is
            // added and no change is reported.
            MeasuredValue value = MeasurementDao.CreateValue(lookUpValueTypes.EditValue.ToString(), null);
            value.SetChanged();

            measuredValues.Add(value);
            // Adding straight to the IList bypasses the binding source, and List<T> raises no
            // change notifications, so the grid is told to reread its rows.
            gridValuesView1.RefreshData();
            // Focus moves to the new row, which is always added at the end of the list.
            gridValuesView1.MoveLast();
            gridValues.Invalidate();

            OnValuesChanged();
        }

        /// <summary>
        /// Always returns true, so OK never blocks closing.
        /// </summary>
        public bool OnOkClick()
        {
            // Commits the cell that is still being edited, so its value reaches the list before
            // the dialog closes.
            bindingSource1.EndEdit();
            return true;
        }

        /// <summary>
        /// Cancel closes without reverting anything; changes made to a non-empty list passed in
        /// were applied to that list in place and remain there.
        /// </summary>
        public bool OnStornoClick()
        {
            return true;
        }

        /// <summary>
        /// Example: rows A, B, C with focus on row 1 and action 0 gives swap = B, list[1] = A and
        /// list[0] = B, so the list becomes B, A, C and focus moves to row 0.
        /// </summary>
        private void doAction(int actionId)
        {
            int rowHandle = gridValuesView1.FocusedRowHandle;

            // Negative handles, which the grid uses when no data row is focused, end the call with
            // no change and no event.
            if (rowHandle < 0 || rowHandle > measuredValues.Count)
            {
                return;
            }

            // The focused grid row handle doubles as the list index, which holds only because
            // sorting, grouping and filtering are all switched off in the view, so rows stay in
            // list order.
            MeasuredValue swap = (MeasuredValue)measuredValues[rowHandle];

            switch (actionId)
            {
                // Action ids match the button indexes of the row button editor, so 0 moves up, 1
                // moves down and 2 deletes; any other id changes nothing but still rebinds and
                // reports a change.
                case 0: //move up
                    // On the first row there is nothing to swap with, so move up changes nothing.
                    if (rowHandle > 0)
                    {
                        measuredValues[rowHandle] = measuredValues[rowHandle - 1];
                        measuredValues[rowHandle - 1] = swap;
                        gridValuesView1.FocusedRowHandle--;
                    }
                    break;
                case 1: //move down
                    // On the last row there is no following row to swap with, so move down changes
                    // nothing.
                    if (rowHandle < measuredValues.Count - 1)
                    {
                        measuredValues[rowHandle] = measuredValues[rowHandle + 1];
                        measuredValues[rowHandle + 1] = swap;
                        gridValuesView1.FocusedRowHandle++;
                    }
                    break;
                case 2:
                    // Focus is not changed here, so the handle captured below is the removed row's
                    // position, which now belongs to the row that came after it.
                    measuredValues.RemoveAt(rowHandle);
                    break;
            }

            // Read after the swap so that the focus shift made by a move survives the rebind
            // below.
            rowHandle = gridValuesView1.FocusedRowHandle;

            // Detaching and reattaching the data source makes the grid rebuild its rows from the
            // reordered or shortened list; the focused row is captured beforehand and restored
            // afterwards.
            bindingSource1.DataSource = null;

            // Once the last row is deleted, the control moves on to its own empty list, so from
            // then on GetDataObject returns that list instead of the one passed to SetDataObject.
            if (measuredValues.Count == 0)
            {
                measuredValues = new List<MeasuredValue>();
            }

            bindingSource1.DataSource = measuredValues;

            gridValues.Invalidate();
            gridValuesView1.FocusedRowHandle = rowHandle;

            OnValuesChanged();
        }

        /// <summary>
        /// The button index is passed through unchanged as the action id.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            doAction(e.Button.Index);
        }

        private void gridValuesView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // GetRow returns null for handles without a data row, and such cells keep their
            // default text.
            MeasuredValue value = (MeasuredValue)gridValuesView1.GetRow(e.RowHandle);

            if (value == null)
            {
                return;
            }

            // The two limit columns are found by their position among the view's columns, 2 for
            // the lower limit and 3 for the upper limit. Reordering the columns in
            // InitializeComponent would put this text into the wrong columns.
            if (e.Column.AbsoluteIndex == 2)
            {
                // The value's own limit text replaces the f2 numeric format set on these columns
                // in InitializeComponent.
                e.DisplayText = value.LowerLimitText;
            }
            else if (e.Column.AbsoluteIndex == 3)
            {
                e.DisplayText = value.UpperLimitText;
            }
        }

        private void gridValues_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Return is checked against the focused view, which is cast to ColumnView to reach its
            // row count and editor.
            ColumnView view = gridValues.FocusedView as ColumnView;
            if (e.KeyCode == Keys.Return)
            {
                // Return moves focus down one row and opens the editor. On the last row the key is
                // left to the grid.
                if (view.FocusedRowHandle != view.RowCount - 1)
                {
                    view.FocusedRowHandle++;
                    view.ShowEditor();
                    e.Handled = true;
                }
            }
        }

        private void gridValues_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // Up and Down move a row only when Ctrl is held; without it they move focus as
                // usual. Delete removes the focused row without asking.
                if (e.Control)
                {
                    doAction(0);
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (e.Control)
                {
                    doAction(1);
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                doAction(2);
                e.Handled = true;
            }
        }

        private void lookUpValueTypes_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 1 is the unnamed second button of the lookup, and it opens the editor for the
            // list of value types.
            if (e.Button.Index == 1) //toto je par - edituj input -> klicove typy hodnot
            {
                // The dialog title is read from resources, and the dialog hosts a fresh
                // MeasuredValueTypesControl.
                PopupEditForm popup = new PopupEditForm(RevizeResources.GetString("MeasuredValuesTitle"));
                popup.AddControl(new MeasuredValueTypesControl());
                
                popup.Data = null;

                if (popup.ShowDialog(this) == DialogResult.OK)
                {
                    // With the as cast, data that is not an IList becomes null, and the lookup is
                    // then left with no items; on any other result than OK the old types stay.
                    valueTypes = popup.Data as IList;
                    lookUpValueTypes.Properties.DataSource = valueTypes;
                }
            }
        }

        private void gridValuesView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Any cell edit marks the data as changed and tells the host.
            OnValuesChanged();
        }
    }
}
