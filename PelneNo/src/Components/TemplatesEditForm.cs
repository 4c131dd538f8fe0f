/*
 * Manages equipment templates in a dialog. The templates are listed in a grid bound to
 * templateList, and the user can create, edit, copy and delete them and set each one's shortcut in
 * place. Templates can also be moved between the local NHibernate database, XML files and a
 * separate configuration session. Most actions write through a DAO, flush the session and then
 * call LoadData, which rebuilds templateList from the database and rebinds the grid. The isLoading
 * flag keeps the CellValueChanged handler from acting during rebinds and its own writes, and the
 * changed flag records that something was stored so callers can read ObjectChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PelneNo.Dao;

namespace PelneNo.Components
{
    public class TemplatesEditForm : XtraForm
    {
        /// <summary>
        /// Owns bindingSource1, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraGrid.GridControl gridValues;
        private BindingSource bindingSource1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridValuesView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol1;
        private DevExpress.XtraGrid.Columns.GridColumn gridValuesCol2;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        /// <summary>
        /// The grid's data source, replaced on every LoadData. Row handles are used as indexes into
        /// it, which relies on the view having sorting and filtering switched off.
        /// </summary>
        private IList templateList;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem importBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem exportBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem exportAllBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem openFileButtonItem;
        private DevExpress.XtraBars.BarButtonItem saveAsFileButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup groupGlobal;
        private SimpleButton btnClose;
        /// <summary>
        /// Raised while the grid is rebound or while the shortcut handler writes cells itself, so
        /// that CellValueChanged returns at once.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Set to true by every save, update, delete, import, export-to-local or shortcut change,
        /// and never set back to false within the form.
        /// </summary>
        private bool changed;
        private SimpleButton btnEdit;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private DevExpress.XtraBars.BarButtonItem barSaveAsFileAllButtonItem;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and reused as the editor
        /// inside each New and Edit popup.
        /// </summary>
        private EquipmentTemplateControl equipmentTemplateControl1;
        private bool globalMode;

        /// <summary>
        /// Disposes the designer container only when called from Dispose(true), then runs the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and loads captions, layout, dialog filters and combo items from the
        /// form's resources. The TemplateName column is read-only. ShortCut is edited through an
        /// image combo holding ten resource-defined items, and its edits raise CellValueChanged.
        /// The BeginInit/EndInit pairs make each component apply its settings together. MaxItemId
        /// 12 is one above the highest ribbon item Id assigned, 11.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var componentResourceManager = new ComponentResourceManager(typeof(TemplatesEditForm));
            repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            repositoryItemImageComboBox1 = new RepositoryItemImageComboBox();
            gridValues = new DevExpress.XtraGrid.GridControl();
            bindingSource1 = new BindingSource(components);
            gridValuesView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridValuesCol1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridValuesCol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            btnNew = new SimpleButton();
            btnDelete = new SimpleButton();
            btnCopy = new SimpleButton();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            importBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            exportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            exportAllBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            openFileButtonItem = new DevExpress.XtraBars.BarButtonItem();
            saveAsFileButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barSaveAsFileAllButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            groupFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            groupGlobal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            btnClose = new SimpleButton();
            btnEdit = new SimpleButton();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            ((ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(repositoryItemImageComboBox1)).BeginInit();
            ((ISupportInitialize)(gridValues)).BeginInit();
            ((ISupportInitialize)(bindingSource1)).BeginInit();
            ((ISupportInitialize)(gridValuesView1)).BeginInit();
            ((ISupportInitialize)(ribbonControl1)).BeginInit();
            SuspendLayout();
            // 
            // repositoryItemTextEdit1
            // 
            componentResourceManager.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemImageComboBox1
            // 
            componentResourceManager.ApplyResources(repositoryItemImageComboBox1, "repositoryItemImageComboBox1");
            repositoryItemImageComboBox1.Buttons.AddRange(new[]
			                                              	{
			                                              		new EditorButton((ButtonPredefines) componentResourceManager.GetObject("repositoryItemImageComboBox1.Buttons"))
			                                              	});
            repositoryItemImageComboBox1.ExportMode = ExportMode.DisplayText;
            repositoryItemImageComboBox1.Items.AddRange(new[]
			                                            	{
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items1"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items2")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items3"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items4"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items5")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items6"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items7"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items8")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items9"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items10"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items11")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items12"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items13"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items14")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items15"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items16"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items17")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items18"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items19"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items20")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items21"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items22"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items23")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items24"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items25"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items26")))),
			                                            		new ImageComboBoxItem(componentResourceManager.GetString("repositoryItemImageComboBox1.Items27"),
			                                            		                      componentResourceManager.GetObject("repositoryItemImageComboBox1.Items28"),
			                                            		                      ((int) (componentResourceManager.GetObject("repositoryItemImageComboBox1.Items29"))))
			                                            	});
            repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // gridValues
            // 
            gridValues.DataSource = bindingSource1;
            componentResourceManager.ApplyResources(gridValues, "gridValues");
            gridValues.MainView = gridValuesView1;
            gridValues.MinimumSize = new Size(200, 0);
            gridValues.Name = "gridValues";
            gridValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                 gridValuesView1});
            // 
            // gridValuesView1
            // 
            gridValuesView1.Appearance.Empty.BackColor = Color.WhiteSmoke;
            gridValuesView1.Appearance.Empty.Options.UseBackColor = true;
            gridValuesView1.Appearance.FixedLine.BorderColor = Color.Transparent;
            gridValuesView1.Appearance.FixedLine.Options.UseBorderColor = true;
            gridValuesView1.Appearance.FocusedCell.BackColor2 = Color.Silver;
            gridValuesView1.Appearance.FocusedCell.BorderColor = Color.Red;
            gridValuesView1.Appearance.FocusedCell.Options.UseBackColor = true;
            gridValuesView1.Appearance.FocusedCell.Options.UseBorderColor = true;
            gridValuesView1.Appearance.FocusedCell.Options.UseFont = true;
            gridValuesView1.Appearance.HeaderPanel.BorderColor = Color.Transparent;
            gridValuesView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gridValuesView1.Appearance.HorzLine.ForeColor = Color.Transparent;
            gridValuesView1.Appearance.HorzLine.Options.UseForeColor = true;
            gridValuesView1.BorderStyle = BorderStyles.Simple;
            gridValuesView1.Columns.AddRange(new[]
			                                 	{
			                                 		gridValuesCol1,
			                                 		gridValuesCol2
			                                 	});
            gridValuesView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            gridValuesView1.GridControl = gridValues;
            gridValuesView1.Name = "gridValuesView1";
            gridValuesView1.OptionsCustomization.AllowColumnMoving = false;
            gridValuesView1.OptionsCustomization.AllowColumnResizing = false;
            gridValuesView1.OptionsCustomization.AllowFilter = false;
            gridValuesView1.OptionsCustomization.AllowGroup = false;
            gridValuesView1.OptionsCustomization.AllowQuickHideColumns = false;
            gridValuesView1.OptionsCustomization.AllowSort = false;
            gridValuesView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridValuesView1.OptionsView.ShowDetailButtons = false;
            gridValuesView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridValuesView1.OptionsView.ShowGroupPanel = false;
            gridValuesView1.OptionsView.ShowHorzLines = false;
            gridValuesView1.OptionsView.ShowIndicator = false;
            gridValuesView1.PaintStyleName = "Skin";
            gridValuesView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridValuesView1.CellValueChanged += gridValuesView1_CellValueChanged;
            // 
            // gridValuesCol1
            // 
            gridValuesCol1.AppearanceHeader.BorderColor = Color.Transparent;
            gridValuesCol1.AppearanceHeader.Options.UseBorderColor = true;
            componentResourceManager.ApplyResources(gridValuesCol1, "gridValuesCol1");
            gridValuesCol1.ColumnEdit = repositoryItemTextEdit1;
            gridValuesCol1.DisplayFormat.FormatType = FormatType.Custom;
            gridValuesCol1.FieldName = "TemplateName";
            gridValuesCol1.Name = "gridValuesCol1";
            gridValuesCol1.OptionsColumn.AllowEdit = false;
            gridValuesCol1.OptionsColumn.AllowMove = false;
            gridValuesCol1.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridValuesCol1.OptionsColumn.ReadOnly = true;
            gridValuesCol1.OptionsFilter.AllowAutoFilter = false;
            gridValuesCol1.OptionsFilter.AllowFilter = false;
            // 
            // gridValuesCol2
            //
            gridValuesCol2.AppearanceCell.BorderColor = Color.Transparent;
            gridValuesCol2.AppearanceCell.Options.UseBorderColor = true;
            gridValuesCol2.AppearanceCell.Options.UseTextOptions = true;
            gridValuesCol2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            gridValuesCol2.AppearanceCell.TextOptions.Trimming = Trimming.None;
            gridValuesCol2.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            gridValuesCol2.AppearanceHeader.BorderColor = Color.Transparent;
            gridValuesCol2.AppearanceHeader.Options.UseBorderColor = true;
            componentResourceManager.ApplyResources(gridValuesCol2, "gridValuesCol2");
            gridValuesCol2.ColumnEdit = repositoryItemImageComboBox1;
            gridValuesCol2.FieldName = "ShortCut";
            gridValuesCol2.MinWidth = 80;
            gridValuesCol2.Name = "gridValuesCol2";
            gridValuesCol2.OptionsColumn.AllowMove = false;
            gridValuesCol2.OptionsColumn.AllowSort = DefaultBoolean.False;
            gridValuesCol2.OptionsColumn.FixedWidth = true;
            gridValuesCol2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // btnNew
            // 
            componentResourceManager.ApplyResources(btnNew, "btnNew");
            btnNew.Name = "btnNew";
            btnNew.Click += btnNew_Click;
            // 
            // btnDelete
            // 
            componentResourceManager.ApplyResources(btnDelete, "btnDelete");
            btnDelete.Name = "btnDelete";
            btnDelete.Click += btnDelete_Click;
            // 
            // btnCopy
            // 
            componentResourceManager.ApplyResources(btnCopy, "btnCopy");
            btnCopy.Name = "btnCopy";
            btnCopy.Click += btnCopy_Click;
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            componentResourceManager.ApplyResources(ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonControl1
            //
            ribbonControl1.AllowMinimizeRibbon = false;
            ribbonControl1.ApplicationIcon = null;
            ribbonControl1.Items.AddRange(new[]
			                              	{
			                              		importBarButtonItem,
			                              		exportBarButtonItem,
			                              		barButtonItem4,
			                              		barButtonItem5,
			                              		barButtonItem6,
			                              		barButtonItem7,
			                              		exportAllBarButtonItem,
			                              		openFileButtonItem,
			                              		saveAsFileButtonItem,
			                              		barSaveAsFileAllButtonItem
			                              	});
            componentResourceManager.ApplyResources(ribbonControl1, "ribbonControl1");
            ribbonControl1.MaxItemId = 12;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Pages.AddRange(new[] { ribbonPage1 });
            ribbonControl1.SelectedPage = ribbonPage1;
            ribbonControl1.ShowCategoryInCaption = false;
            ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            ribbonControl1.ShowToolbarCustomizeItem = false;
            ribbonControl1.Toolbar.ShowCustomizeItem = false;
            ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // importBarButtonItem
            // 
            componentResourceManager.ApplyResources(importBarButtonItem, "importBarButtonItem");
            importBarButtonItem.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFile;
            importBarButtonItem.Id = 1;
            importBarButtonItem.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFileLarge;
            importBarButtonItem.Name = "importBarButtonItem";
            importBarButtonItem.ItemClick += importBarButtonItem_ItemClick;
            // 
            // exportBarButtonItem
            // 
            componentResourceManager.ApplyResources(exportBarButtonItem, "exportBarButtonItem");
            exportBarButtonItem.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFile;
            exportBarButtonItem.Id = 2;
            exportBarButtonItem.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileLarge;
            exportBarButtonItem.Name = "exportBarButtonItem";
            exportBarButtonItem.ItemClick += exportBarButtonItem_ItemClick;
            // 
            // barButtonItem4
            // 
            componentResourceManager.ApplyResources(barButtonItem4, "barButtonItem4");
            barButtonItem4.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_HtmlStop;
            barButtonItem4.Id = 3;
            barButtonItem4.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_HtmlStopLarge;
            barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem5
            // 
            componentResourceManager.ApplyResources(barButtonItem5, "barButtonItem5");
            barButtonItem5.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_Report;
            barButtonItem5.Id = 4;
            barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            componentResourceManager.ApplyResources(barButtonItem6, "barButtonItem6");
            barButtonItem6.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_Edit;
            barButtonItem6.Id = 5;
            barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            componentResourceManager.ApplyResources(barButtonItem7, "barButtonItem7");
            barButtonItem7.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_Copy;
            barButtonItem7.Id = 6;
            barButtonItem7.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_CopyLarge;
            barButtonItem7.Name = "barButtonItem7";
            // 
            // exportAllBarButtonItem
            // 
            componentResourceManager.ApplyResources(exportAllBarButtonItem, "exportAllBarButtonItem");
            exportAllBarButtonItem.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFile;
            exportAllBarButtonItem.Id = 7;
            exportAllBarButtonItem.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileLarge;
            exportAllBarButtonItem.Name = "exportAllBarButtonItem";
            exportAllBarButtonItem.ItemClick += exportAllBarButtonItem_ItemClick;
            // 
            // openFileButtonItem
            // 
            componentResourceManager.ApplyResources(openFileButtonItem, "openFileButtonItem");
            openFileButtonItem.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFile;
            openFileButtonItem.Id = 9;
            openFileButtonItem.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_OpenFileLarge;
            openFileButtonItem.Name = "openFileButtonItem";
            openFileButtonItem.ItemClick += openFileButtonItem_ItemClick;
            // 
            // saveAsFileButtonItem
            // 
            componentResourceManager.ApplyResources(saveAsFileButtonItem, "saveAsFileButtonItem");
            saveAsFileButtonItem.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileAs;
            saveAsFileButtonItem.Id = 10;
            saveAsFileButtonItem.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileAsLarge;
            saveAsFileButtonItem.Name = "saveAsFileButtonItem";
            saveAsFileButtonItem.ItemClick += saveAsFileButtonItem_ItemClick;
            // 
            // barSaveAsFileAllButtonItem
            // 
            componentResourceManager.ApplyResources(barSaveAsFileAllButtonItem, "barSaveAsFileAllButtonItem");
            barSaveAsFileAllButtonItem.Glyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileAs;
            barSaveAsFileAllButtonItem.Id = 11;
            barSaveAsFileAllButtonItem.LargeGlyph = XRDesignRibbonControllerResources.RibbonUserDesigner_SaveFileAsLarge;
            barSaveAsFileAllButtonItem.Name = "barSaveAsFileAllButtonItem";
            barSaveAsFileAllButtonItem.ItemClick += barSaveAsFileAllButtonItem_ItemClick;
            // 
            // ribbonPage1
            // 
            ribbonPage1.Groups.AddRange(new[] { groupFile, groupGlobal });
            ribbonPage1.Name = "ribbonPage1";
            componentResourceManager.ApplyResources(ribbonPage1, "ribbonPage1");
            // 
            // groupFile
            // 
            groupFile.ItemLinks.Add(openFileButtonItem);
            groupFile.ItemLinks.Add(saveAsFileButtonItem);
            groupFile.ItemLinks.Add(barSaveAsFileAllButtonItem);
            groupFile.Name = "groupFile";
            groupFile.ShowCaptionButton = false;
            componentResourceManager.ApplyResources(groupFile, "groupFile");
            // 
            // groupGlobal
            // 
            groupGlobal.ItemLinks.Add(importBarButtonItem);
            groupGlobal.ItemLinks.Add(exportBarButtonItem);
            groupGlobal.ItemLinks.Add(exportAllBarButtonItem);
            groupGlobal.Name = "groupGlobal";
            groupGlobal.ShowCaptionButton = false;
            componentResourceManager.ApplyResources(groupGlobal, "groupGlobal");
            // 
            // btnClose
            // 
            componentResourceManager.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.Click += btnClose_Click;
            // 
            // btnEdit
            // 
            componentResourceManager.ApplyResources(btnEdit, "btnEdit");
            btnEdit.Name = "btnEdit";
            btnEdit.Click += btnEdit_Click;
            // 
            // openFileDialog1
            //
            openFileDialog1.DefaultExt = "xml";
            componentResourceManager.ApplyResources(openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            //
            saveFileDialog1.DefaultExt = "xml";
            componentResourceManager.ApplyResources(saveFileDialog1, "saveFileDialog1");
            // 
            // TemplatesEditForm
            // 
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnEdit);
            Controls.Add(btnClose);
            Controls.Add(ribbonControl1);
            Controls.Add(btnCopy);
            Controls.Add(btnDelete);
            Controls.Add(btnNew);
            Controls.Add(gridValues);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TemplatesEditForm";
            ShowInTaskbar = false;
            FormClosed += TemplatesEditForm_FormClosed;
            ((ISupportInitialize)(repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(repositoryItemImageComboBox1)).EndInit();
            ((ISupportInitialize)(gridValues)).EndInit();
            ((ISupportInitialize)(bindingSource1)).EndInit();
            ((ISupportInitialize)(gridValuesView1)).EndInit();
            ((ISupportInitialize)(ribbonControl1)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="tempPath">Путь для сохранения временных файлов.</param>
        public TemplatesEditForm(string tempPath, bool globalMode)
        {
            // Must run first because the lines below set properties on the dialogs, the ribbon
            // group and the grid that it creates.
            InitializeComponent();
            // Both file dialogs start in the application storage folder.
            openFileDialog1.InitialDirectory = StartForm.GetPath("%AppStorageDir%");
            saveFileDialog1.InitialDirectory = StartForm.GetPath("%AppStorageDir%");
            equipmentTemplateControl1 = new EquipmentTemplateControl();
            // The temporary-files path passed to the constructor is handed straight to the shared
            // editor control.
            equipmentTemplateControl1.TempPath = tempPath;
            equipmentTemplateControl1.LabelVisible = false;
            this.globalMode = globalMode;
            // The global import/export group is hidden in global mode.
            groupGlobal.Visible = !globalMode;
            // Runs last, once every control exists. Through dataChanged it also disables Copy,
            // Delete and Edit when the database holds no templates.
            LoadData();
        }

        /// <summary>
        /// Признак завершения изменения работы окна.
        /// </summary>
        public bool ObjectChanged
        {
            // Reports whether this form has written anything; see the changed field for what sets
            // it.
            get 
            {
                return changed;
            }
        }

        /// <summary>
        /// Called after each reload and delete, so the button state always follows
        /// templateList.Count.
        /// </summary>
        private void dataChanged()
        {
            // Copy, Delete and Edit act on the focused row, so they are enabled only while at
            // least one template exists.
            btnCopy.Enabled = btnDelete.Enabled = btnEdit.Enabled = templateList.Count > 0;
        }

        private void LoadData()
        {
            // isLoading suppresses CellValueChanged while the data source is rebound, so loading
            // never writes shortcuts back.
            isLoading = true;
            // A session is opened before the query because the DAO reads through
            // NHibernateHelper's current session.
            NHibernateHelper.OpenSession();
            // Fetches every EquipmentTemplate ordered by the TemplateName property, giving a fresh
            // list object each time.
            templateList = BrabeTroDao<EquipmentTemplate>.FindAll("TemplateName", true);
            bindingSource1.DataSource = templateList;
            dataChanged();
            // Forces the grid to re-read rows from the newly bound list and repaint, so stale rows
            // from the old list do not remain.
            gridValues.RefreshDataSource();
            gridValues.Invalidate();
            isLoading = false;
        }

        /// <summary>
        /// Persists a new template and flushes immediately, so a following FindByName or LoadData
        /// sees it. Callers then call LoadData to rebuild the list.
        /// </summary>
        private void SaveTemplate(EquipmentTemplate template)
        {
            NHibernateHelper.OpenSession();
            BrabeTroDao<EquipmentTemplate>.SaveOrUpdate(template);
            NHibernateHelper.Session.Flush();
            templateList.Add(template);
            changed = true;
        }

        /// <summary>
        /// Writes an edited template back and flushes. The focused row handle is read before any
        /// database work so the list slot being replaced is the row the user edited.
        /// </summary>
        private void UpdateTemplate(EquipmentTemplate template)
        {
            int i = gridValuesView1.FocusedRowHandle;
            NHibernateHelper.OpenSession();
            BrabeTroDao<EquipmentTemplate>.Update(template);
            NHibernateHelper.Session.Flush();
            // Replaces the list entry at the focused row handle, so this assumes the grid row
            // order matches templateList, which holds while the grid has no sorting or filtering.
            templateList[i] = template;
            changed = true;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            NHibernateHelper.OpenSession();
            // The new template starts with the localized default name, and the editor fills in the
            // rest.
            EquipmentTemplate newTemplate = new EquipmentTemplate( RevizeResources.GetString("NewTemplate") );
            equipmentTemplateControl1.SetDataObject(newTemplate, true);
            PopupEditForm popupForm = new PopupEditForm(RevizeResources.GetString("NewTemplate"));
            popupForm.AddControl(equipmentTemplateControl1);
            // On Cancel the unsaved newTemplate is simply dropped and nothing is written.
            if (popupForm.ShowDialog(this) == DialogResult.OK)
            {
                // Whatever object the popup returns as Data is saved, not necessarily newTemplate
                // itself.
                SaveTemplate((EquipmentTemplate)popupForm.Data);
                // LoadData re-reads all templates sorted by name, so the entry SaveTemplate
                // appended is replaced and the new template lands in its sorted position.
                LoadData();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            NHibernateHelper.OpenSession();
            // The focused row's object is handed to the editor, so the edit works on the same
            // instance that is bound to the grid.
            EquipmentTemplate editTemplate = (EquipmentTemplate)gridValuesView1.GetRow(gridValuesView1.FocusedRowHandle);
            equipmentTemplateControl1.SetDataObject(editTemplate, false);
            PopupEditForm popupForm = new PopupEditForm(RevizeResources.GetString("EditTemplate"));
            popupForm.AddControl(equipmentTemplateControl1);
            if (popupForm.ShowDialog(this) == DialogResult.OK)
            {
                UpdateTemplate((EquipmentTemplate)popupForm.Data);
                LoadData();
            }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            NHibernateHelper.OpenSession();
            EquipmentTemplate template = (EquipmentTemplate)gridValuesView1.GetRow(gridValuesView1.FocusedRowHandle);
            // The clone is a separate object, so resetting Reserved and ShortCut below leaves the
            // source template untouched.
            EquipmentTemplate copyTemplate = EquipmentTemplateDao.Clone(template, true);
            // The copy starts unreserved and without a shortcut, so it can be deleted and cannot
            // clash with the source's shortcut.
            copyTemplate.Reserved = false;
            copyTemplate.ShortCut = 0;
            PopupEditForm popupForm = new PopupEditForm( RevizeResources.GetString("NewTemplateName") );
            // Suggests a default name built from the source name, for example "Pump" becomes "Pump
            // - " followed by the localized copy text, which the user may change.
            popupForm.AddControl(new TextInputControl(string.Format("{0} - {1}", template.TemplateName, RevizeResources.GetString("TextCopy"))));
            if (popupForm.ShowDialog(this) == DialogResult.OK)
            {
                // A copy is saved only under a name no template uses yet; otherwise a message is
                // shown and nothing is stored.
                EquipmentTemplate t = EquipmentTemplateDao.FindByName(popupForm.Data.ToString());
                if (t == null)
                {
                    copyTemplate.TemplateName = popupForm.Data.ToString();
                    SaveTemplate(copyTemplate);
                    LoadData();
                    changed = true;
                }
                else
                    XtraMessageBox.Show( RevizeResources.GetString( "TemplateSameNameExist" ), "BrabeTro" );
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            EquipmentTemplate template = null;
            // The handle is kept so the same row can be removed from the grid after the database
            // delete.
            int i = gridValuesView1.FocusedRowHandle;
            template = (EquipmentTemplate)gridValuesView1.GetRow(i);
            // Reserved templates are never deleted; the user gets a message and the grid is left
            // unchanged.
            if (template.Reserved)
            {
                XtraMessageBox.Show(RevizeResources.GetString("TemplateCouldntDeleteReserved"));
                return;
            }
            // The delete goes through EquipmentTemplateDao and is flushed on the next line before
            // the grid changes.
            EquipmentTemplateDao.Delete(template);
            NHibernateHelper.Session.Flush();
            // The row is removed from the grid only after the database delete is flushed, then the
            // buttons are re-enabled or disabled by dataChanged.
            gridValuesView1.DeleteRow(i);
            dataChanged();
            changed = true;
        }

        private void gridValuesView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (isLoading)
                return;
            EquipmentTemplate template = null;
            // The focused row handle is both the edited row and its index into templateList; see
            // the loop below.
            int i = gridValuesView1.FocusedRowHandle;
            // Only the second grid column (ShortCut, absolute index 1) is editable in place;
            // TemplateName is read-only, so other columns need no handling.
            if (e.Column.AbsoluteIndex == 1)
            {
                // isLoading is raised here because SetRowCellValue below fires CellValueChanged
                // again; without the flag, clearing a duplicate shortcut would re-enter this
                // handler.
                isLoading = true;
                NHibernateHelper.OpenSession();
                template = (EquipmentTemplate)gridValuesView1.GetRow(i);
                // The new value is captured before the loop because the loop reuses the template
                // variable for other rows.
                int v = template.ShortCut;
                // Registers the edited row with the session. The Flush after the loop writes it
                // together with every row whose shortcut was reset.
                BrabeTroDao<EquipmentTemplate>.Update(template);
                for (int ii = 0; ii < templateList.Count; ii++)
                {
                    template = (EquipmentTemplate)templateList[ii];
                    // Only a positive shortcut is checked for clashes; 0 means none, so any number
                    // of templates may keep 0. The edited row itself (index i) is skipped, so its
                    // new value stays.
                    if ((ii != i) && (v>0) && (template.ShortCut == v))
                    {
                        // A shortcut is kept unique across templates: when row i takes value v,
                        // every other row holding v is reset to 0. Example: rows A=3, B=5; setting
                        // B to 3 leaves B=3 and A=0.
                        gridValuesView1.SetRowCellValue(ii, "ShortCut", (byte)0);
                        // The bound object is also set directly, so later passes of the loop and
                        // the flush see 0 even before the grid pushes the cell value.
                        template.ShortCut = 0;
                        // Redraws the cleared row so the user sees its shortcut vanish at once.
                        gridValuesView1.RefreshRow(ii);
                        gridValuesView1.InvalidateRow(ii);
                    }
                }
                NHibernateHelper.Session.Flush();
                isLoading = false;
                changed = true;
            }
        }

        private void TemplatesEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After the dialog closes the shared template repository is replaced, so later users
            // read the templates as changed here.
            RepositoryHelper.Repository.Templates = new EquipmentTemplateRepository();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openFileButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Cleared so the dialog does not prefill the name of the previously chosen file.
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, external entities and DTDs named in the chosen file are not
                // fetched while loading.
                doc.XmlResolver = null;
                // A file that is not well-formed XML makes Load throw, and no handler here catches
                // it.
                doc.Load(openFileDialog1.FileName);
                IList list = EquipmentTemplateDao.LoadFromXML(doc);
                // If the file holds no templates, nothing is saved, changed stays as it was and
                // the grid is not reloaded.
                if (list.Count > 0)
                {
                    EquipmentTemplate t;
                    foreach (EquipmentTemplate temp in list)
                    {
                        // Looks the imported template up by name in the local database, which
                        // decides between adding it and overwriting an existing one.
                        t = EquipmentTemplateDao.FindByName(temp.TemplateName);
                        if (t == null)
                        {
                            // SaveTemplate already appends to templateList, so the next line adds
                            // the same object a second time; LoadData below rebuilds the list from
                            // the database afterwards.
                            SaveTemplate(temp);
                            templateList.Add(temp);
                        }
                        else
                        {
                            // An existing template with the same name has its content overwritten
                            // by the one read from the file instead of gaining a duplicate, so
                            // template names stay unique.
                            EquipmentTemplateDao.Copy(temp, t);
                        }
					}
					changed = true;
                    LoadData();
                }
            }
        }

        private void SaveToXML(string fileName, IList templates)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Creating the writer truncates any existing file at that path.
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.UTF8);
            writer.Formatting = System.Xml.Formatting.Indented;
            // The writer only creates the root element and is closed before the document is
            // loaded; EquipmentTemplateDao.SaveToXML then fills that root and the file is saved
            // over itself.
            writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
            writer.WriteStartElement("EquipmentTemplates");
            // Close also ends the still-open root, leaving a file with only the declaration and an
            // empty EquipmentTemplates element, which doc.Load can parse.
            writer.Close();
            doc.Load(fileName);
            EquipmentTemplateDao.SaveToXML(doc, templates);
            doc.Save(fileName);
        }

        private void saveAsFileButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Pre-fills the suggested file name; the dialog's DefaultExt is xml.
            saveFileDialog1.FileName = "Templates.xml";
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                int i = gridValuesView1.FocusedRowHandle;
                EquipmentTemplate template = (EquipmentTemplate)gridValuesView1.GetRow(i);
                // Only the focused template is exported, wrapped in a one-item list so the same
                // SaveToXML path serves both export buttons.
                SaveToXML(saveFileDialog1.FileName, new System.Collections.ArrayList() { template });
                XtraMessageBox.Show(RevizeResources.GetString("TextDone"), "BrabeTro");
            }
        }

        private void barSaveAsFileAllButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            saveFileDialog1.FileName = "Templates.xml";
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Exports the whole current templateList in grid order.
                SaveToXML(saveFileDialog1.FileName, templateList);
                XtraMessageBox.Show(RevizeResources.GetString("TextDone"), "BrabeTro");
            }
        }

        private void importBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            NHibernateHelper.OpenSession();
            // A second session against the configuration store, separate from the local
            // NHibernateHelper session, supplies the templates to choose from.
            NHibernate.ISession confSess = NHibernateHelper.OpenConfigSession();
            NHibernate.ICriteria crit = confSess.CreateCriteria(typeof(EquipmentTemplate));

            PopupEditForm popupForm = new PopupEditForm(RevizeResources.GetString("SelectForm"));
            // Lists every EquipmentTemplate in the configuration store for the user to pick one.
            popupForm.AddControl(new TemplateListControl(crit.List()));
            if (popupForm.ShowDialog(this) == DialogResult.OK)
            {
                EquipmentTemplate template = (EquipmentTemplate)popupForm.Data;
                // The template picked from the global configuration is matched by name: a new one
                // is cloned into the local database, an existing one has its content overwritten.
                EquipmentTemplate t = EquipmentTemplateDao.FindByName(template.TemplateName);
                if (t == null)
                {
                    // The clone is saved instead of the picked object, which belongs to the
                    // configuration session.
                    EquipmentTemplate copyTemplate = EquipmentTemplateDao.Clone(template, false);
                    BrabeTroDao<EquipmentTemplate>.SaveOrUpdate(copyTemplate);
                }
                else
                    EquipmentTemplateDao.Copy(template, t);
                // Flushes the local session so the following LoadData reads the added or
                // overwritten template.
                NHibernateHelper.Session.Flush();
                changed = true;
                LoadData();
            }
            // Both the local session and the separate configuration session are closed whether or
            // not the user confirmed the selection.
            NHibernateHelper.CloseSession();
            confSess.Close();
        }

        private void exportBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            NHibernate.ISession config = NHibernateHelper.OpenConfigSession();
            int i = gridValuesView1.FocusedRowHandle;
            EquipmentTemplate temp = (EquipmentTemplate)gridValuesView1.GetRow(i);
            // With no focused row the configuration session is closed and the method returns
            // without a message or any write.
            if (temp == null) { config.Close(); return; }
            // Writes the single focused template into the configuration session, adding it or
            // overwriting the one of the same name.
            exportTemplate(config, temp);
            XtraMessageBox.Show(RevizeResources.GetString("GlobalSettingUpdated"), "BrabeTro");
            // The configuration session is flushed once after the export and then closed.
            config.Flush();
            config.Close();
        }

        private void exportAllBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // One configuration session serves the whole loop, so all exported templates are
            // flushed together.
            NHibernate.ISession config = NHibernateHelper.OpenConfigSession();

            // An empty templateList exports nothing, but the update message is still shown and the
            // session is flushed and closed.
            foreach (EquipmentTemplate temp in templateList)
            {
                exportTemplate(config, temp);
            }
            XtraMessageBox.Show(RevizeResources.GetString("GlobalSettingUpdated"), "BrabeTro");
            config.Flush();
            config.Close();
        }

        /// <summary>
        /// Writes one template into the global configuration session: cloned when no template of
        /// that name exists there, otherwise copied over the existing one. The caller flushes and
        /// closes the session.
        /// </summary>
        private static void exportTemplate(NHibernate.ISession config, EquipmentTemplate temp)
        {
            // The lookup runs against the configuration session, not the local one, so the name
            // match is made in the global store.
            EquipmentTemplate tt = EquipmentTemplateDao.FindByName(config, temp.TemplateName);
            if (tt == null)
            {
                EquipmentTemplate copyTemp = EquipmentTemplateDao.Clone(temp, false);
                // Each measured value's type is merged into the configuration session before
                // saving so the clone refers to types that session knows about.
                foreach (MeasuredValue value in copyTemp.MeasuredValues.Values)
                {
                    // Merge associates each measured value's type with the configuration session,
                    // so the clone's values can be saved there.
                    config.Merge(value.Type);
                }
                // Saves the clone with its measured values into the configuration session. The
                // caller's Flush performs the write.
                config.SaveOrUpdate(copyTemp);
            }
            else
                EquipmentTemplateDao.Copy(temp, tt);
        }
    }
}
