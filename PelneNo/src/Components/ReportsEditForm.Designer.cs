using System;

namespace PelneNo.Components {
    public class ReportsEditForm : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsEditForm));
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnRename = new DevExpress.XtraEditors.SimpleButton();
            this.reportListControl1 = new ReportListControl();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.importBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.exportAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.openFileButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsFileButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.groupFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupGlobal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnReplace = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.Name = "btnRename";
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // reportListControl1
            // 
            resources.ApplyResources(this.reportListControl1, "reportListControl1");
            this.reportListControl1.Name = "reportListControl1";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ApplicationIcon = null;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.importBarButtonItem,
            this.exportBarButtonItem,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem7,
            this.exportAllBarButtonItem,
            this.openFileButtonItem,
            this.saveAsFileButtonItem});
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.MaxItemId = 11;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.SelectedPage = this.ribbonPage1;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // importBarButtonItem
            // 
            resources.ApplyResources(this.importBarButtonItem, "importBarButtonItem");
            this.importBarButtonItem.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFile;
            this.importBarButtonItem.Id = 1;
            this.importBarButtonItem.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFileLarge;
            this.importBarButtonItem.Name = "importBarButtonItem";
            this.importBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importBarButtonItem_ItemClick);
            // 
            // exportBarButtonItem
            // 
            resources.ApplyResources(this.exportBarButtonItem, "exportBarButtonItem");
            this.exportBarButtonItem.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFile;
            this.exportBarButtonItem.Id = 2;
            this.exportBarButtonItem.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileLarge;
            this.exportBarButtonItem.Name = "exportBarButtonItem";
            this.exportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportBarButtonItem_ItemClick);
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_HtmlStop;
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_HtmlStopLarge;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_Report;
            this.barButtonItem5.Id = 4;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_Edit;
            this.barButtonItem6.Id = 5;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_Copy;
            this.barButtonItem7.Id = 6;
            this.barButtonItem7.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_CopyLarge;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // exportAllBarButtonItem
            // 
            resources.ApplyResources(this.exportAllBarButtonItem, "exportAllBarButtonItem");
            this.exportAllBarButtonItem.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFile;
            this.exportAllBarButtonItem.Id = 7;
            this.exportAllBarButtonItem.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileLarge;
            this.exportAllBarButtonItem.Name = "exportAllBarButtonItem";
            this.exportAllBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportAllBarButtonItem_ItemClick);
            // 
            // openFileButtonItem
            // 
            resources.ApplyResources(this.openFileButtonItem, "openFileButtonItem");
            this.openFileButtonItem.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFile;
            this.openFileButtonItem.Id = 9;
            this.openFileButtonItem.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFileLarge;
            this.openFileButtonItem.Name = "openFileButtonItem";
            this.openFileButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openFileButtonItem_ItemClick);
            // 
            // saveAsFileButtonItem
            // 
            resources.ApplyResources(this.saveAsFileButtonItem, "saveAsFileButtonItem");
            this.saveAsFileButtonItem.Glyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileAs;
            this.saveAsFileButtonItem.Id = 10;
            this.saveAsFileButtonItem.LargeGlyph = global::PelneNo.Components.XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileAsLarge;
            this.saveAsFileButtonItem.Name = "saveAsFileButtonItem";
            this.saveAsFileButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsFileButtonItem_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.groupFile,
            this.groupGlobal});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // groupFile
            // 
            this.groupFile.ItemLinks.Add(this.openFileButtonItem);
            this.groupFile.ItemLinks.Add(this.saveAsFileButtonItem);
            this.groupFile.Name = "groupFile";
            this.groupFile.ShowCaptionButton = false;
            resources.ApplyResources(this.groupFile, "groupFile");
            // 
            // groupGlobal
            // 
            this.groupGlobal.ItemLinks.Add(this.importBarButtonItem);
            this.groupGlobal.ItemLinks.Add(this.exportBarButtonItem);
            this.groupGlobal.ItemLinks.Add(this.exportAllBarButtonItem);
            this.groupGlobal.Name = "groupGlobal";
            this.groupGlobal.ShowCaptionButton = false;
            resources.ApplyResources(this.groupGlobal, "groupGlobal");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click_1);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "repx";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "repx";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // ReportsEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.reportListControl1);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportsEditForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private ReportListControl reportListControl1;
        private DevExpress.XtraEditors.SimpleButton btnRename;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem importBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem exportAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem openFileButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveAsFileButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupGlobal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupFile;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        public const string NewReport = "%AppDir%\\Resources\\Reports\\new.repx";
        private string tempPath;
        private PelneNo.Dao.Report selReport;
        private bool globalMode;
        private bool reportsChanged;
        private System.Collections.IList previewData;
        private bool demoMode;
        #region Init

        public ReportsEditForm(string path, bool globalMode) {
            InitializeComponent();

            SetMode(globalMode);

            openFileDialog1.InitialDirectory = StartForm.GetPath("%AppStorageDir%");
            saveFileDialog1.InitialDirectory = StartForm.GetPath("%AppStorageDir%");

            reportListControl1.PositionChanged += new EventHandler(reportListControl1_PositionChanged);

            tempPath = path;
            reportsChanged = false;
            previewData = new System.Collections.ArrayList();

            demoMode = StartForm.IsDemoModeEnabled();
            LoadData();
        }

        private void SetMode(bool isGlobal) {
            globalMode = isGlobal;
            groupGlobal.Visible = !globalMode;

            Text = globalMode ? RevizeResources.GetString("ReportsGlobalTitle") : RevizeResources.GetString("ReportsTitle");
        }

        public bool Changed {
            get { return reportsChanged; }
        }

        public void LoadPreviewData(System.Collections.IList previewData)
        {
            this.previewData = previewData;
        }

        public void LoadData() {
            reportListControl1.LoadData(PelneNo.Dao.ReportDao.FindAllPublic());
        }
        
        #endregion

        #region Core

        public PelneNo.Dao.Report CreateReport(string name) {
            PelneNo.Dao.Report result = new PelneNo.Dao.Report();

            result.Name = name;
            result.IsPrivate = false;

            System.IO.File.Copy(StartForm.GetPath(NewReport), tempPath + result.FullPath);
            
            return result;
        }

        private void MakeReportEditable() {
            PelneNo.Dao.Report newReport = PelneNo.Dao.ReportDao.Clone(selReport);

            PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.Save(newReport);

            PelneNo.Dao.ReportDao.ReplaceReferences(selReport, newReport);

            selReport.GetNewFilePath();
            selReport.IsPrivate = true;

            PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.Update(selReport);
            System.IO.File.Copy(tempPath + newReport.FullPath, tempPath + selReport.FullPath);
            PelneNo.Dao.NHibernateHelper.Session.Flush();

            selReport = newReport;
            reportListControl1.SetDataObject(selReport);
            reportsChanged = true;
        }

        private void SaveReportAs(string newName) {
            PelneNo.Dao.Report newReport = PelneNo.Dao.ReportDao.Clone(selReport);

            newReport.Name = newName;

            newReport.GetNewFilePath();
            PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.SaveAndFlush(newReport);
            System.IO.File.Copy(tempPath + selReport.FullPath, tempPath + newReport.FullPath);

            selReport = newReport;
            reportsChanged = true;
        }
        #endregion        

        #region Events Handlers
        private void reportListControl1_PositionChanged(object sender, EventArgs e) {
            selReport = (PelneNo.Dao.Report)reportListControl1.GetDataObject();            
            bool enable = selReport != null;
            btnEdit.Enabled = enable && !demoMode;
            btnDelete.Enabled = enable;
            btnCopy.Enabled = enable;
            btnRename.Enabled = enable;    
        }

        private void btnNew_Click_1(object sender, EventArgs e) {
            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextProvideNameNewForm"));
            form.AddControl(new TextInputControl(RevizeResources.GetString("TextNewForm")));
            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                selReport = CreateReport(form.Data.ToString());
                PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.SaveAndFlush(selReport);
                reportsChanged = true;
                LoadData();
            }
        }

        private void btnCopy_Click(object sender, EventArgs e) {
            if (selReport == null) { return; }

            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextProvideNameNewForm"));
            form.AddControl(new TextInputControl(string.Format("{0} - {1}", selReport.Name, RevizeResources.GetString("TextCopy"))));            
            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                SaveReportAs(form.Data.ToString());
                LoadData();
            }

        }

        private void btnEdit_Click(object sender, EventArgs e) {
            if (selReport == null) { return; }

            if (PelneNo.Dao.ReportDao.AssignedCount(selReport) > 0) {
                MakeReportEditable();
            }

            ReportDesigner designer = new ReportDesigner(tempPath);
            designer.OpenReport(selReport);

            if (!globalMode && previewData != null)
            {
                designer.LoadPreviewData(previewData);
            }

            if (designer.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                selReport.ModifiedDate = DateTime.Now;
                PelneNo.Dao.NHibernateHelper.Session.Flush();
                reportsChanged = true;
            }
        }

        private void btnRename_Click(object sender, EventArgs e) {
            if (selReport == null) { return; }

            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextProvideNameNewForm"));
            form.AddControl(new TextInputControl(selReport.Name));
            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                selReport.Name = form.Data.ToString();
                PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.UpdateAndFlush(selReport);                
                reportListControl1.SetDataObject(selReport);
                reportsChanged = true;
            }
        }

        private void btnReplace_Click(object sender, EventArgs e) {
            if (selReport == null) { return; }

            if(DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("MessageSubstituteFormToOther"), RevizeResources.GetString("TextConfirmation"), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {

                NHibernate.ICriteria crit = PelneNo.Dao.NHibernateHelper.Session.CreateCriteria(typeof(PelneNo.Dao.Report));
                crit.Add(NHibernate.Criterion.Restrictions.Eq("IsPrivate", false));
                crit.Add(NHibernate.Criterion.Restrictions.Not(NHibernate.Criterion.Restrictions.Eq("id", selReport.uid)));

                PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextChooseForm"));
                form.AddControl(new ReportListControl(crit.List()));

                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                    PelneNo.Dao.ReportDao.ReplaceReferences(selReport, (PelneNo.Dao.Report)form.Data);                    
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            if (selReport == null) { return; }

            if (PelneNo.Dao.ReportDao.ReferencedCount(selReport) > 0) {
                DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("MessageCouldntDeleteForm"), "BrabeTro");
                return;
            }

            if (DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("QuestionDeleteForm"), "BrabeTro", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {                
                if (PelneNo.Dao.ReportDao.AssignedCount(selReport) > 0) {
                    selReport.IsPrivate = true;
                    PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.Update(selReport);
                } else {
                    PelneNo.Dao.ReportDao.Delete(selReport);
                }
                PelneNo.Dao.NHibernateHelper.Session.Flush();

                reportsChanged = true;
                LoadData();
            }
        }

        private void ReportsEditForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            if (reportsChanged) {
                PelneNo.Dao.RepositoryHelper.Repository.Reports = new PelneNo.Dao.ReportRepository();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            } else {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void openFileButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (openFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                string name = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
                PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextProvideNameNewForm"));
                form.AddControl(new TextInputControl(name));
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                    PelneNo.Dao.Report rep = new PelneNo.Dao.Report();
                    rep.IsPrivate = false;
                    rep.Name = form.Data.ToString();
                    System.IO.File.Copy(openFileDialog1.FileName, tempPath + rep.FullPath, true);
                    PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.SaveAndFlush(rep);
                    reportsChanged = true;
                    LoadData();
                }
            }
        }

        private void saveAsFileButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (selReport == null) { return; }

            if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                System.IO.File.Copy(tempPath + selReport.FullPath, saveFileDialog1.FileName, true);
                DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("MessageFormSaved"));
            }
        }

        private void importBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            NHibernate.ISession session = PelneNo.Dao.NHibernateHelper.OpenConfigSession();

            NHibernate.ICriteria crit = session.CreateCriteria(typeof(PelneNo.Dao.Report));
                   
            PopupEditForm form = new PopupEditForm(RevizeResources.GetString("TextChooseForm"));
            form.AddControl(new ReportListControl(crit.List()));

            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {

                PelneNo.Dao.Report rep = (PelneNo.Dao.Report)form.Data;
                PelneNo.Dao.Report newRep = PelneNo.Dao.ReportDao.Clone(rep);
                newRep.GetNewFilePath();

                System.IO.File.Copy(StartForm.GetPath("%AppStorageDir%\\Resources") + rep.FullPath, tempPath + newRep.FullPath, true);
                PelneNo.Dao.BrabeTroDao<PelneNo.Dao.Report>.SaveAndFlush(newRep);
                reportsChanged = true;
                LoadData();
            }            
        }

        private void exportBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (selReport == null) { return; }

            NHibernate.ISession session = PelneNo.Dao.NHibernateHelper.OpenConfigSession();

            PelneNo.Dao.Report rep = PelneNo.Dao.ReportDao.Clone(selReport);
            rep.GetNewFilePath();
            
            System.IO.File.Copy(tempPath + selReport.FullPath, StartForm.GetPath("%AppStorageDir%\\Resources") + rep.FullPath, true);
            session.Save(rep);

            DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("MessageGlobalSettingUpdated"), "BrabeTro");
            session.Flush();
            session.Close();
        }

        private void exportAllBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            NHibernate.ISession session = PelneNo.Dao.NHibernateHelper.OpenConfigSession();

            foreach (PelneNo.Dao.Report rep in PelneNo.Dao.ReportDao.FindAllPublic()) {
                PelneNo.Dao.Report newRep = PelneNo.Dao.ReportDao.Clone(rep);
                newRep.GetNewFilePath();
                System.IO.File.Copy(tempPath + rep.FullPath, StartForm.GetPath("%AppStorageDir%\\Resources") + newRep.FullPath, true);
                session.Save(newRep);
            }

            DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("MessageGlobalSettingUpdated"), "BrabeTro");
            session.Flush();
            session.Close();
            
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnReplace;
        
    }
}
