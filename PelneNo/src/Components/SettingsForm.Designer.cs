namespace PelneNo.Components
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.categories = new DevExpress.XtraTab.XtraTabControl();
            this.tabGlobals = new DevExpress.XtraTab.XtraTabPage();
            this.groupControlCSV = new DevExpress.XtraEditors.GroupControl();
            this.checkEditCSVallMeasurements = new DevExpress.XtraEditors.CheckEdit();
            this.groupRevisions = new DevExpress.XtraEditors.GroupControl();
            this.checkEditGenerateList = new DevExpress.XtraEditors.CheckEdit();
            this.textEditBadRevisionsDays = new DevExpress.XtraEditors.TextEdit();
            this.checkEditBadRevisions = new DevExpress.XtraEditors.CheckEdit();
            this.groupPlanner = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.comboPlannerOutput = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditPlannerSize = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupTree = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.comboEquipmentFirst = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboCustomerSecond = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboCustomerFirst = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboEquipmentSecond = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tabRevex = new DevExpress.XtraTab.XtraTabPage();
            this.checkEditWarning = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxEquipment = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxPlace = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.checkedListBoxCustomer = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.checkEditAutoReceiveData = new DevExpress.XtraEditors.CheckEdit();
            this.defaultReportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.revizeSequenceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.categories)).BeginInit();
            this.categories.SuspendLayout();
            this.tabGlobals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCSV)).BeginInit();
            this.groupControlCSV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCSVallMeasurements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRevisions)).BeginInit();
            this.groupRevisions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerateList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBadRevisionsDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBadRevisions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPlanner)).BeginInit();
            this.groupPlanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboPlannerOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPlannerSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTree)).BeginInit();
            this.groupTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEquipmentFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCustomerSecond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCustomerFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEquipmentSecond.Properties)).BeginInit();
            this.tabRevex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxEquipment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxPlace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoReceiveData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revizeSequenceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // categories
            // 
            resources.ApplyResources(this.categories, "categories");
            this.categories.MinimumSize = new System.Drawing.Size(460, 400);
            this.categories.Name = "categories";
            this.categories.SelectedTabPage = this.tabGlobals;
            this.categories.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGlobals,
            this.tabRevex});
            // 
            // tabGlobals
            // 
            this.tabGlobals.Controls.Add(this.groupControlCSV);
            this.tabGlobals.Controls.Add(this.groupRevisions);
            this.tabGlobals.Controls.Add(this.groupPlanner);
            this.tabGlobals.Controls.Add(this.groupTree);
            this.tabGlobals.Name = "tabGlobals";
            resources.ApplyResources(this.tabGlobals, "tabGlobals");
            // 
            // groupControlCSV
            // 
            this.groupControlCSV.Controls.Add(this.checkEditCSVallMeasurements);
            resources.ApplyResources(this.groupControlCSV, "groupControlCSV");
            this.groupControlCSV.Name = "groupControlCSV";
            // 
            // checkEditCSVallMeasurements
            // 
            resources.ApplyResources(this.checkEditCSVallMeasurements, "checkEditCSVallMeasurements");
            this.checkEditCSVallMeasurements.Name = "checkEditCSVallMeasurements";
            this.checkEditCSVallMeasurements.Properties.Caption = resources.GetString("checkEditCSVallMeasurements.Properties.Caption");
            this.checkEditCSVallMeasurements.EditValueChanged += new System.EventHandler(this.checkEditCSVallMeasurements_EditValueChanged);
            // 
            // groupRevisions
            // 
            this.groupRevisions.Controls.Add(this.checkEditGenerateList);
            this.groupRevisions.Controls.Add(this.textEditBadRevisionsDays);
            this.groupRevisions.Controls.Add(this.checkEditBadRevisions);
            resources.ApplyResources(this.groupRevisions, "groupRevisions");
            this.groupRevisions.Name = "groupRevisions";
            // 
            // checkEditGenerateList
            // 
            resources.ApplyResources(this.checkEditGenerateList, "checkEditGenerateList");
            this.checkEditGenerateList.Name = "checkEditGenerateList";
            this.checkEditGenerateList.Properties.Caption = resources.GetString("checkEditGenerateList.Properties.Caption");
            // 
            // textEditBadRevisionsDays
            // 
            resources.ApplyResources(this.textEditBadRevisionsDays, "textEditBadRevisionsDays");
            this.textEditBadRevisionsDays.Name = "textEditBadRevisionsDays";
            this.textEditBadRevisionsDays.Properties.DisplayFormat.FormatString = "{0:d0} dnů";
            this.textEditBadRevisionsDays.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditBadRevisionsDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // checkEditBadRevisions
            // 
            resources.ApplyResources(this.checkEditBadRevisions, "checkEditBadRevisions");
            this.checkEditBadRevisions.Name = "checkEditBadRevisions";
            this.checkEditBadRevisions.Properties.Caption = resources.GetString("checkEditBadRevisions.Properties.Caption");
            // 
            // groupPlanner
            // 
            this.groupPlanner.Controls.Add(this.labelControl6);
            this.groupPlanner.Controls.Add(this.comboPlannerOutput);
            this.groupPlanner.Controls.Add(this.textEditPlannerSize);
            this.groupPlanner.Controls.Add(this.labelControl5);
            resources.ApplyResources(this.groupPlanner, "groupPlanner");
            this.groupPlanner.Name = "groupPlanner";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // comboPlannerOutput
            // 
            resources.ApplyResources(this.comboPlannerOutput, "comboPlannerOutput");
            this.comboPlannerOutput.Name = "comboPlannerOutput";
            this.comboPlannerOutput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboPlannerOutput.Properties.Buttons"))))});
            this.comboPlannerOutput.Properties.DropDownRows = 10;
            this.comboPlannerOutput.Properties.Items.AddRange(new object[] {
            resources.GetString("comboPlannerOutput.Properties.Items"),
            resources.GetString("comboPlannerOutput.Properties.Items1")});
            this.comboPlannerOutput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // textEditPlannerSize
            // 
            resources.ApplyResources(this.textEditPlannerSize, "textEditPlannerSize");
            this.textEditPlannerSize.Name = "textEditPlannerSize";
            this.textEditPlannerSize.Properties.DisplayFormat.FormatString = "{0:d0} dnů";
            this.textEditPlannerSize.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditPlannerSize.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // groupTree
            // 
            this.groupTree.Controls.Add(this.labelControl3);
            this.groupTree.Controls.Add(this.labelControl1);
            this.groupTree.Controls.Add(this.labelControl4);
            this.groupTree.Controls.Add(this.comboEquipmentFirst);
            this.groupTree.Controls.Add(this.comboCustomerSecond);
            this.groupTree.Controls.Add(this.comboCustomerFirst);
            this.groupTree.Controls.Add(this.labelControl2);
            this.groupTree.Controls.Add(this.comboEquipmentSecond);
            resources.ApplyResources(this.groupTree, "groupTree");
            this.groupTree.Name = "groupTree";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // comboEquipmentFirst
            // 
            resources.ApplyResources(this.comboEquipmentFirst, "comboEquipmentFirst");
            this.comboEquipmentFirst.Name = "comboEquipmentFirst";
            this.comboEquipmentFirst.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboEquipmentFirst.Properties.Buttons"))))});
            this.comboEquipmentFirst.Properties.DropDownRows = 10;
            this.comboEquipmentFirst.Properties.Items.AddRange(new object[] {
            resources.GetString("comboEquipmentFirst.Properties.Items"),
            resources.GetString("comboEquipmentFirst.Properties.Items1"),
            resources.GetString("comboEquipmentFirst.Properties.Items2"),
            resources.GetString("comboEquipmentFirst.Properties.Items3"),
            resources.GetString("comboEquipmentFirst.Properties.Items4"),
            resources.GetString("comboEquipmentFirst.Properties.Items5"),
            resources.GetString("comboEquipmentFirst.Properties.Items6"),
            resources.GetString("comboEquipmentFirst.Properties.Items7")});
            this.comboEquipmentFirst.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboCustomerSecond
            // 
            resources.ApplyResources(this.comboCustomerSecond, "comboCustomerSecond");
            this.comboCustomerSecond.Name = "comboCustomerSecond";
            this.comboCustomerSecond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboCustomerSecond.Properties.Buttons"))))});
            this.comboCustomerSecond.Properties.DropDownRows = 10;
            this.comboCustomerSecond.Properties.Items.AddRange(new object[] {
            resources.GetString("comboCustomerSecond.Properties.Items"),
            resources.GetString("comboCustomerSecond.Properties.Items1"),
            resources.GetString("comboCustomerSecond.Properties.Items2"),
            resources.GetString("comboCustomerSecond.Properties.Items3"),
            resources.GetString("comboCustomerSecond.Properties.Items4"),
            resources.GetString("comboCustomerSecond.Properties.Items5")});
            this.comboCustomerSecond.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboCustomerFirst
            // 
            resources.ApplyResources(this.comboCustomerFirst, "comboCustomerFirst");
            this.comboCustomerFirst.Name = "comboCustomerFirst";
            this.comboCustomerFirst.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboCustomerFirst.Properties.Buttons"))))});
            this.comboCustomerFirst.Properties.DropDownRows = 10;
            this.comboCustomerFirst.Properties.Items.AddRange(new object[] {
            resources.GetString("comboCustomerFirst.Properties.Items"),
            resources.GetString("comboCustomerFirst.Properties.Items1"),
            resources.GetString("comboCustomerFirst.Properties.Items2"),
            resources.GetString("comboCustomerFirst.Properties.Items3"),
            resources.GetString("comboCustomerFirst.Properties.Items4"),
            resources.GetString("comboCustomerFirst.Properties.Items5")});
            this.comboCustomerFirst.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // comboEquipmentSecond
            // 
            resources.ApplyResources(this.comboEquipmentSecond, "comboEquipmentSecond");
            this.comboEquipmentSecond.Name = "comboEquipmentSecond";
            this.comboEquipmentSecond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboEquipmentSecond.Properties.Buttons"))))});
            this.comboEquipmentSecond.Properties.DropDownRows = 10;
            this.comboEquipmentSecond.Properties.Items.AddRange(new object[] {
            resources.GetString("comboEquipmentSecond.Properties.Items"),
            resources.GetString("comboEquipmentSecond.Properties.Items1"),
            resources.GetString("comboEquipmentSecond.Properties.Items2"),
            resources.GetString("comboEquipmentSecond.Properties.Items3"),
            resources.GetString("comboEquipmentSecond.Properties.Items4"),
            resources.GetString("comboEquipmentSecond.Properties.Items5"),
            resources.GetString("comboEquipmentSecond.Properties.Items6"),
            resources.GetString("comboEquipmentSecond.Properties.Items7"),
            resources.GetString("comboEquipmentSecond.Properties.Items8")});
            this.comboEquipmentSecond.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // tabRevex
            // 
            this.tabRevex.Controls.Add(this.checkEditWarning);
            this.tabRevex.Controls.Add(this.labelControl9);
            this.tabRevex.Controls.Add(this.checkedListBoxEquipment);
            this.tabRevex.Controls.Add(this.labelControl8);
            this.tabRevex.Controls.Add(this.checkedListBoxPlace);
            this.tabRevex.Controls.Add(this.labelControl7);
            this.tabRevex.Controls.Add(this.checkedListBoxCustomer);
            this.tabRevex.Controls.Add(this.checkEditAutoReceiveData);
            this.tabRevex.Name = "tabRevex";
            resources.ApplyResources(this.tabRevex, "tabRevex");
            // 
            // checkEditWarning
            // 
            resources.ApplyResources(this.checkEditWarning, "checkEditWarning");
            this.checkEditWarning.Name = "checkEditWarning";
            this.checkEditWarning.Properties.Caption = resources.GetString("checkEditWarning.Properties.Caption");
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // checkedListBoxEquipment
            // 
            resources.ApplyResources(this.checkedListBoxEquipment, "checkedListBoxEquipment");
            this.checkedListBoxEquipment.Name = "checkedListBoxEquipment";
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // checkedListBoxPlace
            // 
            resources.ApplyResources(this.checkedListBoxPlace, "checkedListBoxPlace");
            this.checkedListBoxPlace.Name = "checkedListBoxPlace";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // checkedListBoxCustomer
            // 
            resources.ApplyResources(this.checkedListBoxCustomer, "checkedListBoxCustomer");
            this.checkedListBoxCustomer.Name = "checkedListBoxCustomer";
            // 
            // checkEditAutoReceiveData
            // 
            resources.ApplyResources(this.checkEditAutoReceiveData, "checkEditAutoReceiveData");
            this.checkEditAutoReceiveData.Name = "checkEditAutoReceiveData";
            this.checkEditAutoReceiveData.Properties.Caption = resources.GetString("checkEditAutoReceiveData.Properties.Caption");
            // 
            // defaultReportBindingSource
            // 
            this.defaultReportBindingSource.DataSource = typeof(PelneNo.Dao.DefaultReport);
            // 
            // reportBindingSource
            // 
            this.reportBindingSource.DataSource = typeof(PelneNo.Dao.Report);
            // 
            // revizeSequenceBindingSource
            // 
            this.revizeSequenceBindingSource.DataSource = typeof(PelneNo.Dao.RevizeSequence);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.categories);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.categories)).EndInit();
            this.categories.ResumeLayout(false);
            this.tabGlobals.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCSV)).EndInit();
            this.groupControlCSV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCSVallMeasurements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRevisions)).EndInit();
            this.groupRevisions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGenerateList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBadRevisionsDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBadRevisions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPlanner)).EndInit();
            this.groupPlanner.ResumeLayout(false);
            this.groupPlanner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboPlannerOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPlannerSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTree)).EndInit();
            this.groupTree.ResumeLayout(false);
            this.groupTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEquipmentFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCustomerSecond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCustomerFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEquipmentSecond.Properties)).EndInit();
            this.tabRevex.ResumeLayout(false);
            this.tabRevex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxEquipment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxPlace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBoxCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoReceiveData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultReportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revizeSequenceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl categories;
        private DevExpress.XtraTab.XtraTabPage tabGlobals;
        private DevExpress.XtraEditors.GroupControl groupTree;
        private DevExpress.XtraEditors.ComboBoxEdit comboEquipmentSecond;
        private DevExpress.XtraEditors.ComboBoxEdit comboCustomerFirst;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboCustomerSecond;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit comboEquipmentFirst;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupPlanner;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit textEditPlannerSize;
        private DevExpress.XtraEditors.ComboBoxEdit comboPlannerOutput;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl groupRevisions;
        private DevExpress.XtraEditors.CheckEdit checkEditBadRevisions;
        private DevExpress.XtraEditors.TextEdit textEditBadRevisionsDays;
        private DevExpress.XtraEditors.CheckEdit checkEditGenerateList;
        private DevExpress.XtraTab.XtraTabPage tabRevex;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoReceiveData;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxCustomer;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxEquipment;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxPlace;
        private System.Windows.Forms.BindingSource defaultReportBindingSource;
        private System.Windows.Forms.BindingSource reportBindingSource;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.BindingSource revizeSequenceBindingSource;
        private DevExpress.XtraEditors.GroupControl groupControlCSV;
        private DevExpress.XtraEditors.CheckEdit checkEditCSVallMeasurements;
        private DevExpress.XtraEditors.CheckEdit checkEditWarning;
        private DevExpress.XtraEditors.LabelControl labelControl10;
    }
}
