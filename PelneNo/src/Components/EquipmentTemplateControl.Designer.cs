namespace PelneNo.Components
{
    partial class EquipmentTemplateControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquipmentTemplateControl));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabBasic = new DevExpress.XtraTab.XtraTabPage();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.labelSortingKey = new System.Windows.Forms.Label();
            this.textEditSortingKey = new DevExpress.XtraEditors.TextEdit();
            this.labelConnection = new System.Windows.Forms.Label();
            this.labelProtClass = new System.Windows.Forms.Label();
            this.labelGroup = new System.Windows.Forms.Label();
            this.textEditInterval = new DevExpress.XtraEditors.TextEdit();
            this.labelInterval = new System.Windows.Forms.Label();
            this.labelCategory = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.comboBoxGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxProtectionClass = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditCordLength = new DevExpress.XtraEditors.TextEdit();
            this.labelCordLength = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.textEditSerialNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelInventoryNumber = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textEditInventoryNumber = new DevExpress.XtraEditors.TextEdit();
            this.textEditName = new DevExpress.XtraEditors.TextEdit();
            this.labelTemplateName = new System.Windows.Forms.Label();
            this.textEditTemplateName = new DevExpress.XtraEditors.TextEdit();
            this.tabDetails = new DevExpress.XtraTab.XtraTabPage();
            this.lookUpDefaultReport = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.userValuesControl1 = new UserValuesControl();
            this.tabVariables = new DevExpress.XtraTab.XtraTabPage();
            this.checkUseAsWizard = new DevExpress.XtraEditors.CheckEdit();
            this.measuredValuesControl1 = new MeasuredValuesControl();
            this.tabFiles = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.attachmentsControl1 = new AttachmentsControl();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.btnStorno = new DevExpress.XtraEditors.DropDownButton();
            this.btnOk = new DevExpress.XtraEditors.DropDownButton();
            this.labelMain = new DevExpress.XtraEditors.LabelControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.comboBoxConnectionMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEquipmentClass = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxCategory = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabBasic.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSortingKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProtectionClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCordLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInventoryNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTemplateName.Properties)).BeginInit();
            this.tabDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpDefaultReport.Properties)).BeginInit();
            this.tabVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAsWizard.Properties)).BeginInit();
            this.tabFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxConnectionMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEquipmentClass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCategory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.xtraTabControl1);
            this.panel1.Controls.Add(this.panelHeader);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabBasic;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabBasic,
            this.tabDetails,
            this.tabVariables,
            this.tabFiles});
            // 
            // tabBasic
            // 
            this.tabBasic.Controls.Add(this.xtraScrollableControl1);
            this.tabBasic.Name = "tabBasic";
            resources.ApplyResources(this.tabBasic, "tabBasic");
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Controls.Add(this.comboBoxConnectionMethod);
            this.xtraScrollableControl1.Controls.Add(this.comboBoxEquipmentClass);
            this.xtraScrollableControl1.Controls.Add(this.comboBoxCategory);
            this.xtraScrollableControl1.Controls.Add(this.labelSortingKey);
            this.xtraScrollableControl1.Controls.Add(this.textEditSortingKey);
            this.xtraScrollableControl1.Controls.Add(this.labelConnection);
            this.xtraScrollableControl1.Controls.Add(this.labelProtClass);
            this.xtraScrollableControl1.Controls.Add(this.labelGroup);
            this.xtraScrollableControl1.Controls.Add(this.textEditInterval);
            this.xtraScrollableControl1.Controls.Add(this.labelInterval);
            this.xtraScrollableControl1.Controls.Add(this.labelCategory);
            this.xtraScrollableControl1.Controls.Add(this.labelClass);
            this.xtraScrollableControl1.Controls.Add(this.comboBoxGroup);
            this.xtraScrollableControl1.Controls.Add(this.comboBoxProtectionClass);
            this.xtraScrollableControl1.Controls.Add(this.textEditCordLength);
            this.xtraScrollableControl1.Controls.Add(this.labelCordLength);
            this.xtraScrollableControl1.Controls.Add(this.labelSerialNumber);
            this.xtraScrollableControl1.Controls.Add(this.textEditSerialNumber);
            this.xtraScrollableControl1.Controls.Add(this.labelInventoryNumber);
            this.xtraScrollableControl1.Controls.Add(this.labelName);
            this.xtraScrollableControl1.Controls.Add(this.textEditInventoryNumber);
            this.xtraScrollableControl1.Controls.Add(this.textEditName);
            this.xtraScrollableControl1.Controls.Add(this.labelTemplateName);
            this.xtraScrollableControl1.Controls.Add(this.textEditTemplateName);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // labelSortingKey
            // 
            resources.ApplyResources(this.labelSortingKey, "labelSortingKey");
            this.labelSortingKey.Name = "labelSortingKey";
            // 
            // textEditSortingKey
            // 
            this.textEditSortingKey.EnterMoveNextControl = true;
            resources.ApplyResources(this.textEditSortingKey, "textEditSortingKey");
            this.textEditSortingKey.Name = "textEditSortingKey";
            // 
            // labelConnection
            // 
            resources.ApplyResources(this.labelConnection, "labelConnection");
            this.labelConnection.Name = "labelConnection";
            // 
            // labelProtClass
            // 
            resources.ApplyResources(this.labelProtClass, "labelProtClass");
            this.labelProtClass.Name = "labelProtClass";
            // 
            // labelGroup
            // 
            resources.ApplyResources(this.labelGroup, "labelGroup");
            this.labelGroup.Name = "labelGroup";
            // 
            // textEditInterval
            // 
            resources.ApplyResources(this.textEditInterval, "textEditInterval");
            this.textEditInterval.EnterMoveNextControl = true;
            this.textEditInterval.Name = "textEditInterval";
            this.textEditInterval.Properties.AllowFocused = false;
            this.textEditInterval.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditInterval.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.textEditInterval.Properties.Appearance.Options.UseBackColor = true;
            this.textEditInterval.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.textEditInterval.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.textEditInterval.Properties.DisplayFormat.FormatString = "{0:d0} měsíců";
            this.textEditInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditInterval.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditInterval.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditInterval.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditInterval.Leave += new System.EventHandler(this.edit_Leave);
            this.textEditInterval.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // labelInterval
            // 
            resources.ApplyResources(this.labelInterval, "labelInterval");
            this.labelInterval.Name = "labelInterval";
            // 
            // labelCategory
            // 
            resources.ApplyResources(this.labelCategory, "labelCategory");
            this.labelCategory.Name = "labelCategory";
            // 
            // labelClass
            // 
            resources.ApplyResources(this.labelClass, "labelClass");
            this.labelClass.Name = "labelClass";
            // 
            // comboBoxGroup
            // 
            resources.ApplyResources(this.comboBoxGroup, "comboBoxGroup");
            this.comboBoxGroup.Name = "comboBoxGroup";
            this.comboBoxGroup.Properties.AllowFocused = false;
            this.comboBoxGroup.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxGroup.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxGroup.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comboBoxGroup.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxGroup.Properties.AutoComplete = false;
            this.comboBoxGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxGroup.Properties.Buttons"))))});
            this.comboBoxGroup.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.comboBoxGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxGroup.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBoxGroup.Enter += new System.EventHandler(this.edit_Enter);
            this.comboBoxGroup.Leave += new System.EventHandler(this.edit_Leave);
            // 
            // comboBoxProtectionClass
            // 
            resources.ApplyResources(this.comboBoxProtectionClass, "comboBoxProtectionClass");
            this.comboBoxProtectionClass.Name = "comboBoxProtectionClass";
            this.comboBoxProtectionClass.Properties.AllowFocused = false;
            this.comboBoxProtectionClass.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxProtectionClass.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxProtectionClass.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comboBoxProtectionClass.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxProtectionClass.Properties.AutoComplete = false;
            this.comboBoxProtectionClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxProtectionClass.Properties.Buttons"))))});
            this.comboBoxProtectionClass.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.comboBoxProtectionClass.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxProtectionClass.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBoxProtectionClass.Enter += new System.EventHandler(this.edit_Enter);
            this.comboBoxProtectionClass.Leave += new System.EventHandler(this.edit_Leave);
            // 
            // textEditCordLength
            // 
            resources.ApplyResources(this.textEditCordLength, "textEditCordLength");
            this.textEditCordLength.EnterMoveNextControl = true;
            this.textEditCordLength.Name = "textEditCordLength";
            this.textEditCordLength.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.textEditCordLength.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditCordLength.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.textEditCordLength.Properties.DisplayFormat.FormatString = "{0:f2} m";
            this.textEditCordLength.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCordLength.Properties.EditFormat.FormatString = "f2";
            this.textEditCordLength.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.textEditCordLength.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditCordLength.Properties.Mask.AutoComplete")));
            this.textEditCordLength.Properties.Mask.EditMask = resources.GetString("textEditCordLength.Properties.Mask.EditMask");
            this.textEditCordLength.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditCordLength.Properties.Mask.MaskType")));
            this.textEditCordLength.Leave += new System.EventHandler(this.edit_Leave);
            this.textEditCordLength.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // labelCordLength
            // 
            resources.ApplyResources(this.labelCordLength, "labelCordLength");
            this.labelCordLength.Name = "labelCordLength";
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // textEditSerialNumber
            // 
            this.textEditSerialNumber.EnterMoveNextControl = true;
            resources.ApplyResources(this.textEditSerialNumber, "textEditSerialNumber");
            this.textEditSerialNumber.Name = "textEditSerialNumber";
            this.textEditSerialNumber.Leave += new System.EventHandler(this.edit_Leave);
            this.textEditSerialNumber.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // labelInventoryNumber
            // 
            resources.ApplyResources(this.labelInventoryNumber, "labelInventoryNumber");
            this.labelInventoryNumber.Name = "labelInventoryNumber";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textEditInventoryNumber
            // 
            this.textEditInventoryNumber.EnterMoveNextControl = true;
            resources.ApplyResources(this.textEditInventoryNumber, "textEditInventoryNumber");
            this.textEditInventoryNumber.Name = "textEditInventoryNumber";
            this.textEditInventoryNumber.Leave += new System.EventHandler(this.edit_Leave);
            this.textEditInventoryNumber.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // textEditName
            // 
            this.textEditName.EnterMoveNextControl = true;
            resources.ApplyResources(this.textEditName, "textEditName");
            this.textEditName.Name = "textEditName";
            this.textEditName.Leave += new System.EventHandler(this.edit_Leave);
            this.textEditName.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // labelTemplateName
            // 
            resources.ApplyResources(this.labelTemplateName, "labelTemplateName");
            this.labelTemplateName.Name = "labelTemplateName";
            // 
            // textEditTemplateName
            // 
            this.textEditTemplateName.EnterMoveNextControl = true;
            resources.ApplyResources(this.textEditTemplateName, "textEditTemplateName");
            this.textEditTemplateName.Name = "textEditTemplateName";
            this.textEditTemplateName.Leave += new System.EventHandler(this.edit_Leave);
            this.textEditTemplateName.Enter += new System.EventHandler(this.edit_Enter);
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.lookUpDefaultReport);
            this.tabDetails.Controls.Add(this.labelControl2);
            this.tabDetails.Controls.Add(this.userValuesControl1);
            this.tabDetails.Name = "tabDetails";
            resources.ApplyResources(this.tabDetails, "tabDetails");
            // 
            // lookUpDefaultReport
            // 
            resources.ApplyResources(this.lookUpDefaultReport, "lookUpDefaultReport");
            this.lookUpDefaultReport.Name = "lookUpDefaultReport";
            this.lookUpDefaultReport.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpDefaultReport.Properties.Buttons"))))});
            this.lookUpDefaultReport.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpDefaultReport.Properties.Columns"), resources.GetString("lookUpDefaultReport.Properties.Columns1"))});
            this.lookUpDefaultReport.Properties.NullText = resources.GetString("lookUpDefaultReport.Properties.NullText");
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // userValuesControl1
            // 
            this.userValuesControl1.DataMember = "";
            resources.ApplyResources(this.userValuesControl1, "userValuesControl1");
            this.userValuesControl1.Name = "userValuesControl1";
            this.userValuesControl1.DataChanged += new System.EventHandler(this.userValuesControl1_DataChanged);
            // 
            // tabVariables
            // 
            this.tabVariables.Controls.Add(this.checkUseAsWizard);
            this.tabVariables.Controls.Add(this.measuredValuesControl1);
            this.tabVariables.Name = "tabVariables";
            resources.ApplyResources(this.tabVariables, "tabVariables");
            // 
            // checkUseAsWizard
            // 
            this.checkUseAsWizard.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkUseAsWizard, "checkUseAsWizard");
            this.checkUseAsWizard.Name = "checkUseAsWizard";
            this.checkUseAsWizard.Properties.AutoWidth = true;
            this.checkUseAsWizard.Properties.Caption = resources.GetString("checkUseAsWizard.Properties.Caption");
            this.checkUseAsWizard.Properties.ValueChecked = 2;
            this.checkUseAsWizard.Properties.ValueGrayed = 0;
            this.checkUseAsWizard.Properties.ValueUnchecked = 1;
            this.checkUseAsWizard.Modified += new System.EventHandler(this.checkUseAsWizard_Modified);
            this.checkUseAsWizard.EditValueChanged += new System.EventHandler(this.checkUseAsWizard_EditValueChanged);
            // 
            // measuredValuesControl1
            // 
            resources.ApplyResources(this.measuredValuesControl1, "measuredValuesControl1");
            this.measuredValuesControl1.Name = "measuredValuesControl1";
            this.measuredValuesControl1.ValuesChanged += new System.EventHandler(this.measuredValuesControl1_ValuesChanged);
            // 
            // tabFiles
            // 
            this.tabFiles.Controls.Add(this.labelControl1);
            this.tabFiles.Controls.Add(this.attachmentsControl1);
            this.tabFiles.Name = "tabFiles";
            resources.ApplyResources(this.tabFiles, "tabFiles");
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // attachmentsControl1
            // 
            this.attachmentsControl1.DataMember = "";
            this.attachmentsControl1.IsLoading = false;
            this.attachmentsControl1.IsMultiple = true;
            resources.ApplyResources(this.attachmentsControl1, "attachmentsControl1");
            this.attachmentsControl1.Name = "attachmentsControl1";
            this.attachmentsControl1.Path = null;
            this.attachmentsControl1.DataChanged += new System.EventHandler(this.attachmentsControl1_DataChanged);
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.btnStorno);
            this.panelHeader.Controls.Add(this.btnOk);
            this.panelHeader.Controls.Add(this.labelMain);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.ShowArrowButton = false;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.ShowArrowButton = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelMain
            // 
            this.labelMain.Appearance.BackColor = System.Drawing.Color.Gray;
            this.labelMain.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.labelMain.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelMain.Appearance.Image = global::PelneNo.Properties.Resources.iEquipmentOk;
            this.labelMain.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMain.Appearance.Options.UseBackColor = true;
            this.labelMain.Appearance.Options.UseFont = true;
            this.labelMain.Appearance.Options.UseForeColor = true;
            this.labelMain.Appearance.Options.UseImage = true;
            resources.ApplyResources(this.labelMain, "labelMain");
            this.labelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.labelMain.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelMain.Name = "labelMain";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(PelneNo.BussinessObjects.EquipmentTemplateEdit);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "onebit_33.png");
            this.imageList1.Images.SetKeyName(1, "onebit_34.png");
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // comboBoxConnectionMethod
            // 
            resources.ApplyResources(this.comboBoxConnectionMethod, "comboBoxConnectionMethod");
            this.comboBoxConnectionMethod.Name = "comboBoxConnectionMethod";
            this.comboBoxConnectionMethod.Properties.AllowFocused = false;
            this.comboBoxConnectionMethod.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxConnectionMethod.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxConnectionMethod.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comboBoxConnectionMethod.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxConnectionMethod.Properties.AutoComplete = false;
            this.comboBoxConnectionMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxConnectionMethod.Properties.Buttons"))))});
            this.comboBoxConnectionMethod.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.comboBoxConnectionMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxConnectionMethod.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBoxConnectionMethod.Enter += new System.EventHandler(this.edit_Enter);
            this.comboBoxConnectionMethod.Leave += new System.EventHandler(this.edit_Leave);
            // 
            // comboBoxEquipmentClass
            // 
            resources.ApplyResources(this.comboBoxEquipmentClass, "comboBoxEquipmentClass");
            this.comboBoxEquipmentClass.Name = "comboBoxEquipmentClass";
            this.comboBoxEquipmentClass.Properties.AllowFocused = false;
            this.comboBoxEquipmentClass.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxEquipmentClass.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxEquipmentClass.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comboBoxEquipmentClass.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxEquipmentClass.Properties.AutoComplete = false;
            this.comboBoxEquipmentClass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEquipmentClass.Properties.Buttons"))))});
            this.comboBoxEquipmentClass.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.comboBoxEquipmentClass.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEquipmentClass.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBoxEquipmentClass.Enter += new System.EventHandler(this.edit_Enter);
            this.comboBoxEquipmentClass.Leave += new System.EventHandler(this.edit_Leave);
            // 
            // comboBoxCategory
            // 
            resources.ApplyResources(this.comboBoxCategory, "comboBoxCategory");
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Properties.AllowFocused = false;
            this.comboBoxCategory.Properties.Appearance.Options.UseTextOptions = true;
            this.comboBoxCategory.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxCategory.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comboBoxCategory.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.comboBoxCategory.Properties.AutoComplete = false;
            this.comboBoxCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxCategory.Properties.Buttons"))))});
            this.comboBoxCategory.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.comboBoxCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            this.comboBoxCategory.Enter += new System.EventHandler(this.edit_Enter);
            this.comboBoxCategory.Leave += new System.EventHandler(this.edit_Leave);
            // 
            // EquipmentTemplateControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "EquipmentTemplateControl";
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabBasic.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSortingKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxProtectionClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCordLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInventoryNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTemplateName.Properties)).EndInit();
            this.tabDetails.ResumeLayout(false);
            this.tabDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpDefaultReport.Properties)).EndInit();
            this.tabVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAsWizard.Properties)).EndInit();
            this.tabFiles.ResumeLayout(false);
            this.tabFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxConnectionMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEquipmentClass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxCategory.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.Label labelSerialNumber;
        private DevExpress.XtraEditors.TextEdit textEditSerialNumber;
        private System.Windows.Forms.Label labelInventoryNumber;
        private System.Windows.Forms.Label labelName;
        private DevExpress.XtraEditors.TextEdit textEditInventoryNumber;
        private DevExpress.XtraEditors.TextEdit textEditName;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelCordLength;
        private DevExpress.XtraEditors.TextEdit textEditCordLength;
        private System.Windows.Forms.Label labelClass;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxGroup;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxProtectionClass;
        private System.Windows.Forms.Label labelCategory;
        private DevExpress.XtraEditors.TextEdit textEditInterval;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.Label labelProtClass;
        private System.Windows.Forms.Label labelGroup;
        private System.Windows.Forms.Label labelConnection;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.Label labelTemplateName;
        private DevExpress.XtraEditors.TextEdit textEditTemplateName;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabBasic;
        private DevExpress.XtraTab.XtraTabPage tabVariables;
        private MeasuredValuesControl measuredValuesControl1;
        private DevExpress.XtraTab.XtraTabPage tabDetails;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.DropDownButton btnStorno;
        private DevExpress.XtraEditors.DropDownButton btnOk;
        private DevExpress.XtraEditors.LabelControl labelMain;
        private DevExpress.XtraEditors.CheckEdit checkUseAsWizard;
        private UserValuesControl userValuesControl1;
        private System.Windows.Forms.Label labelSortingKey;
        private DevExpress.XtraEditors.TextEdit textEditSortingKey;
        private DevExpress.XtraTab.XtraTabPage tabFiles;
        private AttachmentsControl attachmentsControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LookUpEdit lookUpDefaultReport;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxConnectionMethod;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEquipmentClass;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxCategory;
    }
}
