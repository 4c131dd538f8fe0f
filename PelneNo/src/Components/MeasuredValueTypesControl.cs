/*
 * A grid editor for measured value types, bound to bindingSource1. SetDataObject fills the grid
 * with clones of the repository's types. GetDataObject later opens an NHibernate session and walks
 * the rows: each row either updates the stored type with the same key or is added as a new one. It
 * then flushes, closes the session and returns the repository's list. SetDataObject therefore has
 * to run before GetDataObject, or there are no rows to save.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.Dao;

namespace PelneNo.Components {
    
    /// <summary>
    /// Summary description for MeasuredValueTypesControl.
    /// </summary>
    public class MeasuredValueTypesControl : DevExpress.XtraEditors.XtraUserControl,PelneNo.Interfaces.IPopupEditControl {
        /// <summary>
        /// The grid's view shows five columns: ShortName, LongName, Unit (a combo box), Precision
        /// (a spin editor) and InLimits (a check box).
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridValues;
        private DevExpress.XtraGrid.Views.Grid.GridView gridValuesView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol2;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol4;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol5;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol6;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Holds the cloned rows the grid edits; its AddingNew event supplies the objects for rows
        /// the user adds.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource1;
        /// <summary>
        /// Its list of units is filled from resource strings in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only builds the controls; the grid stays empty until SetDataObject is called.
        /// </summary>
        public MeasuredValueTypesControl() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Implementation of IPopupEditControl

        /// <summary>
        /// Writes every grid row back through the repository and returns the repository's list.
        /// Rows are matched to stored types by Key; an existing type gets all five edited fields
        /// copied onto it.
        /// </summary>
        public object GetDataObject() {
            // This session stays open for the Merge, Add and Flush calls below and is closed only
            // after the flush.
            NHibernateHelper.OpenSession();
            MeasuredValuesRepository r = RepositoryHelper.Repository.MeasuredValues;
            MeasuredValueType oldType;
            // The grid rows are clones made in SetDataObject, so changes reach the stored objects
            // only here.
            foreach (MeasuredValueType type in bindingSource1) {
                oldType = r.GetValueTypeByKey(type.Key);
                if (oldType != null) {
                    oldType.ShortName = type.ShortName;
                    oldType.LongName = type.LongName;
                    oldType.Precision = type.Precision;
                    oldType.Unit = type.Unit;
                    oldType.InLimits = type.InLimits;
                    // The type may have been loaded in a session closed since (saving the file).
                    NHibernateHelper.Session.Merge(oldType);
                } else {
                    // A new row with an empty short name is skipped. Its key is derived from the
                    // short name, so the name has to be filled in first.
                    if (type.ShortName != "") {
                        // Reached only for rows whose key matches no stored type, such as rows the
                        // user added in the grid.
                        oldType = new MeasuredValueType();
                        oldType.ShortName = type.ShortName;
                        oldType.LongName = type.LongName;
                        oldType.Precision = type.Precision;
                        oldType.Unit = type.Unit;
                        oldType.InLimits = type.InLimits;
                        // The key is set before Add, so the repository receives the object with
                        // its key already in place.
                        oldType.GetKeyFromShortName();
                        r.Add(oldType);
                    }
                }
            }
            // Flush sends the pending changes to the database before the session is closed.
            NHibernateHelper.Session.Flush();
            NHibernateHelper.CloseSession();
    
            // Returns the repository's collection rather than the grid rows, so a new row skipped
            // for its empty short name is not in the result.
            return r.MeasuredValueTypes;
        }

        /// <summary>
        /// Reloads the grid from the repository. Each type is cloned, so an edit that is never
        /// saved leaves the repository objects unchanged.
        /// </summary>
        public void SetDataObject(object dataObject) {
            // Clearing first means a second call replaces the rows instead of appending a
            // duplicate of each type.
            bindingSource1.Clear();

            // The dataObject argument is not read; the rows always come from the repository.
            foreach (MeasuredValueType type in RepositoryHelper.Repository.MeasuredValues.MeasuredValueTypes) {
                bindingSource1.Add(MeasurementDao.Clone(type));
                
            }
            
        }

        public bool ObjectChanged {
            // Reading this always throws, so callers must not use it to decide whether to save.
            get { throw new NotSupportedException(); }
        }

        public bool OnOkClick() {
            // Returns true so that OK never keeps the popup open; saving happens only through
            // GetDataObject.
            return true;
        }

        public bool OnStornoClick() {
            // Returns true so that cancelling never keeps the popup open.
            return true;
        }
        #endregion

        /// <summary>
        /// Rows added in the grid start with limits applied and a precision of 2.
        /// </summary>
        private void bindingSource1_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e) {
            MeasuredValueType m = new MeasuredValueType();
            m.InLimits = true;
            m.Precision = 2;
            // Because NewObject is set here, the binding source adds this object rather than
            // constructing one itself.
            e.NewObject = m;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Owned components are released only on an explicit Dispose call; the base cleanup
            // runs in either case.
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasuredValueTypesControl));
            this.gridValues = new DevExpress.XtraGrid.GridControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridValuesView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridValuesCol1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridValuesCol4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridValuesCol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridValuesCol5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridValuesCol6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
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
            this.repositoryItemButtonEdit1,
            this.repositoryItemSpinEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemComboBox1});
            this.gridValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridValuesView1});
            this.bindingSource1.DataSource = typeof(PelneNo.Dao.MeasuredValueType);
            this.bindingSource1.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSource1_AddingNew);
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
            this.gridValuesCol4,
            this.gridValuesCol2,
            this.gridValuesCol5,
            this.gridValuesCol6});
            this.gridValuesView1.GridControl = this.gridValues;
            this.gridValuesView1.Name = "gridValuesView1";
            this.gridValuesView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridValuesView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridValuesView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridValuesView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridValuesView1.OptionsCustomization.AllowFilter = false;
            this.gridValuesView1.OptionsCustomization.AllowGroup = false;
            this.gridValuesView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridValuesView1.OptionsCustomization.AllowSort = false;
            this.gridValuesView1.OptionsNavigation.AutoFocusNewRow = true;
            this.gridValuesView1.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridValuesView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridValuesView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridValuesView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridValuesView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridValuesView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridValuesView1.OptionsView.ShowGroupPanel = false;
            this.gridValuesView1.OptionsView.ShowHorzLines = false;
            this.gridValuesView1.PaintStyleName = "Skin";
            // 
            // gridValuesCol1
            // 
            this.gridValuesCol1.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
            this.gridValuesCol1.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol1, "gridValuesCol1");
            this.gridValuesCol1.ColumnEdit = this.repositoryItemTextEdit1;
            this.gridValuesCol1.FieldName = "ShortName";
            this.gridValuesCol1.MinWidth = 80;
            this.gridValuesCol1.Name = "gridValuesCol1";
            this.gridValuesCol1.OptionsColumn.AllowMove = false;
            this.gridValuesCol1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol1.OptionsColumn.FixedWidth = true;
            this.gridValuesCol1.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol1.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // gridValuesCol4
            // 
            this.gridValuesCol4.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol4, "gridValuesCol4");
            this.gridValuesCol4.FieldName = "LongName";
            this.gridValuesCol4.MinWidth = 60;
            this.gridValuesCol4.Name = "gridValuesCol4";
            this.gridValuesCol4.OptionsColumn.AllowMove = false;
            this.gridValuesCol4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol4.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol4.OptionsFilter.AllowFilter = false;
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
            this.gridValuesCol2.ColumnEdit = this.repositoryItemComboBox1;
            this.gridValuesCol2.FieldName = "Unit";
            this.gridValuesCol2.MinWidth = 60;
            this.gridValuesCol2.Name = "gridValuesCol2";
            this.gridValuesCol2.OptionsColumn.AllowMove = false;
            this.gridValuesCol2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol2.OptionsColumn.FixedWidth = true;
            this.gridValuesCol2.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol2.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1"),
            resources.GetString("repositoryItemComboBox1.Items2"),
            resources.GetString("repositoryItemComboBox1.Items3"),
            resources.GetString("repositoryItemComboBox1.Items4"),
            resources.GetString("repositoryItemComboBox1.Items5"),
            resources.GetString("repositoryItemComboBox1.Items6"),
            resources.GetString("repositoryItemComboBox1.Items7"),
            resources.GetString("repositoryItemComboBox1.Items8"),
            resources.GetString("repositoryItemComboBox1.Items9")});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // gridValuesCol5
            // 
            this.gridValuesCol5.AppearanceHeader.Options.UseBorderColor = true;
            resources.ApplyResources(this.gridValuesCol5, "gridValuesCol5");
            this.gridValuesCol5.ColumnEdit = this.repositoryItemSpinEdit1;
            this.gridValuesCol5.FieldName = "Precision";
            this.gridValuesCol5.MinWidth = 60;
            this.gridValuesCol5.Name = "gridValuesCol5";
            this.gridValuesCol5.OptionsColumn.AllowMove = false;
            this.gridValuesCol5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol5.OptionsColumn.FixedWidth = true;
            this.gridValuesCol5.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol5.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // gridValuesCol6
            // 
            resources.ApplyResources(this.gridValuesCol6, "gridValuesCol6");
            this.gridValuesCol6.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridValuesCol6.FieldName = "InLimits";
            this.gridValuesCol6.MinWidth = 50;
            this.gridValuesCol6.Name = "gridValuesCol6";
            this.gridValuesCol6.OptionsColumn.AllowMove = false;
            this.gridValuesCol6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridValuesCol6.OptionsColumn.FixedWidth = true;
            this.gridValuesCol6.OptionsColumn.ShowInCustomizationForm = false;
            this.gridValuesCol6.OptionsFilter.AllowAutoFilter = false;
            this.gridValuesCol6.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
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
            // 
            // MeasuredValueTypesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridValues);
            this.Name = "MeasuredValueTypesControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
