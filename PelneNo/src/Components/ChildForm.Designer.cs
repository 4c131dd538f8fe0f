namespace PelneNo.Components
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using log4net;
    using NHibernate;
    using PelneNo.Dao;
    using PelneNo.Dao.ReportObjects;
    using PelneNo.Enums;
    using PelneNo.Import;
    using Pelneno.Import;
    using PelneNo.Interfaces;
    using PelneNo.ReportObjects;
    using SevenZip;

    public class ChildForm : XtraForm, IDataChildWindow
    {
        private XtraTabControl xtraTabControl1;
        private XtraTabPage pageLog;
        private XtraTabPage pageTree;
        private OpenFileDialog ofDialog;
        private SaveFileDialog sfDialog;
        private MemoEdit logBox;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Bar bar1;
        private BarStaticItem pathBarItem;
        private DockManager dockManager1;
        private BarAndDockingController barAndDockingController1;
        private DockPanel dockPanelInformations;
        private ControlContainer dockPanel2_Container;
        private System.Windows.Forms.Timer timer1;
        private LabelControl labelInformations;
        private ImageCollection treeIcons;
        private AutoHideContainer hideContainerRight;
        private TreeViewControl treeViewControl1;
        private XtraTabPage pageTable;
        private TableViewControl tableViewControl1;
        private ISessionFactory factory;
        private bool isMain;
        private bool isSaved;
        private bool isClosed;
        private bool isModified;
        private string fileName;
        private string tempFileName;
        private string tempDirectory = null;
        private StartForm MainForm = null;
        private bool reloadTable = false;
        private bool reloadTree = false;
        private ConnectionTransferSettings connectionDataSetting = null;
        private System.ComponentModel.IContainer components;
        private const Int32 keyCtl = 8;
        private static short newFileCounter;

        protected override Boolean GetAllowSkin()
        {
            if ((base.DesignMode != false))
            {
                return false;
            }
            else
            {
                if (((AllowFormSkin != false) && (DevExpress.Skins.SkinManager.AllowFormSkins != false)))
                {
                    if ((FormBorderStyle == FormBorderStyle.None))
                    {
                        return false;
                    }
                    if (((ControlBox == false) && string.IsNullOrEmpty(Text)))
                    {
                        return false;
                    }
                    return (LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin);
                }
                else
                {
                    return false;
                }
            }
        }
        
        protected override void Dispose(Boolean disposing)
        {
            // Under Mono, hiding a child while the main window disposes it fails in the MDI client.
            if (MdiParent == null || !MdiParent.Disposing)
                base.Hide();
            AllowFormSkin = false;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildForm));
            this.treeIcons = new DevExpress.Utils.ImageCollection(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pageTree = new DevExpress.XtraTab.XtraTabPage();
            this.treeViewControl1 = new PelneNo.Components.TreeViewControl();
            this.pageTable = new DevExpress.XtraTab.XtraTabPage();
            this.tableViewControl1 = new PelneNo.Components.TableViewControl();
            this.pageLog = new DevExpress.XtraTab.XtraTabPage();
            this.logBox = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.pathBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.hideContainerRight = new DevExpress.XtraBars.Docking.AutoHideContainer();
            this.dockPanelInformations = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.labelInformations = new DevExpress.XtraEditors.LabelControl();
            this.ofDialog = new System.Windows.Forms.OpenFileDialog();
            this.sfDialog = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.pageTree.SuspendLayout();
            this.pageTable.SuspendLayout();
            this.pageLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.hideContainerRight.SuspendLayout();
            this.dockPanelInformations.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeIcons
            // 
            this.treeIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treeIcons.ImageStream")));
            this.treeIcons.Images.SetKeyName(0, "customer");
            this.treeIcons.Images.SetKeyName(1, "customer2");
            this.treeIcons.Images.SetKeyName(2, "place");
            this.treeIcons.Images.SetKeyName(3, "place2");
            this.treeIcons.Images.SetKeyName(4, "equipment-ok");
            this.treeIcons.Images.SetKeyName(5, "equipment-ok2");
            this.treeIcons.Images.SetKeyName(6, "equipment-false");
            this.treeIcons.Images.SetKeyName(7, "equipment-false2");
            this.treeIcons.Images.SetKeyName(8, "equipment-unknown");
            this.treeIcons.Images.SetKeyName(9, "equipment-unknown2");
            this.treeIcons.Images.SetKeyName(10, "measurement-ok");
            this.treeIcons.Images.SetKeyName(11, "measurement-ok2");
            this.treeIcons.Images.SetKeyName(12, "measurement-false");
            this.treeIcons.Images.SetKeyName(13, "measurement-false2");
            this.treeIcons.Images.SetKeyName(14, "equipment-ok-a");
            this.treeIcons.Images.SetKeyName(15, "equipment-ok-a2");
            this.treeIcons.Images.SetKeyName(16, "equipment-false-a");
            this.treeIcons.Images.SetKeyName(17, "equipment-false-a2");
            this.treeIcons.Images.SetKeyName(18, "equipment-unknown-a");
            this.treeIcons.Images.SetKeyName(19, "equipment-unknown-a2");
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.LookAndFeel.SkinName = "Black";
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.pageTree;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                        this.pageTree,
                        this.pageTable,
                        this.pageLog});
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // pageTree
            // 
            this.pageTree.Controls.Add(this.treeViewControl1);
            this.pageTree.Name = "pageTree";
            resources.ApplyResources(this.pageTree, "pageTree");
            // 
            // treeViewControl1
            // 
            this.treeViewControl1.ChildForm = null;
            resources.ApplyResources(this.treeViewControl1, "treeViewControl1");
            this.treeViewControl1.LastSelectedNode = "";
            this.treeViewControl1.Name = "treeViewControl1";
            this.treeViewControl1.SecondColumnWidth = 150;
            this.treeViewControl1.SplitterPosition = 380;
            this.treeViewControl1.TreeIcons = this.treeIcons;
            this.treeViewControl1.SelectedObjectChanged += new System.EventHandler(this.ChildForm_SelectedObjectChanged);
            // 
            // pageTable
            // 
            this.pageTable.Controls.Add(this.tableViewControl1);
            this.pageTable.Name = "pageTable";
            resources.ApplyResources(this.pageTable, "pageTable");
            // 
            // tableViewControl1
            // 
            this.tableViewControl1.ChildForm = null;
            resources.ApplyResources(this.tableViewControl1, "tableViewControl1");
            this.tableViewControl1.EquipUsedUID = 0;
            this.tableViewControl1.Name = "tableViewControl1";
            this.tableViewControl1.PlaceUsedUID = 0;
            this.tableViewControl1.TreeIcons = null;
            this.tableViewControl1.SelectedObjectChanged += new System.EventHandler(this.ChildForm_SelectedObjectChanged);
            // 
            // pageLog
            // 
            this.pageLog.Controls.Add(this.logBox);
            this.pageLog.Name = "pageLog";
            resources.ApplyResources(this.pageLog, "pageLog");
            // 
            // logBox
            // 
            resources.ApplyResources(this.logBox, "logBox");
            this.logBox.Name = "logBox";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                        this.bar1});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockManager = this.dockManager1;
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                        this.pathBarItem});
            this.barManager1.MaxItemId = 1;
            // 
            // bar1
            // 
            this.bar1.BarName = "statusBar";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                        new DevExpress.XtraBars.LinkPersistInfo(this.pathBarItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AllowRename = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // pathBarItem
            // 
            this.pathBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.pathBarItem, "pathBarItem");
            this.pathBarItem.Id = 0;
            this.pathBarItem.LeftIndent = 20;
            this.pathBarItem.Name = "pathBarItem";
            this.pathBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "Skin";
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManager1
            // 
            this.dockManager1.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
                        this.hideContainerRight});
            this.dockManager1.Controller = this.barAndDockingController1;
            this.dockManager1.Form = this;
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
                        "DevExpress.XtraBars.BarDockControl",
                        "System.Windows.Forms.StatusBar",
                        "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
                        "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager1.Sizing += new DevExpress.XtraBars.Docking.SizingEventHandler(this.dockManager1_Sizing);
            // 
            // hideContainerRight
            // 
            this.hideContainerRight.Controls.Add(this.dockPanelInformations);
            resources.ApplyResources(this.hideContainerRight, "hideContainerRight");
            this.hideContainerRight.Name = "hideContainerRight";
            // 
            // dockPanelInformations
            // 
            this.dockPanelInformations.Controls.Add(this.dockPanel2_Container);
            this.dockPanelInformations.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanelInformations.ID = new System.Guid("46bedcfe-155b-44b8-8a74-992b0c859457");
            resources.ApplyResources(this.dockPanelInformations, "dockPanelInformations");
            this.dockPanelInformations.Name = "dockPanelInformations";
            this.dockPanelInformations.Options.AllowDockFill = false;
            this.dockPanelInformations.Options.AllowDockLeft = false;
            this.dockPanelInformations.Options.AllowFloating = false;
            this.dockPanelInformations.Options.FloatOnDblClick = false;
            this.dockPanelInformations.Options.ShowCloseButton = false;
            this.dockPanelInformations.Options.ShowMaximizeButton = false;
            this.dockPanelInformations.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanelInformations.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanelInformations.SavedIndex = 0;
            this.dockPanelInformations.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.labelInformations);
            resources.ApplyResources(this.dockPanel2_Container, "dockPanel2_Container");
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            // 
            // labelInformations
            // 
            this.labelInformations.AllowHtmlString = true;
            this.labelInformations.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelInformations.Appearance.Options.UseBackColor = true;
            this.labelInformations.Appearance.Options.UseTextOptions = true;
            this.labelInformations.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelInformations.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelInformations, "labelInformations");
            this.labelInformations.Name = "labelInformations";
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            // 
            // ChildForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.hideContainerRight);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.LookAndFeel.SkinName = "Black";
            this.Name = "ChildForm";
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.ChildForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChildForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChildForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.treeIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.pageTree.ResumeLayout(false);
            this.pageTable.ResumeLayout(false);
            this.pageLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.hideContainerRight.ResumeLayout(false);
            this.dockPanelInformations.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        public ChildForm()
        {
            InitializeComponent();

            treeViewControl1.ChildForm = this;
            tableViewControl1.ChildForm = this;
            tableViewControl1.TreeIcons = treeIcons;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(DefaultReader.Instance.GetCultureInfo());
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(DefaultReader.Instance.GetCultureInfo());
            pathBarItem.Caption = "";
            UserLookAndFeel currentSkin = UserLookAndFeel.Default;
            if (currentSkin.Style == LookAndFeelStyle.Skin)
            {
                xtraTabControl1.PaintStyleName = "Skin";
            }
            else
            {
                xtraTabControl1.PaintStyleName = "Standard";
            }
        }
        
        public ChildForm(Form parent) : 
                this()
        {
            base.MdiParent = parent;
            this.MainForm = (parent as StartForm);
            this.WindowState = FormWindowState.Maximized;
            this.LoadLayout();
        }
        
        public void LoadLayout()
        {
            ChildFormSettings settings = StartForm.Settings.Layout.ChildForm;
            treeViewControl1.SplitterPosition = settings.TreeView.SplitterPosition;
            treeViewControl1.SecondColumnWidth = settings.TreeView.Col2;

            connectionDataSetting = StartForm.Settings.ConnectionTransferSettings;
            
            tableViewControl1.SetTableViewSettings(settings.TableView);
        }
        
        public void SaveLayout()
        {
            ChildFormSettings settings = StartForm.Settings.Layout.ChildForm;
            settings.TreeView.SplitterPosition = treeViewControl1.SplitterPosition;
            settings.TreeView.Col2 = treeViewControl1.SecondColumnWidth;
            
            settings.TableView = tableViewControl1.GetTableViewSettings();
        }

        public void StartProgress(string text)
        {
            MainForm.StartProgress(text);
            this.Cursor = MainForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
        }

        public void EndProgress()
        {
            MainForm.EndProgress();
            this.Cursor = MainForm.Cursor = System.Windows.Forms.Cursors.Default;
        }

        public void ReloadData()
        {
            System.Windows.Forms.Application.DoEvents();
            AppendLog(RevizeResources.GetString("LogRealoadAllItems"));
            StartProgress(RevizeResources.GetString("ProgressLoadingFile"));
            DateTime date_start = DateTime.Now;
            AppendLog("{0} {1}", RevizeResources.GetString("LogLoadDataStartAt"), date_start);

            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.OpenSession();

                treeViewControl1.ReloadTreeData();

                tableViewControl1.ReloadTableData();
            }

            TimeSpan duration_completed = DateTime.Now - date_start;
            AppendLog("{0} {1} s", RevizeResources.GetString("LogLoadDataEndElapsed"), Math.Round(duration_completed.TotalSeconds, 2));
            MainForm.ChangeMenuItemsEnabled();
            this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
            EndProgress();
        }

        public void AppendLog(string message, params object[] data)
        {
            LogManager.GetLogger("PelneNo").Info(string.Format(message, data));

            this.logBox.Text += string.Format(message + "\r\n", data);
            this.logBox.Select(this.logBox.Text.Length, this.logBox.Text.Length);
            this.logBox.ScrollToCaret();
        }

        public void UpdatePath(string newPath)
        {
            pathBarItem.Caption = newPath;
        }
        
        public string GetTempFileName()
        {
            return ((StartForm)MdiParent).GetTempPath() + Path.GetRandomFileName() + ".sdf";
        }

        public string GetTempDirectory()
        {
            return ((StartForm)MdiParent).GetTempPath() + Path.GetRandomFileName();
        }

        public void SetFactory()
        {
            NHibernateHelper.ConfigureFactory(factory);
            RepositoryHelper.ConfigureRepository(factory);
        }

        public Boolean IsMain
        {
            get { return isMain; }
            set { isMain = value; }
        }

        public object GetSelectedObject()
        {
            object obj = null;
            
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                obj = treeViewControl1.GetSelectedObject();
            } 
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                obj = tableViewControl1.GetSelectedObject();
            }

            return obj;
        }
        
        public System.Collections.IList GetSelectedObjects()
        {
            System.Collections.IList objects = null;
            
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                objects = treeViewControl1.GetSelectedObjects();
            } 
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                objects = tableViewControl1.GetSelectedObjects();
            }

            return objects;
        }
        #region File Actions

        #region Open & Save

        private void createFileStructure()
        {
            // create directories
            tempDirectory = GetTempDirectory();
            System.IO.Directory.CreateDirectory(tempDirectory + "\\Reports");
            System.IO.Directory.CreateDirectory(tempDirectory + "\\Attachments");
        }
        
        private string getNewFileName()
        {
            ChildForm.newFileCounter++;
            return String.Format("{0} {1}", RevizeResources.GetString("TextNewFile"), ChildForm.newFileCounter);
        }
        
        private void createNewFile()
        {
            isSaved = false;
            fileName = getNewFileName();
            createFileStructure();
            tempFileName = tempDirectory + "\\data.sdf";
            LogManager.GetLogger("PelneNo").Info("*** Creating new file " + fileName + " ***");
            
            // create database (global fields)
            try
            {
                File.Copy(StartForm.GetPath("%AppStorageDir%\\Resources\\global.sdf"), tempFileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            lock (NHibernateHelper.LockObject)
            {
                ISession session = NHibernateHelper.OpenConfigSession();
    
                // copy attachments (binaries)
                var attachments = session.CreateCriteria(typeof(Attachment)).List<Attachment>();
                foreach (Attachment attach in attachments)
                {
                    try
                    {
                        File.Copy(StartForm.GetPath("%AppStorageDir%\\Resources") + attach.FullPath, tempDirectory + "" + attach.FullPath);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
    
                // copy reports to file structure (default and custom reports)
                var reports = session.CreateCriteria(typeof(PelneNo.Dao.Report)).List<PelneNo.Dao.Report>();
                foreach (PelneNo.Dao.Report report in reports)
                {
                    try
                    {
                        File.Copy(StartForm.GetPath("%AppStorageDir%\\Resources") + report.FullPath, tempDirectory + "" + report.FullPath);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
    
                NHibernateHelper.CloseSession(session);
            }

            // create factory
            factory = NHibernateHelper.BuildFactory(System.Windows.Forms.Application.StartupPath, tempFileName, false);
        }
        
        private void import16_ProcessedName(object sender, ImportV16EventArgs e)
        {
            StartProgress(String.Format("{1}: {0,-20}", e.Name, RevizeResources.GetString("TextImporting")));
        }

        private void import16_ProcessLog(object sender, ImportV16EventArgs e)
        {
            AppendLog(" - {0} {1} - {2} ", RevizeResources.GetString("WarningImport16Backup"), e.Name, e.LogText);
        }

        public void ImportFromBrabeTro(string fileToImport)
        {
            StartProgress(RevizeResources.GetString("ProgressImportData"));
            TimeSpan duration_completed = new TimeSpan();
            DateTime date_start = DateTime.Now;
            DateTime date_completed = date_start;
            AppendLog("{1} {0}", date_start, RevizeResources.GetString("LogImportDataStartedAt"));

            try
            {
                lock (NHibernateHelper.LockObject)
                {
                    createNewFile();
                }
            }
            catch (Exception ex1)
            {
                LogManager.GetLogger("PelneNo").Error(String.Format("{0}\n{1}", RevizeResources.GetString("ErrorCreateFileFailed"), ex1.Message));
                XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("ErrorCreateFileFailed"), ex1.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndProgress();
                base.Dispose();
                return;
            }
            Application.DoEvents();
            this.Show();
            this.xtraTabControl1.SelectedTabPage = pageLog;
            this.OnModified(true);

            Application.DoEvents();
            BrabeTro_v16_Import import16 = new BrabeTro_v16_Import();
            
            if (StartForm.IsDemoModeEnabled())
            {
                import16.InitDemoMode();
            }
            
            import16.Progress +=  ChildForm_Progress;
            import16.ProcessedName += import16_ProcessedName;
            import16.ProcessLog += import16_ProcessLog;

            try
            {
                Application.DoEvents();
                lock (NHibernateHelper.LockObject)
                {
                    EquipmentTemplate defaultTemplate = BrabeTroDao<EquipmentTemplate>.Load(RepositoryHelper.Repository.Templates.GetByShortCut(1).uid);
                    import16.SetDefaultTemplate(defaultTemplate);
                }
                // setup user value names
                import16.SetUserValueNames(RevizeResources.GetString("Import16RatedCurrent"), RevizeResources.GetString("Import16RatedVoltage"), RevizeResources.GetString("Import16RatedPower"), RevizeResources.GetString("Import16ManufactureYear"));

                Application.DoEvents();
                import16.ProcessBackupFile(fileToImport);
                Application.DoEvents();
                import16.GetGlobalData();
                date_completed = DateTime.Now;
                duration_completed = date_completed - date_start;
                AppendLog(" - {1}: {0}s", Math.Round(duration_completed.TotalSeconds, 2), RevizeResources.GetString("TextEndImportGlobalData"));
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("PelneNo").Error(String.Format("{0}\n{1}", RevizeResources.GetString("MessageOpenFailed"), ex.Message));
                XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("MessageOpenFailed"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndProgress();
                base.Dispose();
                return;
            }

            Application.DoEvents();
            AppendLog(" - {1}: {0}", date_completed, RevizeResources.GetString("TextStartImportData"));
            IList customers = import16.GetCustomers();
            lock (NHibernateHelper.LockObject)
            {
                FixGlobalData();
                foreach (EquipmentTemplate template in import16.GetTemplates())
                {
                    EquipmentTemplate templateDb = EquipmentTemplateDao.FindByName(template.Name);
                    if (templateDb == null)
                    {
                        BrabeTroDao<EquipmentTemplate>.Save(template);
                    }
                }
                foreach (Supplier supplier in import16.GetSuppliers())
                {
                    BrabeTroDao<Supplier>.Save(supplier);
                }
                foreach (MeasuringInstrument instrument in import16.GetMeasuringInstruments())
                {
                    BrabeTroDao<MeasuringInstrument>.Save(instrument);
                }
                foreach (EngineeringInspector inspector in import16.GetEngineeringInspectors())
                {
                    BrabeTroDao<EngineeringInspector>.Save(inspector);
                }
            }
            Application.DoEvents();
            duration_completed = DateTime.Now - date_completed;
            AppendLog(" - {0}: {1}, {2} = {3}, {4} = {5}s", RevizeResources.GetString("TextEndImportData"), date_completed, RevizeResources.GetString("TextCustomer"), customers.Count, RevizeResources.GetString("TextTime"), Math.Round(duration_completed.TotalSeconds, 2));

            bool errorUpdate = !ImportUpdateCustomers(customers);

            duration_completed = DateTime.Now - date_start;
            AppendLog("{2} {0}, {3} = {1}", date_completed, duration_completed, RevizeResources.GetString("TextImportFinishedAt"), RevizeResources.GetString("TextTime"));

            if (errorUpdate)
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageImportCustomersFailed"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            RepositoryHelper.ReloadRepository();
            ReloadData();
        }
        
        private void ChildForm_Progress(object sender, EventArgs e)
        {
            Application.DoEvents();
        }
        
        public void OpenREV(string fileName)
        {
            StartProgress(RevizeResources.GetString("ProgressLoadingFile"));
            DateTime date_start = DateTime.Now;

            
            RevexBinaryImport imporRevexBinary = new RevexBinaryImport(this);

            try
            {
                if (!imporRevexBinary.LoadFile(fileName))
                {
                    LogManager.GetLogger("PelneNo").Error(string.Format("{0} \n{1}", RevizeResources.GetString("MessageOpenFailed"), Environment.StackTrace));
                    XtraMessageBox.Show(RevizeResources.GetString("MessageOpenFailed"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                    EndProgress();
                    base.Dispose();
                    return;
                }
            }
            catch
            {
                LogManager.GetLogger("PelneNo").Error(string.Format("{0} \n{1}", RevizeResources.GetString("MessageOpenFailed"), Environment.StackTrace));
                XtraMessageBox.Show(RevizeResources.GetString("MessageOpenFailed"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                EndProgress();
                base.Dispose();
                return;
            }
            
			LogManager.GetLogger("PelneNo").Error(string.Format(" --- {0} ---", fileName ));

            Application.DoEvents();
            this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                lock (NHibernateHelper.LockObject)
                {
                    createNewFile();
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("PelneNo").Error(string.Format("{0}\n{1}", RevizeResources.GetString("MessageCreateFailed"), ex.Message));
                XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("MessageCreateFailed"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndProgress();
                base.Dispose();
                return;
            }
            
            this.Show();

            imporRevexBinary.SetDefaultTemplate(RepositoryHelper.Repository.Templates.GetByShortCut(1));
            // load tree
            try
            {
                imporRevexBinary.DecodeData();
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("PelneNo").Error(string.Format("{0}\n{1}", RevizeResources.GetString("MessageOpenFailed"), Environment.StackTrace));
                MessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("MessageOpenFailed"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                EndProgress();
                base.Dispose();
                return;
            }

            IList listCustomers         = imporRevexBinary.GetCustomers();
            List<EngineeringInspector>  listInspectors      = imporRevexBinary.GetEngineeringInspectors();
            List<MeasuringInstrument>   listMeasInstruments = imporRevexBinary.GetMeasuringInstruments();
            List<Measurement>           listMeasurement     = imporRevexBinary.GetMeasurements();

            try
            {
                FixGlobalData();
                foreach (MeasuredValueType value in imporRevexBinary.GetNonStandardMeasValTypes())
                {
                    RepositoryHelper.Repository.MeasuredValues.Add(value);
                }
                
                ImportSynchronizeData(listMeasurement, listInspectors, listMeasInstruments);
            }
            catch (Exception ex1)
			{
                AppendLog("Error while import values. {0}", ex1.Message);
            }

            ImportUpdateCustomers(listCustomers);

            DateTime dateEnd = DateTime.Now;
            TimeSpan duration = dateEnd - date_start;
            AppendLog(" - {2} {0}, {3} = {1}", dateEnd, duration, RevizeResources.GetString("LogImportDataFinished"), RevizeResources.GetString("TextTime"));
            ReloadData();
        }
        
        private void ImportSynchronizeData(List<Measurement> measurements, List<EngineeringInspector> inspectors, List<MeasuringInstrument> instruments)
        {
            MeasuringInstrument mi = instruments[0];

            RevizeMerge merger = new RevizeMerge();
            
            List<Supplier> suppliers = (List<Supplier>)SupplierDao.FindAllPublic();
            MeasuringInstrument migo = MeasuringInstrumentDao.FindBySerial(mi.SerialNumber, false);

            if (migo != null)
            {
                merger.Merge(migo, mi, RevizeMergeMode.Overwrite);
            }
            
            InputDataForm idf = new InputDataForm();
            idf.FillSuppliers(suppliers);
            idf.Instrument = mi;
            idf.Supplier = suppliers.Count != 0 ? suppliers[0] : null;
            if (idf.ShowDialog(this) == DialogResult.OK)
            {
                if (migo != null)
                {
                    merger.Merge(idf.Instrument, migo, RevizeMergeMode.Overwrite);
                    BrabeTroDao<MeasuringInstrument>.Update(migo);
                    measurements.FindAll(n => n.Instruments.Contains(mi)).ForEach(n => n.Instruments[n.Instruments.IndexOf(mi)] = migo);
                }
                else
                {
                    merger.Merge(idf.Instrument, mi, RevizeMergeMode.Overwrite);
                    BrabeTroDao<MeasuringInstrument>.Save(mi);
                }
                if (idf.Supplier != null)
                {
                    measurements.ForEach(n => n.Supplier = idf.Supplier);
                }
                if (idf.SyncInspectors)
                {
                    foreach (EngineeringInspector inspector in inspectors)
                    {
                        EngineeringInspector inspectorDb = EngineeringInspectorDao.FindByLicense(inspector.LicenseNumber, false);
                        if (inspectorDb != null)
                        {
                            measurements.FindAll(n => n.Inspector.LicenseNumber == inspector.LicenseNumber).ForEach(n => n.Inspector = inspectorDb);
                        }
                        else
                        {
                            BrabeTroDao<EngineeringInspector>.Save(inspector);
                        }
                    }
                }
            }
        }
        
        public bool ImportUpdateCustomers(IList customers)
        {
            Application.DoEvents();
            StartProgress(RevizeResources.GetString("ProgressUpdatingChanges"));
            AppendLog(String.Format("{0} = {1}", RevizeResources.GetString("LogImportCustomersCount"), customers.Count));
            IList customerUIDs = new System.Collections.ArrayList();
            TimeSpan duration_completed;
            DateTime date_completed;

            lock (NHibernateHelper.LockObject)
            {
                foreach (Customer customer in customers)
                {
                    Application.DoEvents();
                    ITransaction transaction = NHibernateHelper.Session.BeginTransaction();
                    try
                    {
                        DateTime date_start = DateTime.Now;
                        BrabeTroDao<Customer>.Save(customer);
                        Application.DoEvents();
                        transaction.Commit();
                    
                        customerUIDs.Add(customer.uid);

                        duration_completed = DateTime.Now - date_start;
                        AppendLog(" - {3} '{0}', {4} = {1}, {5} = {2}s", customer.ToString(), customer.RootPlaces.Count, Math.Round(duration_completed.TotalSeconds, 2), RevizeResources.GetString("TextCustomer"), RevizeResources.GetString("TextPlace"), RevizeResources.GetString("TextTime"));
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        AppendLog("{0}: {1} - {2}", RevizeResources.GetString("LogCannotImportCustomer"), customer.ToString(), e.Message);
                        return false;
                    }
                }

                date_completed = DateTime.Now;
            
                try
                {
                    NHibernateHelper.Session.Flush();
                }
                catch (Exception ex)
                {
                    AppendLog("{0}: {1}", RevizeResources.GetString("ErrorFlush"), ex.Message);
                    NHibernateHelper.Session.Close();
                    EndProgress();
                    return false;
                }

                UpdateCustomers(customerUIDs);
            }

            duration_completed = DateTime.Now - date_completed;
            AppendLog(" - {1}: {0}s", Math.Round(duration_completed.TotalSeconds, 2), RevizeResources.GetString("LogSaveAndRecalculate"));
            return true;
        }
        
        public Boolean OpenBackup(string fileToOpen)
        {
            LogManager.GetLogger("PelneNo").Info("*** Opening backup " + fileToOpen + " ***");
            isSaved = false;
            fileName = getNewFileName();
            return Open(fileToOpen, true);
        }
        
        public Boolean OpenFile(string fileToOpen)
        {
            if (MainForm.IsFileOpened(fileToOpen))
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageFileAllreadyOpened"), "BrabeTro");
                this.Close();
                return false;
            }

            LogManager.GetLogger("PelneNo").InfoFormat("*** Opening file {0} ***", fileToOpen);
            isSaved = true;
            fileName = fileToOpen;
            return Open(fileToOpen, false);
        }

        protected bool Open(string fileToOpen, bool isModified)
        {
            bool result = true;
            Application.DoEvents();

            try
            {
                string tempZipFile = Path.GetTempFileName();
                LzmaAlone error = new LzmaAlone();
                createFileStructure();
                Application.DoEvents();
                error.ProgressUpdate += comp_ProgressUpdate;
                error.rozbal(fileToOpen, tempZipFile);
                Application.DoEvents();

                RevizeFile revizeFile = RevizeFileSerializer.ReadFile(tempZipFile);

                // open database file
                tempFileName = tempDirectory + "\\data.sdf";

                if (revizeFile.Database.Packed)
                {
                    string tempDataFile = revizeFile.Database.WriteTempFile();
                    error.rozbal(tempDataFile, tempFileName);
                }
                else
                {
                    revizeFile.GetDatabase(tempDirectory);
                }
                
                Int32[] opened = StartForm.ParseVersion(revizeFile.Version);
                Int32[] app    = StartForm.ParseVersion(StartForm.GetVersion());
                if (opened[0] * 10 + opened[1] < app[0] * 10 + app[1])
                {
                    string methodName = string.Format("{0}{1}_{2}{3}", opened[0], opened[1], app[0], app[1]);
                    MethodInfo method = this.GetType().GetMethod("UpdateVersion_" + methodName);
                    if (method == null)
                    {
                        methodName = string.Format("{0}x_{1}{2}", opened[0], app[0], app[1]);
                        method = this.GetType().GetMethod("UpdateVersion_" + methodName);
                    }

                    if (method != null)
                    {
                        method.Invoke(this, new Object[] {});                        
                    }
                    else
                    {
                        throw new Exception(RevizeResources.GetString("ExceptionFileCreatedByOldVersion"));
                    }
                }

                // open attachments
                revizeFile.GetAttachments(tempDirectory + "\\Attachments");
                revizeFile.GetReports(tempDirectory + "\\Reports");
                Application.DoEvents();

                // create factory
                factory = NHibernateHelper.BuildFactory(Application.StartupPath, tempFileName, false);
                Application.DoEvents();

                Show();
                OnModified(isModified);
                Application.DoEvents();
                // load data from database to gui
                ReloadData();

                Application.DoEvents();
                if (StartForm.Settings.CheckOnStartupSettings.BadRevisions.Check && !isModified)
                {
                    ExpiredRevisionInfoForm infoForm = new ExpiredRevisionInfoForm();
                    try
                    {
                        infoForm.Show(this);                    
                        ExpiredRevisionsAuto();
                    }
                    finally
                    {
                        infoForm.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("PelneNo").ErrorFormat("{0}\n{1}", RevizeResources.GetString("LogCouldntOpenFile"), ex.Message);
                XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("LogCouldntOpenFile"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
                Close();
            }
            finally
            {
                EndProgress();
            }

            return result;
        }

        public void Save(string saveName, Boolean silentMode)
        {
            Application.DoEvents();
            StartProgress(RevizeResources.GetString("ProgressSaveFile"));
            
            if (isSaved && Path.GetFullPath(saveName).ToLower() == Path.GetFullPath(fileName).ToLower())
            {
                makeBackupCopy(fileName, true);
            }

            fileName = saveName; // may have changed if user SaveAs

            // kvoli databaze v ktorej vytrhnem odkaz na obrazok tak v state je
            // type Attachment a obrazok sa neulozi pri tranzakcii Flush()
            NHibernateHelper.Session.Delete("from MeasuredValueType mv where mv.id = ''");
            NHibernateHelper.Session.Flush();
            NHibernateHelper.Session.Close();
            
            Application.DoEvents();
            
            // generovanie nazvu .tmp suboru kde budeme ukladat sdf, attachments, reporty
            string tempXmlFile      = Path.GetTempFileName();
            string tempFileNameSDF  = Path.GetTempFileName();
            string tempFileNamePack = Path.GetTempFileName();
            
            // kompresny objekt 
            LzmaAlone comp = new LzmaAlone();
            comp.ProgressUpdate += new LZProgressEvents.CompressProgressEvent(comp_ProgressUpdate);
            
            RevizeFile revizeFile = RevizeFile.Create();

            Application.DoEvents();

            try
            {
                DateTime startTime = DateTime.Now;
                AppendLog("{1} {0}", startTime, RevizeResources.GetString("LogSaveStart"));

                File.Copy(tempFileName, tempFileNameSDF, true);
                comp.zabal(tempFileNameSDF, tempFileNamePack, true);
                FileInfo orig = new FileInfo(tempFileNameSDF);
                FileInfo comp2 = new FileInfo(tempFileNamePack);
                TimeSpan ttime = DateTime.Now - startTime;
                AppendLog(" - data.sdf packed from {0:F2} KB to {1:F2} KB for {2:F2}s", orig.Length / 1024, comp2.Length / 1024, ttime.TotalSeconds);
                
                // set database and variables in file structure
                this.clearUnusedFiles();
                revizeFile.Version = StartForm.GetVersion();
                revizeFile.AddDatabase(tempFileNamePack, true);
                revizeFile.AddAttachments(tempDirectory + "\\Attachments");
                revizeFile.AddReports(tempDirectory + "\\Reports");
                Application.DoEvents();

                startTime = DateTime.Now;
                // pack all file structure to temp file
                RevizeFileSerializer.WriteFile(tempXmlFile, revizeFile);
                ttime = DateTime.Now - startTime;
                AppendLog(" - write xml for {0:F2}s", ttime.TotalSeconds);

                Application.DoEvents();
                startTime = DateTime.Now;
                // save a pack file
                comp.zabal(tempXmlFile, saveName);
                orig = new FileInfo(tempXmlFile);
                comp2 = new FileInfo(saveName);
                ttime = DateTime.Now - startTime;
                AppendLog(" - xml file packed from {0:F2} KB to {1:F2} KB for {2:F2}s", orig.Length / 1024, comp2.Length / 1024, ttime.TotalSeconds);
            }
            catch (UnauthorizedAccessException)
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorFileIsReadOnly"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndProgress(); 
                return;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("ErrorCouldNotFileSave"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndProgress(); 
                return;
            }
            finally
            {
                Application.DoEvents();
                
                revizeFile = null;
                File.Delete(tempXmlFile);
                File.Delete(tempFileNameSDF);
                File.Delete(tempFileNamePack);
                AppendLog("{1} {0}", DateTime.Now, RevizeResources.GetString("LogSaveEnd"));
            }

            if (!silentMode)
            {
                isSaved = true;
                if (saveName.Equals(fileName))
                {
                    OnModified(false);
                }
            }

            EndProgress();
        }
        
        private void clearUnusedFiles()
        {
            string dir = tempDirectory + "\\Attachments";
            System.Collections.ArrayList filesUsed = new System.Collections.ArrayList(System.IO.Directory.GetFiles(dir));
            IList attachemnts = BrabeTroDao<Attachment>.FindAll("FilePath", true);
            int x;
            foreach (Attachment attachemnt in attachemnts)
            {
                // Path.Combine joins as GetFiles names them (with "/" under Mono), so the file is found.
                x = filesUsed.IndexOf(Path.Combine(dir, attachemnt.FilePath));
                if (x >= 0)
                {
                    filesUsed.RemoveAt(x);
                }
            }
            
            foreach (string deleteFile in filesUsed)
            {
                AppendLog("{0}: {1} (ChildForm)", RevizeResources.GetString("LogDeletingFile"), deleteFile);
                System.IO.File.Delete(deleteFile);
            }
        }

        #endregion

        #region Properties

        public Boolean IsSaved
        {
            get { return isSaved; }
        }

        public Boolean IsClosed
        {
            get { return isClosed; }
        }

        public ISessionFactory Factory
        {
            get { return factory; }
        }

        public string Directory
        {
            get { return tempDirectory; }
        }

        public string FilePath
        {
            get { return fileName; }
        }

        public string FileName
        {
            get
            {
                string name = isModified ? "* " : "";
                name += isSaved ? Path.GetFileNameWithoutExtension(fileName) : fileName;
                return name;
            }
        }

        public string SelectedNode
        {
            get { return treeViewControl1.LastSelectedNode; }
            set { treeViewControl1.LastSelectedNode = value; }
        }

        public override string ToString()
        {
            return FileName;
        }

        #endregion

        #endregion

        #region Exporty, Import, Transfer

        public void FileNew()
        {
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.CloseSession();
            }
            StartProgress(RevizeResources.GetString("ProgressCreateFile"));

            try
            {
                createNewFile();
            }
            catch ( Exception ex )
            {
                XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("ErrorCreateNewFileFailed"), ex.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                EndProgress();
                base.Dispose();
                return;
            }
            Application.DoEvents();
            this.Show();
            EndProgress();
            OnModified(true);
            Application.DoEvents();
            ReloadData();
        }

        public void FileOpen()
        {
            ofDialog.Title = RevizeResources.GetString("FileOpenTitle");
            ofDialog.Filter = RevizeResources.GetString("FileOpenFilter");
            ofDialog.CheckFileExists = true;
            ofDialog.InitialDirectory = StartForm.StoragePath;
            ofDialog.FileName = "";

            if (ofDialog.ShowDialog() == DialogResult.OK)
            {
                if ( (ofDialog.FileName.EndsWith(".rvx")) || (ofDialog.FileName.EndsWith(".rev")) )
                {
                    OpenREV(ofDialog.FileName);
                }
                else
                {
                    OpenFile(ofDialog.FileName);
                }
            }
        }

        public void LoadFile(string file)
        {
            OpenFile(file);
        }
        
        public void FileSave()
        {
            if (isSaved)
            {
                Save(fileName, false);
            }
            else
            {
                FileSaveAs();
            }
        }

        public void FileSaveAs()
        {
            sfDialog.Title = RevizeResources.GetString("FileSaveAsTitle");
            sfDialog.Filter = RevizeResources.GetString("FileSaveAsFilter");
            sfDialog.OverwritePrompt = true;
            sfDialog.FileName = "";
            sfDialog.InitialDirectory = StartForm.StoragePath;

            if (sfDialog.ShowDialog() == DialogResult.OK)
            {
                if (MainForm.IsFileOpened(sfDialog.FileName))
                {
                    XtraMessageBox.Show("Couldn't save file, try other name", "BrabeTro");
                }
                else
                {
                    Save(sfDialog.FileName, false);
                }
            }
        }

        public void FileImportFromBrabeTro()
        {
            ofDialog.Title = RevizeResources.GetString("FileOpenBkpTitle");
            ofDialog.Filter = RevizeResources.GetString("FileOpenBkpFilter");
            ofDialog.DefaultExt = "rbk";
            ofDialog.FileName = "";
            ofDialog.InitialDirectory = StartForm.StoragePath;

            if (ofDialog.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                ImportFromBrabeTro(ofDialog.FileName);
            }
        }
        
        public Boolean CheckSaved()
        {
            Boolean result = true;

            if (isSaved && isModified)
            {
                DialogResult d = XtraMessageBox.Show(RevizeResources.GetString("MessageFileChangedSave"), "BrabeTro", MessageBoxButtons.YesNoCancel);
                if ( d == DialogResult.Yes)
                {
                    Save(fileName, false);
                }
                else if ( d == DialogResult.No)
                {
                    isModified = false;
                }
                else
                {
                    result = false;
                }
            }
            else if (!isSaved)
            {
                DialogResult d = XtraMessageBox.Show(RevizeResources.GetString("MessageQuestionFileNotSaved"), "BrabeTro", MessageBoxButtons.YesNoCancel);
                if (d == DialogResult.Yes)
                {
                    FileSaveAs();
                    result = isSaved;
                }
                else if (d == DialogResult.Cancel)
                {
                    result = false;
                }
            }

            return result;
        }

        private Report showReportList()
        {
            ReportListControl reportList = new ReportListControl(ReportDao.FindAllPublic());
            PopupEditForm reportForm = new PopupEditForm(RevizeResources.GetString("ReportSelectTitle"));
            reportForm.AddControl(reportList);

            if (reportForm.ShowDialog(this) == DialogResult.OK)
            {
                return (Report)reportForm.Data;
            }

            return null;
        }

        public void PrintRevisionWithReport(Report reportFile, Boolean showPreview)
        {
            StartProgress(RevizeResources.GetString("ProgressPrintPrepare"));
            IList printObjects = GetSelectedObjects();
            if (printObjects == null)
            {
                EndProgress();
                return;
            }

            RevizeReportList reportData = getPrintData(printObjects);
            Application.DoEvents();

            EndProgress();

            RevizeReport report = new RevizeReport();
            report.LoadFromFile(tempDirectory + reportFile.FullPath, reportData);

            if (StartForm.IsDemoModeEnabled())
            {
                report.InitDemoMode("DEMOVERZE programu BrabeTro");
            }

            if (report.DataMember == "")
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageFormCannotUseNotDataMember"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
                
            report.Show(showPreview);
        }

        private void printRevisionAuto(Boolean showPreview)
        {
            StartProgress(RevizeResources.GetString("ProgressPrintPrepare"));
            Report defReport = RepositoryHelper.Repository.Reports.GetDefault("DefaultDetail");
            if (defReport == null)
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageDefaultFormForDetailNotSet"), "PelneNo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                EndProgress();
                return;
            }

            RevizeReport report = new RevizeReport();
            report.InitMultipleReport();
            
            if (StartForm.IsDemoModeEnabled())
            {
                report.InitDemoMode("DEMOVERZE programu BrabeTro");
            }

            IList printObjects = GetSelectedObjects();
            foreach (object obj in printObjects)
            {
                RevizeReportList reportData = getPrintData(new ArrayList(){obj});
                Application.DoEvents();

                Report rf = (reportData.Measurements.Count > 0 && reportData.Measurements[0].Report != null) ? reportData.Measurements[0].Report : defReport;
                report.AddSubReportFromFile(tempDirectory + rf.FullPath, reportData);
            }

            EndProgress();
            report.Show(showPreview);
        }

        private RevizeReportList getPrintData(IList objects)
        {
            RevizeReportList reportData = new RevizeReportList();
            reportData.Progress += (sender, e) => 
            {
                Application.DoEvents();
            };

            foreach (object obj in objects)
            {
                reportData.LoadData(obj);

                Application.DoEvents();
            }

            return reportData;
        }

        public void FilePrint()
        {
            Report report;

            lock (PelneNo.Dao.NHibernateHelper.LockObject)
            {
                PelneNo.Dao.NHibernateHelper.OpenSession();
                
                report = showReportList();
                if (report != null)
                {
                    PrintRevisionWithReport(report, true);
                }
                
                PelneNo.Dao.NHibernateHelper.CloseSession();
            }
        }

        public void FilePrintAuto(Boolean showPreview)
        {
            lock (PelneNo.Dao.NHibernateHelper.LockObject)
            {
                PelneNo.Dao.NHibernateHelper.OpenSession();
                
                object obj = GetSelectedObject();
                Boolean isEquipMeas = (obj is Equipment) || (obj is Measurement);
                if (isEquipMeas)
                {
                    printRevisionAuto(showPreview);
                }
                else
                {
                    Report report = RepositoryHelper.Repository.Reports.GetDefault("DefaultList");
                    if (report == null)
                    {
                        XtraMessageBox.Show(RevizeResources.GetString("MessageDefaultFormForListNotSet"), "PelneNo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        PrintRevisionWithReport(report, showPreview);
                    }
                }
                
                PelneNo.Dao.NHibernateHelper.CloseSession();
            }
        }

        public void FilePrintAttachments()
        {
            lock (PelneNo.Dao.NHibernateHelper.LockObject)
            {
                PelneNo.Dao.NHibernateHelper.OpenSession();
                IList objects = GetSelectedObjects();
                if (objects == null)
                {
                    return;
                }
                
                string printDir = StartForm.GetPath("%AppStorageDir%\\Print") + "\\";
                foreach (string file in System.IO.Directory.GetFiles(printDir))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                    }
                }

                foreach (object row in objects)
                {
                    RevizeNode node = RevizeNode.Create(row);
                    foreach (Attachment attach in ((IAttachments)row).Attachments)
                    {
                        if (attach.AppendOnPrint)
                        {
                            string name = node.KeyField.Replace(":", "_") + "_" + attach.FileNameWithExtension;
                            File.Copy(Directory + attach.FullPath, printDir + name.ToLower(), true);
                        }
                    }
                }

                Process.Start("explorer.exe", "\"" + printDir.TrimEnd('\\') + "\"");
            }
        }

        public void FileClose()
        {
            Close();
        }

        public void EditCopy(Boolean move)
        {
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.EditCopy(move);
            }
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                tableViewControl1.EditCopy(move);
            }
        }

        public void EditPaste()
        {
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.EditPaste();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                tableViewControl1.EditPaste();
            }
        }

        public void EditDelete()
        {
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.EditDelete();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                tableViewControl1.EditDelete();
            }
        }

        public void EditSelectAll()
        {
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.EditSelectAll();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                tableViewControl1.EditSelectAll();
            }
        }

        public void EditDeselect()
        {
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.EditDeselect();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                tableViewControl1.EditDeselect();
            }
        }

        public void UpdateCustomers(IList customers)
        {
            if (customers.Count == 0)
            {
                return;
            }
            
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.OpenSession();
                ITransaction t = NHibernateHelper.Session.BeginTransaction();
    
                try
                {
                    foreach (int uid in customers)
                    {
                        Customer c = BrabeTroDao<Customer>.Load(uid);
                        PlaceDao.RecalculateTreeIndexes(c);
                    }
                    t.Commit();
                    NHibernateHelper.Session.Flush();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show( ex.Message, "BrabeTro 2.0");
                    t.Rollback();
                }

                NHibernateHelper.CloseSession();    
            }
            
        }

        public void NewCustomer()
        {
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.OpenSession();
                
                try
                {
                    Customer customer = new Customer(CustomerDao.GetNewId(null));
                    
                    if (xtraTabControl1.SelectedTabPage == pageTree)
                    {
                        treeViewControl1.NewCustomer(customer);
                    }
                    else if (xtraTabControl1.SelectedTabPage == pageTable)
                    {
                        tableViewControl1.NewCustomer(customer);
                    }
                    else
                    {
                        xtraTabControl1.SelectedTabPage = pageTree;
                        treeViewControl1.NewCustomer(customer);
                    }
                }
                catch (Exception e)
                {
                    LogManager.GetLogger("PelneNo").WarnFormat("{0}\n{1}", RevizeResources.GetString("MessageCouldntCreateCustomer"), e.Message);
                    XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("MessageCouldntCreateCustomer"), e.Message));
                }
                finally
                {
                    NHibernateHelper.CloseSession();    
                }
            }
        }

        public void NewPlace()
        {
            object owner = null;
            Application.DoEvents();
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.OpenSession();

                try
                {
                    if (xtraTabControl1.SelectedTabPage == pageTree)
                    {
                        owner = treeViewControl1.GetSelectedObject();
                        PlaceDao.CanCreatePlace(owner, null);
                        
                        Place newPlace = new Place(RevizeResources.GetString("TextNewPlace"), owner);
                        treeViewControl1.NewPlace(newPlace);
                    }
                    else if (xtraTabControl1.SelectedTabPage == pageTable)
                    {
                        object obj = tableViewControl1.GetSelectedObject();
                        PlaceDao.CanCreatePlace(obj, null);
                        
                        Place newPlace = new Place(RevizeResources.GetString("TextNewPlace"), obj);
                        tableViewControl1.NewPlace(newPlace, obj);
                    }
                }
                catch (Exception e)
                {
                    LogManager.GetLogger("PelneNo").WarnFormat("{0}\n {1}", RevizeResources.GetString("CouldNotCreatePlace"), e.Message);
                    XtraMessageBox.Show(string.Format(string.Format("{0}\n {1}", RevizeResources.GetString("CouldNotCreatePlace"), e.Message)));
                }
                finally
                {
                    NHibernateHelper.CloseSession();    
                }
            }
        }

        private EquipmentTemplate showTemplateList()
        {
            TemplateListControl templateControl = new TemplateListControl();
            PopupEditForm frmTemplate = new PopupEditForm(RevizeResources.GetString("SelectTemplateTitle"));
            frmTemplate.AddControl(templateControl);

            if (frmTemplate.ShowDialog(this) == DialogResult.OK)
            {
                return (EquipmentTemplate)frmTemplate.Data;
            }

            return null;
        }

        public void NewEquipment()
        {
            NewEquipment(true, 0);
        }

        public void NewEquipment(Boolean selectFromList, int shortCut)
        {
            NHibernateHelper.OpenSession();

            try
            {
                object obj = GetSelectedObject();
                if (xtraTabControl1.SelectedTabPage == pageTable)
                {
                    if (obj is Equipment)
                    {
                        Equipment oldEquip = BrabeTroDao<Equipment>.Load((obj as Equipment).uid);
                        obj = oldEquip.Location;
                    }
                    tableViewControl1.PlaceUsedUID = (obj as Place).uid;
                }

                EquipmentDao.CanCreateEquipment(obj);
                
                EquipmentTemplate template = null;

                if (selectFromList)
                {
                    template = showTemplateList();
                }
                else
                {
                    if (shortCut > 0)
                    {
                        template = RepositoryHelper.Repository.Templates.GetByShortCut(shortCut);
                    }
                    else
                    {
                        template = RepositoryHelper.Repository.Templates.GetDefault();
                    }
                }

                if (template == null)
                {
                    return;
                }

                if (!NHibernateHelper.Session.Contains(template))
                {
                    template = BrabeTroDao<EquipmentTemplate>.Load(template.uid);
                }

                Customer cust = (obj is Place) ? (obj as Place).Owner : (obj as Equipment).Location.Owner;
                Equipment newEquipment = EquipmentDao.CreateFromTemplate(template, cust, null);

                if (xtraTabControl1.SelectedTabPage == pageTree)
                {
                    treeViewControl1.NewEquipment(newEquipment);
                }
                else if (xtraTabControl1.SelectedTabPage == pageTable)
                {
                    tableViewControl1.NewEquipment(newEquipment);
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("PelneNo").WarnFormat("{0}\n{1}", RevizeResources.GetString("MessageCouldntCreateEquipment"), e.Message);
                XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("MessageCouldntCreateEquipment"), e.Message));
            }
            finally
            {
                NHibernateHelper.CloseSession();    
            }
        }

        public void NewMeasurement()
        {
            NHibernateHelper.OpenSession();

            try
            {
                if (xtraTabControl1.SelectedTabPage == pageTree)
                {
                    Equipment equip = (Equipment)treeViewControl1.GetSelectedObject();
                    Measurement newMeasurement = MeasurementDao.Create(equip);
                    treeViewControl1.NewMeasurement(newMeasurement);
                }
                else if (xtraTabControl1.SelectedTabPage == pageTable)
                {
                    Equipment equip = null;
                    object obj = tableViewControl1.GetSelectedObject();
                        
                    if (obj is Measurement)
                    {
                        Measurement oldMeasurement = BrabeTroDao<Measurement>.Load((obj as Measurement).uid);
                        equip = oldMeasurement.Equipment;
                    }
                    else if (obj is Equipment)
                    {
                        equip = (obj as Equipment);
                    }

                    if (equip == null)
                    {
                        throw new Exception(RevizeResources.GetString("ErrorCannotCreateMeasurementInThisLocation"));
                    }

                    tableViewControl1.EquipUsedUID = equip.uid;
                    Measurement newMeasurement = MeasurementDao.Create(equip);
                    NHibernateUtil.Initialize(newMeasurement.Equipment.Location.Owner);
                    tableViewControl1.NewMeasurement(newMeasurement);
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("PelneNo").WarnFormat("{0}\n{1}", RevizeResources.GetString("MessageCouldntCreateMeasurement"), e.Message);
                XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("MessageCouldntCreateMeasurement"), e.Message));
            }
            finally
            {
                NHibernateHelper.CloseSession();    
            }
        }

        public void EditSaveAsTemplate()
        {
            object obj = GetSelectedObject();
            if (obj is Equipment)
            {
                NHibernateHelper.OpenSession();
            
                Equipment equip = BrabeTroDao<Equipment>.Load((obj as Equipment).uid);
                
                EquipmentTemplateControl newTemplateControl = new EquipmentTemplateControl();
                newTemplateControl.LabelVisible = false;
                newTemplateControl.BorderStyle = BorderStyle.None;
                newTemplateControl.SetDataObject(equip, true);

                PopupEditForm newTemplateForm = new PopupEditForm(RevizeResources.GetString("NewTemplate"));
                newTemplateForm.AddControl(newTemplateControl);
                
                if (newTemplateForm.ShowDialog(this) == DialogResult.OK)
                {
                    BrabeTroDao<EquipmentTemplate>.Save((EquipmentTemplate)newTemplateForm.Data);
                    NHibernateHelper.Session.Flush();
                    RepositoryHelper.Repository.Templates = new EquipmentTemplateRepository();
                    this.OnModified(true);
                }

                NHibernateHelper.CloseSession();
            }
        }

        public void EditUpdateFromTemplate()
        {
            NHibernateHelper.OpenSession();
            IList objects = GetSelectedObjects();
            if (objects.Count == 0 || !(objects[0] is Equipment))
            {
                return;
            }

            PopupEditForm frmTemplate = new PopupEditForm();
            frmTemplate.AddControl(new TemplateListControl());
            if (frmTemplate.ShowDialog() == DialogResult.OK)
            {
                EquipmentTemplate template = (EquipmentTemplate)frmTemplate.Data;
                RevizeMerge merger = new RevizeMerge(this, RevizeMergeMode.Special);
                foreach (Equipment equip in objects)
                {
                    merger.Merge(template, equip, RevizeMergeMode.Special);
                    merger.MergeMeasuredValues(template.MeasuredValues, equip.MeasuredValues, RevizeMergeMode.Update);
                    equip.ModifiedDate = DateTime.Now;
                }
                NHibernateHelper.Session.Flush();
                if (xtraTabControl1.SelectedTabPage == pageTree)
                {
                    treeViewControl1.ReloadTreeData();
                }
                else if (xtraTabControl1.SelectedTabPage == pageTable)
                {
                    tableViewControl1.ReloadTableData();
                }
                this.OnModified(true);
            }
            NHibernateHelper.CloseSession();
        }

        public void EditMoveToArchive()
        {
            NHibernateHelper.OpenSession();
            IList objects = GetSelectedObjects();
            if (objects.Count == 0 || !(objects[0] is Equipment))
            {
                return;
            }
            
            foreach (Equipment equip in objects)
            {
                equip.Archive = true;
                equip.ModifiedDate = DateTime.Now;    
            }
            NHibernateHelper.Session.Flush();
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.ReloadTreeData();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                tableViewControl1.ReloadTableData();
            }
            NHibernateHelper.CloseSession();
            this.OnModified(true);
        }

        public void EditTemplates()
        {
            TemplatesEditForm editForm = new TemplatesEditForm(Directory, false);
            editForm.Text = editForm.Text + " - " + FileName;
            editForm.ShowDialog(this);
            if (editForm.ObjectChanged)
            {
                this.OnModified(true);
            }
        }

        public void EditReports()
        {
            ReportsEditForm editForm = new ReportsEditForm(Directory, false);
            editForm.Text = editForm.Text + " - " + FileName;
            editForm.LoadPreviewData(GetSelectedObjects());
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                NHibernateHelper.Session.Flush();
                this.OnModified(true);
            }
        }

        public void EditObjects()
        {
            ObjectsManagerForm editForm = new ObjectsManagerForm(false);
            editForm.Text = editForm.Text + " - " + FileName;
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                NHibernateHelper.Session.Flush();
                this.OnModified(true);
            }
        }
        
        public void EditSequence()
        {
            PopupEditForm frmSequences = new PopupEditForm();
            frmSequences.AddControl(new SequencesEditControl());
            frmSequences.Data = treeViewControl1.GetSelectedObject();
            frmSequences.ShowDialog(this);
        }
        
        public void EditUpdateDatabaseTest(DatabaseUpdateForm du)
        {
            this.Activate();
            Application.DoEvents();
            RevizeMerge merger = new RevizeMerge(du.SourceDatabase, this, du.SelectedMode);
            merger.Progress += new EventHandler(du.DatabaseUpdateForm_Progress);
            merger.AppendLog += new RevizeMergeEventHandler(du.DatabaseUpdateForm_AppendLog);
            Boolean changesFound = merger.TestMergeAll();
            du.OnFinishTest(!changesFound);
        }

        public void EditUpdateDatabase(DatabaseUpdateForm du)
        {
            this.Activate();
            Application.DoEvents();
            DateTime start = DateTime.Now;
            AppendLog("{1} - {0}", start, RevizeResources.GetString("LogSynchroDataStart"));
            RevizeMerge merger = new RevizeMerge(du.SourceDatabase, this, du.SelectedMode);
            merger.Progress += new EventHandler(du.DatabaseUpdateForm_Progress);
            merger.AppendLog += new RevizeMergeEventHandler(du.DatabaseUpdateForm_AppendLog);
            merger.MergeAll(false);
            Application.DoEvents();
            this.OnModified(true);
            TimeSpan tspan = DateTime.Now - start;
            AppendLog("{1} - {0}s", Math.Round(tspan.TotalSeconds, 2), RevizeResources.GetString("LogSynchroDataEnd"));
            du.OnFinishMerge();
        }

        public void ChangeView(ChildFormView newView)
        {
            switch (newView)
            {
                case ChildFormView.Tree:
                    xtraTabControl1.SelectedTabPage = pageTree;
                    treeViewControl1.ShowPlanner = false;
                    break;
                case ChildFormView.Planner:
                    xtraTabControl1.SelectedTabPage = pageTree;
                    treeViewControl1.ShowPlanner = true;
                    break;
                case ChildFormView.Table:
                    xtraTabControl1.SelectedTabPage = pageTable;
                    break;
            }
        }

        public void ReceiveData()
        {
            if (!Comunication.Instance.CheckLink())
            {
                Comunication.Instance.ResetComLib();
                XtraMessageBox.Show(RevizeResources.GetString("SendDataRevexNotConnected"), RevizeResources.GetString("SendDataNotConnectedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Comunication.ComStatus comStat = Comunication.Instance.GetRevexInitStatus();

            if ((comStat == Comunication.ComStatus.TransferFrom) || (comStat == Comunication.ComStatus.TransferTo))
            {
                return;
            }

            if ((comStat != Comunication.ComStatus.Link1Ok) && (comStat != Comunication.ComStatus.Link2Ok))
            {
                XtraMessageBox.Show(RevizeResources.GetString("SendDataRevexNotConnected"), RevizeResources.GetString("SendDataNotConnectedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            StartProgress( RevizeResources.GetString("RevexLoadData") );

            lock ((object)MainForm.transferFinished)
            {
                MainForm.transferFinished = false;
            }
            MainForm.DisableConnButtons();
            Application.DoEvents();
            Thread.Sleep(200);
            // process transfer
            if (Comunication.Instance.DoTransferFromRevex())
            {
                // The received data is taken over by CheckLastOperation on the connection thread,
                // which leaves TransferFrom once it has done so.
                while (Comunication.Instance.IsTransfer() || (Comunication.Instance.GetRevexInitStatus() == Comunication.ComStatus.TransferFrom && MainForm.IsConectionRunning()))
                {
                    Thread.Sleep(50);
                    StartProgress(string.Format("{0} - {1}%", RevizeResources.GetString("RevexTransferingData"), Comunication.Instance.GetTransferValue()));
                    Application.DoEvents();
                }
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageDownloadNotStarted"), "BrabeTro");
                EndProgress();
                lock ((object)MainForm.transferFinished)
                {
                    MainForm.transferFinished = true;
                }
                return;
            }

            string lastMsg = Comunication.Instance.GetLastMessage();
            
            if (lastMsg.CompareTo("OK") != 0)
            {
                string errMsg = RevizeResources.GetString("ErrorTransferDataFailed") + " - " + lastMsg;
                MessageBoxIcon icon = MessageBoxIcon.Error;

                if (lastMsg.CompareTo("OK - Transfer ABORTED") == 0)
                {
                    errMsg = RevizeResources.GetString("TransferDataAbort");
                    icon = MessageBoxIcon.Information;
                }
                else if (lastMsg.CompareTo("OK - Empty DB") == 0)
                {
                    icon = MessageBoxIcon.Information;
                    errMsg = RevizeResources.GetString("TransferDataEmptyDB");
                }

                XtraMessageBox.Show(errMsg, "BrabeTro", MessageBoxButtons.OK, icon);
                lock ((object)MainForm.transferFinished)
                {
                    MainForm.transferFinished = true;
                }
                EndProgress();
                base.Dispose();
                return;
            }

            StartProgress(string.Format("{0} - 100%", RevizeResources.GetString("RevexTransferingData")));
            Application.DoEvents();
            // Create new File

            try
            {
                createNewFile();
            }
            catch (Exception ex1)
            {
                XtraMessageBox.Show(String.Format("{0}\n{1}", RevizeResources.GetString("ErrorCreateFileFailed"), ex1.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lock ((object)MainForm.transferFinished)
                {
                    MainForm.transferFinished = true;
                }
                EndProgress();
                base.Dispose();
                return;
            }

            this.Show();
            this.OnModified(true);

            Application.DoEvents();

            // import
            AppendLog("{1}: {0}", Comunication.Instance.GetLastMessage(), RevizeResources.GetString("LogTransferStatus"));
            AppendLog("{2} {0} {3} {1}", Comunication.Instance.GetDataLength(), Comunication.Instance.GetRevexName(), RevizeResources.GetString("TextReceived"), RevizeResources.GetString("TextBytesFromDevice"));

            StartProgress(RevizeResources.GetString("ProgressDecodeData"));

            RevexBinaryImport revexBinaryImport = new RevexBinaryImport(this);

            DateTime date_start = DateTime.Now;
            DateTime date_todo = date_start;
            AppendLog("{1} {0} ...", date_start, RevizeResources.GetString("LogStartDecodeData"));
            revexBinaryImport.LoadData(Comunication.Instance.GetData(), Comunication.Instance.GetDataLength());
            Application.DoEvents();
            this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // load tree
            try
            {
                revexBinaryImport.DecodeData();
            }
            catch (Exception ex1)
            {
                Exception ex = ex1.GetBaseException();
                XtraMessageBox.Show(RevizeResources.GetString("MessageDecodeFailed"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                AppendLog(">>> {0} <<<", RevizeResources.GetString("LogBinaryDecodeError"));
                AppendLog(ex.Message);
                AppendLog(ex.StackTrace);
                AppendLog(">>> {0} <<<", RevizeResources.GetString("LogBinaryDecodeError"));
                this.Cursor = base.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
                EndProgress();
                lock ((object)MainForm.transferFinished)
                {
                    MainForm.transferFinished = true;
                }
                base.Dispose();
                return;
            }

            TimeSpan duration_completed = DateTime.Now - date_todo;
            date_todo = DateTime.Now;
            AppendLog(" ... {1}. ({0}s)", Math.Round(duration_completed.TotalSeconds, 2), RevizeResources.GetString("LogDecodingFinished"));

            IList listCustomers         = revexBinaryImport.GetCustomers();
            List<EngineeringInspector>  listInspectors      = revexBinaryImport.GetEngineeringInspectors();
            List<MeasuringInstrument>   listMeasInstruments = revexBinaryImport.GetMeasuringInstruments();
            List<Measurement>           listMeasurement     = revexBinaryImport.GetMeasurements();
            
            try
            {
                FixGlobalData();
                foreach (MeasuredValueType value in revexBinaryImport.GetNonStandardMeasValTypes())
                {
                    RepositoryHelper.Repository.MeasuredValues.Add(value);
                }
                
                ImportSynchronizeData(listMeasurement, listInspectors, listMeasInstruments);
            }
            catch (Exception ex1)
			{
                AppendLog("Error while import values. {0}", ex1.Message);
            }

            ImportUpdateCustomers(listCustomers);

            date_todo = DateTime.Now;
            duration_completed = date_todo - date_start;
            AppendLog(" - {2} {0}, {3} = {1}", date_todo, duration_completed, RevizeResources.GetString("LogImportDataFinished"), RevizeResources.GetString("TextTime"));
            
            lock ((object)MainForm.transferFinished)
            {
                MainForm.transferFinished = true;
            }

            ReloadData();
        }

        private void FixGlobalData()
        {
            NHibernateHelper.Session.CreateSQLQuery("delete from Customer").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Customer_values").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Customer_attachments").ExecuteUpdate();

            NHibernateHelper.Session.CreateSQLQuery("delete from Place").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Place_values").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Place_attachments").ExecuteUpdate();

            NHibernateHelper.Session.CreateSQLQuery("delete from Equipment").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Equipment_values").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Equipment_attachments").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Equipment_measured_values").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Equipment_location_history").ExecuteUpdate();

            NHibernateHelper.Session.CreateSQLQuery("delete from Measurement").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Measurement_values").ExecuteUpdate();
            NHibernateHelper.Session.CreateSQLQuery("delete from Measurement_attachments").ExecuteUpdate();
        }
        
        public void SaveBinaryData()
        {
            StartProgress(RevizeResources.GetString("ProgressMakingRevexData"));
            
            Application.DoEvents();

            // inicializacia ulozenych nastavenie v Preferences
            // ak tam nie su ziadne nastavenia (spustenie prvy krat programu)
            if (connectionDataSetting == null)
            {
                connectionDataSetting = new ConnectionTransferSettings();
            }
            if (connectionDataSetting.TransferCustomer == null)
            {
                connectionDataSetting.TransferCustomer = new ConnectionCustomerSetting();
            }
            if (connectionDataSetting.TransferPlace == null)
            {
                connectionDataSetting.TransferPlace = new ConnectionPlaceSetting();
            }
            if (connectionDataSetting.TransferEquipment == null)
            {
                connectionDataSetting.TransferEquipment = new ConnectionEquipmentSetting();
            }
            StartForm.Settings.ConnectionTransferSettings = connectionDataSetting;

            sfDialog.Title = RevizeResources.GetString("FileSaveBinaryTitle");
            sfDialog.Filter = RevizeResources.GetString("FileSaveBinaryFilter");
            sfDialog.FileName = "";
            sfDialog.OverwritePrompt = true;
            
            if (sfDialog.ShowDialog() == DialogResult.OK)
            {
                RevexBinaryExport binaryData = new RevexBinaryExport(connectionDataSetting);

                IList selection = null;
                ISession s = NHibernateHelper.OpenSession();

                if (xtraTabControl1.SelectedTabPage == pageTable)
                {
                    selection = tableViewControl1.GetSelectedNodes();
                }
                else if (xtraTabControl1.SelectedTabPage == pageTree)
                {
                    selection = treeViewControl1.GetSelectedNodes();
                }

                if ((selection == null) || (selection.Count == 0))
                {
                    XtraMessageBox.Show(RevizeResources.GetString("SendDataNoDataSelected"), "BrabeTro");
                    EndProgress();
                    NHibernateHelper.CloseSession(s);
                    return;
                }
 
                MakeBinaryData export = new MakeBinaryData(ref binaryData, RepositoryHelper.Repository.Templates.Values, selection, null);
                
                // v samostatnom threade ulozime data do revex binary
                Thread threadMakeBinaryData = new Thread(export.makeData);
                threadMakeBinaryData.Start();

                while (!export.ExitDataEvent.WaitOne(50, false))
                {
                    Application.DoEvents();
                }

                string errorMsg = export.GetExceptionError();
                if (errorMsg.Length > 0)
                {
                    XtraMessageBox.Show(string.Format("{0}: - {1}", RevizeResources.GetString("ErrorTitle"), errorMsg), "BrabeTro");
                    EndProgress();
                    NHibernateHelper.CloseSession(s);
                    return;
                }
                NHibernateHelper.CloseSession(s);
                // ulozime binarny subor
                string msg = RevizeResources.GetString("ErrorWhileSaveBinary");
                MessageBoxIcon icon = MessageBoxIcon.Error;
                try
                {
                    if (export.SaveFile(sfDialog.FileName))
                    {
                        msg = RevizeResources.GetString("MessageSaveBinaryOK");
                        icon = MessageBoxIcon.Information;
                    }
                }
                catch (Exception ex)
                {
                    msg += ex.Message;
                }

                XtraMessageBox.Show(msg, "BrabeTro", MessageBoxButtons.OK, icon);
            }
            EndProgress();
        }
        
        public void SendData()
        {
            // check link
            if (!Comunication.Instance.CheckLink())
            {
                Comunication.Instance.ResetComLib();
                XtraMessageBox.Show(RevizeResources.GetString("SendDataRevexNotConnected"), RevizeResources.GetString("SendDataNotConnectedTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Comunication.ComStatus comStat = Comunication.Instance.GetRevexInitStatus();
            
            if ( (comStat == Comunication.ComStatus.TransferFrom) || (comStat == Comunication.ComStatus.TransferTo) )
            {
                return;
            }

            if ((comStat != Comunication.ComStatus.Link1Ok) && (comStat != Comunication.ComStatus.Link2Ok))
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageRevexNotConnected"), RevizeResources.GetString("ComunicationAboutTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            StartProgress(RevizeResources.GetString("ProgresPrepareDataForTransfer"));
            Application.DoEvents();

            // inicializacia ulozenych nastavenie v Preferences
            // ak tam nie su ziadne nastavenia (spustenie prvy krat programu)
            if (connectionDataSetting == null)
            {
                connectionDataSetting = new ConnectionTransferSettings();
                if (connectionDataSetting.TransferCustomer == null)
                {
                    connectionDataSetting.TransferCustomer = new ConnectionCustomerSetting();
                }
                if (connectionDataSetting.TransferPlace == null)
                {
                    connectionDataSetting.TransferPlace = new ConnectionPlaceSetting();
                }
                if (connectionDataSetting.TransferEquipment == null)
                {
                    connectionDataSetting.TransferEquipment = new ConnectionEquipmentSetting();
                }
                StartForm.Settings.ConnectionTransferSettings = connectionDataSetting;
            }

            if (connectionDataSetting.WarningBeforeSend)
            {
                // warning message
                DialogResult answer = XtraMessageBox.Show(RevizeResources.GetString("SendDataRevexWarning"), RevizeResources.GetString("SendDataWarningTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.No)
                {
                    EndProgress();
                    return;
                }
            }

            RevexBinaryExport binaryData = new RevexBinaryExport(connectionDataSetting);
            IList selection = null;
            ISession s = NHibernateHelper.OpenSession();
            
            if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                selection = tableViewControl1.GetSelectedNodes();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                selection = treeViewControl1.GetSelectedNodes();
            }

            if ((selection == null) || (selection.Count == 0))
            {
                XtraMessageBox.Show(RevizeResources.GetString("SendDataNoDataSelected"), "BrabeTro");
                EndProgress();
                NHibernateHelper.CloseSession(s);
                return;
            }

            EngineeringInspector transferInspector = null;
            EngineeringInspectorSelect frmEngInspectorSelect = new EngineeringInspectorSelect();
            frmEngInspectorSelect.SetInspectors(EngineeringInspectorDao.FindAllPublic());

            if (Comunication.Instance.GetRevexNumVersion() >= 20)
            {
                frmEngInspectorSelect.ShowButtAll();
            }

            DialogResult result = frmEngInspectorSelect.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                EndProgress();
                NHibernateHelper.CloseSession(s);
                return;
            }
            
            if (!frmEngInspectorSelect.IsAllTechnicians())
            {
                transferInspector = frmEngInspectorSelect.GetSelectedEngInspector();
            }
 
            MakeBinaryData export = new MakeBinaryData(ref binaryData, RepositoryHelper.Repository.Templates.Values, selection, transferInspector);
            
            // v samostatnom threade ulozime data do revex binary
            Thread threadMakeBinaryData = new Thread(export.makeData);
            threadMakeBinaryData.Start();
            
            while (!export.ExitDataEvent.WaitOne(50,false))
            {
            	Application.DoEvents();
            }

            string errorMsg = export.GetExceptionError();
            if (errorMsg.Length > 0)
            {
                XtraMessageBox.Show(string.Format("{0}: - {1}", RevizeResources.GetString("ErrorTitle"), errorMsg), "BrabeTro");
                EndProgress();
                NHibernateHelper.CloseSession();
                return;
            }

            // ved export.GetBinaryData() su uz korektne data k dispozicii pre posielanie
            Int32 cntrF = 0, cntrC = 0;
            binaryData.GetCntr(ref cntrF, ref cntrC);
            AppendLog("Pocet Tree bunek: {0}, pocet Cell bunek: {1}", cntrF, cntrC);
            StartProgress(string.Format("{0} - 0%", RevizeResources.GetString("ProgressTransferingData")));

            lock ((object)MainForm.transferFinished)
            {
                MainForm.transferFinished = false;
            }
            MainForm.DisableConnButtons();
            Application.DoEvents();
            
            // process transfer
            if (Comunication.Instance.DoTransferToRevex(binaryData.GetBinaryData(), binaryData.GetBinDataLength()))
            {
                while (Comunication.Instance.IsTransfer())
                {
                    Thread.Sleep(50);
                    Application.DoEvents();

                    int perc = Comunication.Instance.GetTransferValue();
                    StartProgress(string.Format("{0} - {1}", RevizeResources.GetString("RevexTransferingData"), perc > 1000 ? RevizeResources.GetString("RevexTransferingClean") : perc.ToString() + "%"));
                }
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageUploadNotStarted"), "BrabeTro");
                EndProgress();
                NHibernateHelper.CloseSession(s);
                lock ((object)MainForm.transferFinished)
                {
                    MainForm.transferFinished = true;
                }
                return;
            }

            // done
            StartProgress(string.Format("{0} - 100%", RevizeResources.GetString("ProgressTransferingData")));
            lock ((object)MainForm.transferFinished)
            {
                MainForm.transferFinished = true;
            }
            string lastMsg = Comunication.Instance.GetLastMessage();
            AppendLog("{0}: {1}", RevizeResources.GetString("LogTransferResult"), lastMsg);
            if (lastMsg.CompareTo("OK") == 0)
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageUploadFinished"), RevizeResources.GetString("MesageDataUploadTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("MessageUploadError"), lastMsg), RevizeResources.GetString("MesageDataUploadTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            EndProgress();
            NHibernateHelper.CloseSession(s);
        }
        
        public void ExportCSV()
        {
            StartProgress(RevizeResources.GetString("ProgressCSVExportStart"));
            Application.DoEvents();
            RevexBinaryExport binaryData = new RevexBinaryExport(new ConnectionTransferSettings()
                {
                    TransferCustomer    = new ConnectionCustomerSetting(),
                    TransferPlace       = new ConnectionPlaceSetting(),
                    TransferEquipment   = new ConnectionEquipmentSetting()
                });

            IList selection = null;
            ISession s = NHibernateHelper.OpenSession();
            if (xtraTabControl1.SelectedTabPage == pageTable)
            {
                selection = tableViewControl1.GetSelectedNodes();
            }
            else if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                selection = treeViewControl1.GetSelectedNodes();
            }

            if ((selection == null) || (selection.Count == 0))
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageTransferNoDataSelected"), "BrabeTro");
                EndProgress();
                NHibernateHelper.CloseSession();
                return;
            }

            sfDialog.Title = RevizeResources.GetString("FileSaveCSVTitle");
            sfDialog.Filter = RevizeResources.GetString("FileSaveCSVFilter");
            sfDialog.OverwritePrompt = true;
            sfDialog.FileName = "";
            sfDialog.AddExtension = true;

            if (sfDialog.ShowDialog() == DialogResult.OK)
            {
                // v demo musime explicitne vypnut demo mode pri exporte CSV 
                EquipmentDao.InitDemoMode(false); 
                Application.DoEvents();

                IList csvDataList;
                try
                {
                    csvDataList = binaryData.MakeSelectionTree(selection, s);
                    Application.DoEvents();
                    if (csvDataList == null || csvDataList.Count == 0)
                    {
                        throw new Exception(RevizeResources.GetString("ExceptionMakeSelecionTreeNull"));
                    }
                }
                catch (Exception ex1)
                {
                    XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("ErrorTitle"), ex1.Message), "BrabeTro");
                    EndProgress();
                    NHibernateHelper.CloseSession();
                    return;
                }

                RevexCsvExport csvFile = new RevexCsvExport(csvDataList, StartForm.Settings.CheckOnStartupSettings.CSVExport.AllMeas);
                Application.DoEvents();

                try
                {
                    csvFile.MakeCSVFile(sfDialog.FileName);
                    XtraMessageBox.Show(RevizeResources.GetString("MessageSaveCSVOK"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex1)
                {
                    XtraMessageBox.Show(string.Format("{0}\n{1}", RevizeResources.GetString("ErrorFileCreateFail"), ex1.Message), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (StartForm.IsDemoModeEnabled())
                {
                    // v demo sa musi opat zapnut... 
                    EquipmentDao.InitDemoMode(true); 
                }
            }
            EndProgress();
            NHibernateHelper.CloseSession();
        }

        private void ExportPDFWithReport(IList printObjects, Report reportFile, string path)
        {
            StartProgress(RevizeResources.GetString("ProgressPDFExportStart"));
            RevizeReportList reportData = getPrintData(printObjects);
            if (printObjects == null)
            {
                EndProgress();
                return;
            }

            Application.DoEvents();

            DevExpress.XtraReports.UI.XtraReport report = new DevExpress.XtraReports.UI.XtraReport();
            Application.DoEvents();
            report.LoadLayout(tempDirectory + reportFile.FullPath);

            Application.DoEvents();
            report.DataSource = reportData;
            report.CreateDocument(true);
            DevExpress.XtraPrinting.PdfExportOptions pdfOption = new DevExpress.XtraPrinting.PdfExportOptions();
            pdfOption.Compressed = true;
            pdfOption.DocumentOptions.Author = "BrabeTro 2";

            report.ExportToPdf(path, pdfOption);
            
            EndProgress();
        }

        public void ExportPDF()
        {
            NHibernateHelper.OpenSession();
            IList selection = GetSelectedObjects();
            if (selection == null || selection.Count == 0)
            {
                XtraMessageBox.Show(RevizeResources.GetString("MessageNoDataSelected"), "BrabeTro");
                NHibernateHelper.CloseSession();
                return;
            }

            sfDialog.Title = RevizeResources.GetString("FileSavePDFTitle");
            sfDialog.Filter = RevizeResources.GetString("FileSavePDFFilter");
            sfDialog.OverwritePrompt = true;
            sfDialog.FileName = "";
            sfDialog.AddExtension = true;

            if (sfDialog.ShowDialog() == DialogResult.OK)
            {
                Report reportPdf = RepositoryHelper.Repository.Reports.GetDefault("DefaultList");
                if (reportPdf == null)
                {
                    XtraMessageBox.Show(RevizeResources.GetString("MessageDefaultFormForListNotSet"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    ExportPDFWithReport(selection, reportPdf, sfDialog.FileName);
                }
            }

            NHibernateHelper.CloseSession();
        }

        public void ImportCSV()
        {
            StartProgress(RevizeResources.GetString("ProgressCSVImportStart"));
            Application.DoEvents();
            ofDialog.Title = RevizeResources.GetString("FileOpenCSVTitle");
            ofDialog.Filter = RevizeResources.GetString("FileOpenCSVFilter");
            ofDialog.DefaultExt = "csv";
            ofDialog.FileName = "";
            ofDialog.InitialDirectory = StartForm.StoragePath;
            if (ofDialog.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();

                RevexCsvImport rci = new RevexCsvImport(';');
                rci.ChildForm = this;
                int ccount = rci.ReadCSVfile(ofDialog.FileName);
                AppendLog("{0}: {1}", RevizeResources.GetString("LogCsvEquipmentsCnt"), ccount);

                if (ccount > 0)
                {
                    NHibernateHelper.OpenSession();
                    object obj = GetSelectedObject();
                    rci.UpdateEquipments(obj);
                    NHibernateHelper.CloseSession();

                    OnModified(true);
                }
            }
            EndProgress();
            ReloadData();
        }

        #endregion

        public void FileOpenBackup()
        {
            ofDialog.Title = RevizeResources.GetString("FileBackupOpenTitle");
            ofDialog.Filter = RevizeResources.GetString("FileBackupOpenFilter");
            ofDialog.DefaultExt = "rbk2";
            ofDialog.FileName = "";
            ofDialog.InitialDirectory = StartForm.GetPath("%AppStorageDir%\\Backups");
            ofDialog.CheckFileExists = true;
            
            if (ofDialog.ShowDialog() == DialogResult.OK)
            {
                OpenBackup(ofDialog.FileName);
            }
        }

        public void FileMakeBackup()
        {
            if (isSaved)
            {
                if (isModified)
                {
                    XtraMessageBox.Show("Couldn't backup modified file", "BrabeTro");
                }
                else
                {
                    makeBackupCopy(fileName, false);
                }
            }
            else
            {
                XtraMessageBox.Show("Couldn't backup unsaved new file", "BrabeTro");
            }
        }
        
        public void ExpiredRevisionsAuto()
        {
            if (StartForm.Settings.CheckOnStartupSettings.BadRevisions.GenerateList)
            {
                Report defReport = RepositoryHelper.Repository.Reports.GetDefault("BadList");
                if (defReport != null)
                {
                    string fileName = System.IO.Path.GetTempFileName() + ".pdf";
                    ExportPDFWithReport(EquipmentDao.GetExpired(StartForm.Settings.CheckOnStartupSettings.BadRevisions.Days), defReport, fileName);
                    
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = fileName;
                    info.UseShellExecute = true;
                    new Process() {StartInfo = info}.Start();
                }
            }
            else
            {
                ExpiredRevisions();
            }
        }

        public void ExpiredRevisions()
        {
            Application.DoEvents();
            xtraTabControl1.SelectedTabPage = pageTable;
            Application.DoEvents();
            
            tableViewControl1.SelectExpiredEquipments(StartForm.Settings.CheckOnStartupSettings.BadRevisions.Days);
        }

        public Boolean IsTableShown()
        {
            return xtraTabControl1.SelectedTabPage == pageTable;
        }

        public void EditTableEdit()
        {
            tableViewControl1.EditSelected();
        }
        
		private void ChildForm_Activated(object sender, EventArgs e)
        {
            LogManager.GetLogger("PelneNo").InfoFormat("*** child Activated, code={0}, page={1} ***", factory.GetHashCode(), xtraTabControl1.SelectedTabPage.Text);
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.ConfigureFactory(factory);
                RepositoryHelper.ConfigureRepository(factory);

                if (StartForm.IsDemoModeEnabled())
                {
                    EquipmentDao.InitDemoMode(true);
                }
            }
            
            if (xtraTabControl1.SelectedTabPage == pageTree)
            {
                treeViewControl1.Activate();
            }
        }

        private void ActivateThread()
        {
            LogManager.GetLogger("PelneNo").InfoFormat("*** child Activated, code={0}, page={1} ***", factory.GetHashCode(), xtraTabControl1.SelectedTabPage.Text);
            lock (NHibernateHelper.LockObject)
            {
                NHibernateHelper.ConfigureFactory(factory);
                RepositoryHelper.ConfigureRepository(factory);
                if (StartForm.IsDemoModeEnabled())
                {
                    EquipmentDao.InitDemoMode(true);
                }
            }
	    }
	    
        private void ChildForm_FormClosing(object sender, FormClosingEventArgs e)
        {
			LogManager.GetLogger("PelneNo").InfoFormat("*** child FormClosing, code={0} ***", factory.GetHashCode());
            Activate();
            if (CheckSaved())
            {
                treeViewControl1.Destroy();
                isClosed = true;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
			LogManager.GetLogger("PelneNo").InfoFormat("*** child FormClosed, code={0} ***", factory.GetHashCode());
            RepositoryHelper.DestroyRepository(factory);
            NHibernateHelper.DestroyFactory(factory);
            MainForm.OnChildClosed();
        }
        
        public void OnModified(Boolean status)
        {
            isModified = status;
            if (isModified && xtraTabControl1.SelectedTabPage == pageTree)
            {
                reloadTable = true;
            }
            else if (isModified && xtraTabControl1.SelectedTabPage == pageTable)
            {
                reloadTree = true;
            }
            Text = this.FileName;
            ((StartForm)ParentForm).SelectedPageChanged();
        }
        
        private void dockManager1_Sizing(object sender, SizingEventArgs e)
        {
            if (e.NewSize.Width < 200)
            {
                e.Cancel = true;
            }
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page == pageTable)
            {
                if (reloadTable)
                {
                    StartProgress(RevizeResources.GetString("ProgressReLoadTableData"));
                    tableViewControl1.ReloadTableData();
                    EndProgress();
                    reloadTable = false;
                }
            }
            else if (e.Page == pageTree)
            {
                if (reloadTree)
                {
                    StartProgress(RevizeResources.GetString("ProgressReLoadTreeData"));
                    treeViewControl1.ReloadTreeData();
                    EndProgress();
                    reloadTree = false;
                }
                else
                {
                    treeViewControl1.OnSelectedObjectChanged();
                }
            }
        }

        public void PrintInformations(object obj)
        {
            if ( obj == null || !(obj is IVersionedObject) )
            {
                labelInformations.Text = "";
                return;
            }

            StringBuilder text = new StringBuilder();
            IVersionedObject node = obj as IVersionedObject;

            try
            {
                if (obj is Customer)
                {
                    Customer customer = obj as Customer;

                    int cntr = EquipmentDao.GetEquipmentsStatsForCustomer(customer);

                    text.AppendFormat("<b>{0}</b><br><br>", customer);
                    text.Append("<br>");
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextNrPlaces"), customer.RootPlaces.Count.ToString());
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextNrEquipments"), cntr.ToString());
                }
                else if (obj is Place)
                {
                    Place plc = obj as Place;

                    int cntr = plc.Equipments.Count;
                    if (cntr == 0)
                    {
                        cntr = EquipmentDao.GetEquipmentsStatsForPlace(plc);
                    }

                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextOwner"), plc.Owner.ToString());
                    text.Append("<br>");
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextNrPlaces"), plc.Childs.Count.ToString());
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextNrEquipments"), cntr.ToString());
                }
                else if (obj is Equipment)
                {
                    Equipment equip = obj as Equipment;

                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextPlace"), equip.Location.ToString());
                    text.Append("<br>");
                    text.AppendFormat("{0}: <b><color={1}>{2}</color></b><br><br>", RevizeResources.GetString("TextStatus"), equip.Status ? "green" : "red", equip.Status ? RevizeResources.GetString("TextPass") : RevizeResources.GetString("TextFail"));
                    if (equip.Archive)
                    {
                        text.AppendFormat("<b><color=gray>{0}</color></b><br><br>", RevizeResources.GetString("TextExcludeFromEvidence"));
                    }
                    else if (equip.NextRevision < DateTime.Now)
                    {
                        text.AppendFormat("<b><color=red>{0} {1:d}</color></b><br><br>", RevizeResources.GetString("TextRevisionExpired"), equip.NextRevision);
                    }
                    else if (equip.NextRevision.AddDays(-30) < DateTime.Now)
                    {
                        text.AppendFormat("<b><color=red>{0} {1:d}</color></b><br><br>", RevizeResources.GetString("TextRevisionWillExpire"), equip.NextRevision);
                    }
                    text.Append("<br>");
                    text.AppendFormat("{0}: <b>{1:d}</b><br><br>", RevizeResources.GetString("TextInEvidenceFrom"), equip.TakenIntoEvidence);
                    text.AppendFormat("{0}: <b>{1:d}</b><br>", RevizeResources.GetString("TextNextRevision"), equip.NextRevision);
                    if (equip.PlannedRevisionBegin != null)
                    {
                        text.AppendFormat("{0}: <b>{1:d}</b><br>", RevizeResources.GetString("TextRevisionGegin"), equip.PlannedRevisionBegin);
                        text.AppendFormat("{0}: <b>{1:d}</b><br>", RevizeResources.GetString("TextRevisionEnd"), equip.PlannedRevisionEnd);
                    }
                    text.Append("<br>");
                    text.AppendFormat("{0}:<br>", RevizeResources.GetString("TextLocationHistory"));
                    if (equip.LocationHistory.Count > 0)
                    {
                        foreach (PlaceHistory hist in equip.LocationHistory)
                        {
                            text.AppendFormat(" <size=-1><b><color=gray>{0}</color></b></size><br>", hist.PrintPath(" > "));
                        }
                    }

                    text.Append("<br><br>");
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextMeasurementsCount"), equip.Measurements.Count.ToString());
                }
                else if (obj is Measurement)
                {
                    Measurement measure = obj as Measurement;

                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextEquipment"), measure.Equipment.ToString());
                    text.Append("<br>");
                    text.AppendFormat("{0}: <b><color={1}>{2}</color></b><br><br>", RevizeResources.GetString("TextClassification"), measure.Status ? "green" : "red", measure.Status ? RevizeResources.GetString("TextPass") : RevizeResources.GetString("TextFail"));
                    if (measure.ChangedByUser)
                    {
                        text.AppendFormat("<b><color=gray>{0}</color></b><br><br>", RevizeResources.GetString("TextChangedByUser"));
                    }
                    if (measure.MeasurementStatus.Done == false)
                    {
                        text.AppendFormat("<b><color=gray>{0}</color></b><br><br>", RevizeResources.GetString("TextNoMeasuredAnyValue"));
                    }

                    text.Append("<br>");
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextTechnician"), measure.Inspector != null ? measure.Inspector.ToString() : "---");
                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextSupplier"), measure.Supplier != null ? measure.Supplier.ToString() : "---");
                    text.AppendFormat("{0}:<br>", RevizeResources.GetString("TextMeasurementDevice"));
                    if (measure.Instruments.Count > 0)
                    {
                        foreach (MeasuringInstrument mi in measure.Instruments)
                        {
                            text.AppendFormat(" <size=-1><b><color=gray>{0}</color></b></size><br>", mi);
                        }
                    }
                    text.Append("<br><br>");
                }

                if (obj is IAttachments)
                {
                    IAttachments attchObject = obj as IAttachments;

                    text.AppendFormat("{0}: <b>{1}</b><br><br>", RevizeResources.GetString("TextNrOfAttachments"), attchObject.Attachments.Count.ToString());
                    text.Append("<br>");
                }                    

                {
                    text.AppendFormat("{0}: <b>{1:g}</b><br><br>", RevizeResources.GetString("TextGenerated"), node.CreatedDate);
                    text.AppendFormat("{0}: <b>{1:g}</b>", RevizeResources.GetString("TextModified"), node.ModifiedDate);

                    labelInformations.Text = text.ToString();
                }
            }
            catch (Exception ex)
            {
                AppendLog("Print information error. \"{0}\"", ex.Message);
            }
            finally
            {
                NHibernateHelper.CloseSession();
            }
        }

        public void SetIcons()
        {
            tableViewControl1.TreeIcons = treeIcons;
        }
        
        #region changes to main view (internal methods)
        public void comp_ProgressUpdate(object sender, LZProgressEvents e)
        {
            Application.DoEvents();
        }

        private void makeBackupCopy(string savingFile, Boolean silent)
        {
            DateTime now = DateTime.Now;
            string dst = string.Format("{0}_{1:0000}-{2:00}-{3:00}_{4:00}{5:00}{6:00}.rbk2", Path.GetFileNameWithoutExtension(fileName), now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second );

            if (File.Exists(savingFile))
            {   
                try
                {
                    string backupFile = StartForm.GetPath("%AppStorageDir%\\Backups") + '\\' + dst;
                    File.Copy(savingFile, backupFile, true);
                    if (File.Exists(backupFile))
                    {
                        File.SetAttributes(backupFile, System.IO.FileAttributes.Normal);
                        File.SetLastWriteTime(backupFile, now);
                        File.SetCreationTime(backupFile, now);
                        File.SetLastAccessTime(backupFile, now);
                        File.SetAttributes(backupFile, System.IO.FileAttributes.ReadOnly);
                    }
                    if (!silent)
                    {
                        XtraMessageBox.Show(RevizeResources.GetString("BackupFileCreated"), "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    string message = string.Format("{0}\n{1}", RevizeResources.GetString("BackupFileCreateFailed"), ex.Message);
                    AppendLog(message);
                    if (!silent)
                    {
                        XtraMessageBox.Show(message, "BrabeTro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion

        private void ChildForm_SelectedObjectChanged(object sender, EventArgs e)
        {
            lock (PelneNo.Dao.NHibernateHelper.LockObject)
            {
                PelneNo.Dao.NHibernateHelper.OpenSession();
            
                if (xtraTabControl1.SelectedTabPage == pageTree && sender is TreeViewControl)
                {
                    UpdatePath(string.Join(" > ", treeViewControl1.GetPath()));
                    PrintInformations(treeViewControl1.GetSelectedObject());
                }
                else if (xtraTabControl1.SelectedTabPage == pageTable && sender is TableViewControl)
                {
                    object obj = tableViewControl1.GetSelectedObject();
                    UpdatePath(string.Join(" > ", tableViewControl1.GetPath()));
                    PrintInformations(obj);
                }

                MainForm.ChangeMenuItemsEnabled();
                PelneNo.Dao.NHibernateHelper.CloseSession();    
            }
        }

        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            if (!tableViewControl1.CanChangePage)
            {
                e.Cancel = true;
            }
        }

        public void Find()
        {
            if (xtraTabControl1.SelectedTabPage != pageTree)
            {
                xtraTabControl1.SelectedTabPage = pageTree;
            }
            treeViewControl1.Find();
        }
    }
}
