namespace PelneNo.Components {
    /// <summary>
    ///    Represents the {User Control}.
    /// </summary>
    public partial class UserValuesControl : DevExpress.XtraEditors.XtraUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraGrid.GridControl gridValues;

        private DevExpress.XtraGrid.Views.Grid.GridView gridValuesView1;

        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol1;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;

        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol2;

        private System.Windows.Forms.BindingSource bindingSource1;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
		#region Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserValuesControl));
			this.gridValues = new DevExpress.XtraGrid.GridControl();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.gridValuesView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridValuesCol1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gridValuesCol2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridValues
			// 
			this.gridValues.DataSource = this.bindingSource1;
			resources.ApplyResources(this.gridValues, "gridValues");
			this.gridValues.MainView = this.gridValuesView1;
			this.gridValues.Name = "gridValues";
			this.gridValues.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemButtonEdit1});
			this.gridValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridValuesView1});
			this.gridValues.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridValues_ProcessGridKey);
			// 
			// gridValuesView1
			// 
			this.gridValuesView1.Appearance.Empty.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridValuesView1.Appearance.Empty.Options.UseBackColor = true;
			this.gridValuesView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.gridValuesView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridValuesCol1,
            this.gridValuesCol2});
			this.gridValuesView1.GridControl = this.gridValues;
			this.gridValuesView1.Name = "gridValuesView1";
			this.gridValuesView1.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridValuesView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gridValuesView1.OptionsSelection.UseIndicatorForSelection = false;
			this.gridValuesView1.OptionsView.ShowDetailButtons = false;
			this.gridValuesView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridValuesView1.OptionsView.ShowGroupPanel = false;
			this.gridValuesView1.OptionsView.ShowHorzLines = false;
			this.gridValuesView1.OptionsView.ShowIndicator = false;
			this.gridValuesView1.OptionsView.ShowPreviewLines = false;
			this.gridValuesView1.PaintStyleName = "Skin";
			this.gridValuesView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridValuesView1_CellValueChanged);
			// 
			// gridValuesCol1
			// 
			this.gridValuesCol1.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(253)))));
			this.gridValuesCol1.AppearanceCell.Options.UseBackColor = true;
			this.gridValuesCol1.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.gridValuesCol1, "gridValuesCol1");
			this.gridValuesCol1.ColumnEdit = this.repositoryItemTextEdit1;
			this.gridValuesCol1.FieldName = "Name";
			this.gridValuesCol1.MinWidth = 100;
			this.gridValuesCol1.Name = "gridValuesCol1";
			this.gridValuesCol1.OptionsColumn.AllowMove = false;
			this.gridValuesCol1.OptionsColumn.AllowShowHide = false;
			this.gridValuesCol1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridValuesCol1.OptionsColumn.FixedWidth = true;
			this.gridValuesCol1.OptionsColumn.ShowInCustomizationForm = false;
			this.gridValuesCol1.OptionsFilter.AllowAutoFilter = false;
			this.gridValuesCol1.OptionsFilter.AllowFilter = false;
			this.gridValuesCol1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.MaxLength = 100;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// gridValuesCol2
			// 
			this.gridValuesCol2.AppearanceCell.BorderColor = System.Drawing.Color.Transparent;
			this.gridValuesCol2.AppearanceCell.Options.UseBorderColor = true;
			this.gridValuesCol2.AppearanceHeader.BorderColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.gridValuesCol2, "gridValuesCol2");
			this.gridValuesCol2.ColumnEdit = this.repositoryItemButtonEdit1;
			this.gridValuesCol2.FieldName = "Value";
			this.gridValuesCol2.Name = "gridValuesCol2";
			this.gridValuesCol2.OptionsColumn.AllowShowHide = false;
			this.gridValuesCol2.OptionsColumn.ShowInCustomizationForm = false;
			this.gridValuesCol2.OptionsFilter.AllowAutoFilter = false;
			this.gridValuesCol2.OptionsFilter.AllowFilter = false;
			this.gridValuesCol2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			// 
			// repositoryItemButtonEdit1
			// 
			resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
			this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit1.Buttons"))))});
			this.repositoryItemButtonEdit1.MaxLength = 100;
			this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
			// 
			// UserValuesControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridValues);
			this.Name = "UserValuesControl";
			((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridValuesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
			this.ResumeLayout(false);
        }
		#endregion
    }
}
