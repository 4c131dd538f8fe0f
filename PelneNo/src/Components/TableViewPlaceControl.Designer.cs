namespace PelneNo.Components
{
    partial class TableViewPlaceControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewPlaceControl));
            this.bindingSourcePlace = new System.Windows.Forms.BindingSource(this.components);
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colTextEditName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colSortKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.textEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colNote = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.memoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.colUserName1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserVal1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserName2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserVal2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserName3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserVal3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserName4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserVal4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserName5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colUserVal5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnMultiEdit = new DevExpress.XtraEditors.DropDownButton();
            this.editName = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtSend = new DevExpress.XtraBars.BarButtonItem();
            this.barButtDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtSelAll = new DevExpress.XtraBars.BarButtonItem();
            this.barButtDeselect = new DevExpress.XtraBars.BarButtonItem();
            this.barButPlace = new DevExpress.XtraBars.BarButtonItem();
            this.barButtSaveRev = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtNewEqpt = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.popupMenuPlace = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colTextEditName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlace)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1
            // 
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colSortKey,
            this.colNote,
            this.colUserName1,
            this.colUserVal1,
            this.colUserName2,
            this.colUserVal2,
            this.colUserName3,
            this.colUserVal3,
            this.colUserName4,
            this.colUserVal4,
            this.colUserName5,
            this.colUserVal5});
            this.treeList1.MinWidth = 70;
            this.treeList1.Name = "treeList1";
            this.treeList1.BeginUnboundLoad();
            this.treeList1.AppendNode(new object[] {
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null}, -1);
            this.treeList1.EndUnboundLoad();
            this.treeList1.OptionsBehavior.AllowIncrementalSearch = true;
            this.treeList1.OptionsBehavior.AutoChangeParent = false;
            this.treeList1.OptionsBehavior.AutoFocusNewNode = true;
            this.treeList1.OptionsBehavior.AutoPopulateColumns = false;
            this.treeList1.OptionsBehavior.AutoSelectAllInEditor = false;
            this.treeList1.OptionsBehavior.EnterMovesNextColumn = true;
            this.treeList1.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.treeList1.OptionsBehavior.ImmediateEditor = false;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = false;
            this.treeList1.OptionsBehavior.UseTabKey = true;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsSelection.UseIndicatorForSelection = true;
            this.treeList1.OptionsView.AutoWidth = false;
            this.treeList1.OptionsView.ShowRoot = false;
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memoExEdit1,
            this.colTextEditName,
            this.textEdit1});
            this.treeList1.ToolTipController = this.toolTipController1;
            this.treeList1.CustomNodeCellEditForEditing += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEditForEditing);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
            this.treeList1.SelectionChanged += new System.EventHandler(this.treeList1_SelectionChanged);
            this.treeList1.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEdit);
            this.treeList1.Validating += new System.ComponentModel.CancelEventHandler(this.treeList1_Validating);
            this.treeList1.ColumnWidthChanged += new DevExpress.XtraTreeList.ColumnWidthChangedEventHandler(this.treeList1_ColumnWidthChanged);
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.InvalidNodeException += new DevExpress.XtraTreeList.InvalidNodeExceptionEventHandler(this.treeList1_InvalidNodeException);
            this.treeList1.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.treeList1_BeforeFocusNode);
            this.treeList1.ValidateNode += new DevExpress.XtraTreeList.ValidateNodeEventHandler(this.treeList1_ValidateNode);
            this.treeList1.Leave += new System.EventHandler(this.treeList1_Leave);
            this.treeList1.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList1_CellValueChanged);
            this.treeList1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeList1_ShowingEditor);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.ColumnEdit = this.colTextEditName;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colTextEditName
            // 
            resources.ApplyResources(this.colTextEditName, "colTextEditName");
            this.colTextEditName.MaxLength = 100;
            this.colTextEditName.Name = "colTextEditName";
            this.colTextEditName.ValidateOnEnterKey = true;
            this.colTextEditName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.editorChanging);
            this.colTextEditName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colTextEditName_KeyDown);
            // 
            // colSortKey
            // 
            resources.ApplyResources(this.colSortKey, "colSortKey");
            this.colSortKey.ColumnEdit = this.textEdit1;
            this.colSortKey.FieldName = "SortingKey";
            this.colSortKey.Name = "colSortKey";
            this.colSortKey.OptionsColumn.AllowMove = false;
            this.colSortKey.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // textEdit1
            // 
            resources.ApplyResources(this.textEdit1, "textEdit1");
            this.textEdit1.Name = "textEdit1";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.memoExEdit1;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsColumn.AllowMove = false;
            this.colNote.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // memoExEdit1
            // 
            resources.ApplyResources(this.memoExEdit1, "memoExEdit1");
            this.memoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("memoExEdit1.Buttons"))))});
            this.memoExEdit1.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Insert);
            this.memoExEdit1.MaxLength = 4000;
            this.memoExEdit1.Name = "memoExEdit1";
            this.memoExEdit1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.memoExEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colTextEditName_KeyDown);
            // 
            // colUserName1
            // 
            resources.ApplyResources(this.colUserName1, "colUserName1");
            this.colUserName1.ColumnEdit = this.colTextEditName;
            this.colUserName1.FieldName = "UserValues Name";
            this.colUserName1.Name = "colUserName1";
            this.colUserName1.OptionsColumn.AllowMove = false;
            this.colUserName1.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserVal1
            // 
            resources.ApplyResources(this.colUserVal1, "colUserVal1");
            this.colUserVal1.ColumnEdit = this.colTextEditName;
            this.colUserVal1.FieldName = "Hodnota";
            this.colUserVal1.Name = "colUserVal1";
            this.colUserVal1.OptionsColumn.AllowMove = false;
            this.colUserVal1.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserName2
            // 
            resources.ApplyResources(this.colUserName2, "colUserName2");
            this.colUserName2.ColumnEdit = this.colTextEditName;
            this.colUserName2.FieldName = "Název";
            this.colUserName2.Name = "colUserName2";
            this.colUserName2.OptionsColumn.AllowMove = false;
            this.colUserName2.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserVal2
            // 
            resources.ApplyResources(this.colUserVal2, "colUserVal2");
            this.colUserVal2.ColumnEdit = this.colTextEditName;
            this.colUserVal2.FieldName = "Hodnota";
            this.colUserVal2.Name = "colUserVal2";
            this.colUserVal2.OptionsColumn.AllowMove = false;
            this.colUserVal2.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserName3
            // 
            resources.ApplyResources(this.colUserName3, "colUserName3");
            this.colUserName3.ColumnEdit = this.colTextEditName;
            this.colUserName3.FieldName = "Název";
            this.colUserName3.Name = "colUserName3";
            this.colUserName3.OptionsColumn.AllowMove = false;
            this.colUserName3.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserVal3
            // 
            resources.ApplyResources(this.colUserVal3, "colUserVal3");
            this.colUserVal3.ColumnEdit = this.colTextEditName;
            this.colUserVal3.FieldName = "Hodnota";
            this.colUserVal3.Name = "colUserVal3";
            this.colUserVal3.OptionsColumn.AllowMove = false;
            this.colUserVal3.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserName4
            // 
            resources.ApplyResources(this.colUserName4, "colUserName4");
            this.colUserName4.ColumnEdit = this.colTextEditName;
            this.colUserName4.FieldName = "Název";
            this.colUserName4.Name = "colUserName4";
            this.colUserName4.OptionsColumn.AllowMove = false;
            this.colUserName4.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserVal4
            // 
            resources.ApplyResources(this.colUserVal4, "colUserVal4");
            this.colUserVal4.ColumnEdit = this.colTextEditName;
            this.colUserVal4.FieldName = "Hodnota";
            this.colUserVal4.Name = "colUserVal4";
            this.colUserVal4.OptionsColumn.AllowMove = false;
            this.colUserVal4.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserName5
            // 
            resources.ApplyResources(this.colUserName5, "colUserName5");
            this.colUserName5.ColumnEdit = this.colTextEditName;
            this.colUserName5.FieldName = "Název";
            this.colUserName5.Name = "colUserName5";
            this.colUserName5.OptionsColumn.AllowMove = false;
            this.colUserName5.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // colUserVal5
            // 
            resources.ApplyResources(this.colUserVal5, "colUserVal5");
            this.colUserVal5.ColumnEdit = this.colTextEditName;
            this.colUserVal5.FieldName = "Hodnota";
            this.colUserVal5.Name = "colUserVal5";
            this.colUserVal5.OptionsColumn.AllowMove = false;
            this.colUserVal5.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 30000;
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnMultiEdit
            // 
            resources.ApplyResources(this.btnMultiEdit, "btnMultiEdit");
            this.btnMultiEdit.Name = "btnMultiEdit";
            this.btnMultiEdit.ShowArrowButton = false;
            this.btnMultiEdit.Click += new System.EventHandler(this.btnMultiEdit_Click);
            // 
            // editName
            // 
            resources.ApplyResources(this.editName, "editName");
            this.editName.Name = "editName";
            this.editName.EditValueChanged += new System.EventHandler(this.editName_EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtSend,
            this.barButtDelete,
            this.barButtSelAll,
            this.barButtDeselect,
            this.barButPlace,
            this.barButtSaveRev,
            this.barStaticItem1,
            this.barButtNewEqpt,
            this.barSubItem1});
            this.barManager1.MaxItemId = 25;
            // 
            // barButtSend
            // 
            resources.ApplyResources(this.barButtSend, "barButtSend");
            this.barButtSend.Id = 12;
            this.barButtSend.Name = "barButtSend";
            this.barButtSend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtSend_ItemClick);
            // 
            // barButtDelete
            // 
            resources.ApplyResources(this.barButtDelete, "barButtDelete");
            this.barButtDelete.Id = 13;
            this.barButtDelete.Name = "barButtDelete";
            this.barButtDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtDelete_ItemClick);
            // 
            // barButtSelAll
            // 
            resources.ApplyResources(this.barButtSelAll, "barButtSelAll");
            this.barButtSelAll.Id = 14;
            this.barButtSelAll.Name = "barButtSelAll";
            this.barButtSelAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtSelAll_ItemClick);
            // 
            // barButtDeselect
            // 
            resources.ApplyResources(this.barButtDeselect, "barButtDeselect");
            this.barButtDeselect.Id = 15;
            this.barButtDeselect.Name = "barButtDeselect";
            this.barButtDeselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtDeselect_ItemClick);
            // 
            // barButPlace
            // 
            resources.ApplyResources(this.barButPlace, "barButPlace");
            this.barButPlace.Id = 17;
            this.barButPlace.Name = "barButPlace";
            this.barButPlace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButPlace_ItemClick);
            // 
            // barButtSaveRev
            // 
            resources.ApplyResources(this.barButtSaveRev, "barButtSaveRev");
            this.barButtSaveRev.Id = 21;
            this.barButtSaveRev.Name = "barButtSaveRev";
            this.barButtSaveRev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtSaveRev_ItemClick);
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Enabled = false;
            this.barStaticItem1.Id = 22;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtNewEqpt
            // 
            resources.ApplyResources(this.barButtNewEqpt, "barButtNewEqpt");
            this.barButtNewEqpt.Id = 23;
            this.barButtNewEqpt.Name = "barButtNewEqpt";
            this.barButtNewEqpt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtNewEqpt_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 24;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButPlace),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtNewEqpt)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // popupMenuPlace
            // 
            this.popupMenuPlace.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtSelAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtDeselect),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtSend, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtSaveRev)});
            this.popupMenuPlace.Manager = this.barManager1;
            this.popupMenuPlace.Name = "popupMenuPlace";
            // 
            // TableViewPlaceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.editName);
            this.Controls.Add(this.btnMultiEdit);
            this.Controls.Add(this.treeList1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TableViewPlaceControl";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TableViewPlaceControl_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colTextEditName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoExEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuPlace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourcePlace;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNote;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserName1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserVal1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserName2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserVal2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserName3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserVal3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserName4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserVal4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserName5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colUserVal5;
        private DevExpress.XtraEditors.DropDownButton btnMultiEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit memoExEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit colTextEditName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSortKey;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.TextEdit editName;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtSend;
        private DevExpress.XtraBars.BarButtonItem barButtDelete;
        private DevExpress.XtraBars.BarButtonItem barButtSelAll;
        private DevExpress.XtraBars.BarButtonItem barButtDeselect;
        private DevExpress.XtraBars.BarButtonItem barButPlace;
        private DevExpress.XtraBars.BarButtonItem barButtSaveRev;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.PopupMenu popupMenuPlace;
        private DevExpress.XtraBars.BarButtonItem barButtNewEqpt;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
    }
}
