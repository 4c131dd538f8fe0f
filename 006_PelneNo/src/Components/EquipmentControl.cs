using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Events;
using PelneNo.Interfaces;

namespace PelneNo.Components
{
    /// <summary>
    /// Detail editor of one or several equipment items, as PlaceControl is for places and
    /// EquipmentTemplateControl for templates: the edits go to one merged EquipmentEdit and are
    /// written to every item on OK.
    /// </summary>
    public class EquipmentControl : XtraUserControl, IPopupEditControl
    {
        #region members
        private bool isLoading = true;
        private Dictionary<int, Equipment> equipments;
        private EquipmentEdit equipmentEdit;
        private bool isNew;
        private bool tableMode;
        private bool changed;
        private ChildForm owner;

        private System.ComponentModel.IContainer components;
        private LabelControl labelMain;
        private TableLayoutPanel panelFields;
        private TextEdit textEditId;
        private LookUpEdit lookUpReport;
        private UserValuesControl userValuesControl1;
        private MeasuredValuesControl measuredValuesControl1;
        private SimpleButton btnOk;
        private SimpleButton btnStorno;
        private DXErrorProvider dxErrorProvider1;
        private BindingSource bindingSource1;
        private readonly List<ComboBoxEdit> propertyCombos = new List<ComboBoxEdit>();
        #endregion

        public EquipmentControl()
        {
            InitializeComponent();
            userValuesControl1.DataSource = bindingSource1;
            userValuesControl1.DataMember = "UserValues";
        }

        public ChildForm Owner
        {
            get { return (this.ParentForm is ChildForm) ? this.ParentForm as ChildForm : owner; }
            set { owner = value; }
        }

        #region events
        public event EquipmentUpdateEventHandler EquipmentUpdate;
        public event EquipmentSaveEventHandler EquipmentSave;
        public event EquipmentCancelEditEventHandler EquipmentCancelEdit;

        protected virtual void OnChanged(EquipmentControlEventArgs e)
        {
            // A new item raises EquipmentSave once and then counts as existing.
            if (isNew)
            {
                EquipmentSave(this, e);
                isNew = false;
            }
            else
            {
                EquipmentUpdate(this, e);
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dxErrorProvider1 = new DXErrorProvider(this.components);
            this.bindingSource1 = new BindingSource(this.components);
            this.bindingSource1.DataSource = typeof(EquipmentEdit);

            this.labelMain = new LabelControl();
            this.labelMain.Appearance.BackColor = Color.Gray;
            this.labelMain.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelMain.Appearance.ForeColor = Color.White;
            this.labelMain.Appearance.Image = global::PelneNo.Properties.Resources.iEquipmentOk;
            this.labelMain.Appearance.Options.UseBackColor = true;
            this.labelMain.Appearance.Options.UseFont = true;
            this.labelMain.Appearance.Options.UseForeColor = true;
            this.labelMain.Appearance.Options.UseImage = true;
            this.labelMain.AutoSize = false;
            this.labelMain.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.labelMain.Dock = DockStyle.Top;
            this.labelMain.Height = 32;

            this.panelFields = new TableLayoutPanel();
            this.panelFields.AutoScroll = true;
            this.panelFields.ColumnCount = 2;
            this.panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelFields.Dock = DockStyle.Fill;
            this.textEditId = addField("Id", "Ev. číslo:", new TextEdit());
            addField("Name", "Název:", new TextEdit());
            addField("SerialNumber", "Výrobní číslo:", new TextEdit());
            addField("InvertoryNumber", "Inventární číslo:", new TextEdit());
            addField("Year", "Rok výroby:", new TextEdit());
            propertyCombos.Add(addField("Category", "Kategorie:", new ComboBoxEdit()));
            propertyCombos.Add(addField("EquipmentClass", "Třída:", new ComboBoxEdit()));
            propertyCombos.Add(addField("ProtectionClass", "Vnější vlivy:", new ComboBoxEdit()));
            propertyCombos.Add(addField("Group", "Skupina:", new ComboBoxEdit()));
            propertyCombos.Add(addField("ConnectionMethod", "Způsob připojení:", new ComboBoxEdit()));
            addField("CordLength", "Délka přívodu:", new TextEdit());
            addField("RevisionInterval", "Lhůta revize:", new TextEdit());
            addField("SortingKey", "Třídicí klíč:", new TextEdit());
            addField("TakenIntoEvidence", "V evidenci od:", new DateEdit());
            this.lookUpReport = addField("Report", "Formulář:", new LookUpEdit());
            this.lookUpReport.Properties.ValueMember = "uid";
            this.lookUpReport.Properties.DisplayMember = "Text";
            CheckEdit checkArchive = addField("Archive", "Archivováno:", new CheckEdit());
            // Archive holds 2 for archived, 1 for not and 0 when merged items differ.
            checkArchive.Properties.ValueChecked = 2;
            checkArchive.Properties.ValueUnchecked = 1;
            checkArchive.Properties.ValueGrayed = 0;
            checkArchive.EditValueChanged += new EventHandler(this.edit_Changed);
            addField("Note", "Poznámka:", new MemoEdit()).Height = 60;
            foreach (ComboBoxEdit combo in propertyCombos)
                combo.EditValueChanged += new EventHandler(this.edit_Changed);
            this.lookUpReport.EditValueChanged += new EventHandler(this.edit_Changed);

            this.userValuesControl1 = new UserValuesControl();
            this.userValuesControl1.Dock = DockStyle.Fill;
            this.userValuesControl1.DataChanged += new EventHandler(this.edit_Changed);
            this.measuredValuesControl1 = new MeasuredValuesControl();
            this.measuredValuesControl1.Dock = DockStyle.Fill;
            this.measuredValuesControl1.ValuesChanged += new EventHandler(this.edit_Changed);

            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add("Základní údaje");
            tabs.TabPages.Add("Uživatelské údaje");
            tabs.TabPages.Add("Měřené veličiny");
            tabs.TabPages[0].Controls.Add(this.panelFields);
            tabs.TabPages[1].Controls.Add(this.userValuesControl1);
            tabs.TabPages[2].Controls.Add(this.measuredValuesControl1);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            this.btnStorno = new SimpleButton();
            this.btnStorno.Text = "Storno";
            this.btnStorno.Click += new EventHandler(this.btnStorno_Click);
            this.btnOk = new SimpleButton();
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            SimpleButton btnAttachments = new SimpleButton();
            btnAttachments.Text = "Přílohy...";
            btnAttachments.Click += new EventHandler(this.btnAttachments_Click);
            buttons.Controls.AddRange(new Control[] { this.btnStorno, this.btnOk, btnAttachments });

            this.Controls.Add(tabs);
            this.Controls.Add(buttons);
            this.Controls.Add(this.labelMain);
            this.dxErrorProvider1.ContainerControl = this;
            this.Name = "EquipmentControl";
            this.Size = new Size(440, 560);
        }

        /// <summary>
        /// One labelled editor bound to the EquipmentEdit property of the same name.
        /// </summary>
        private T addField<T>(string member, string caption, T edit) where T : BaseEdit
        {
            edit.Dock = DockStyle.Fill;
            edit.EnterMoveNextControl = true;
            edit.Leave += new EventHandler(this.edit_Leave);
            Binding binding = edit.DataBindings.Add("EditValue", this.bindingSource1, member, true, DataSourceUpdateMode.OnPropertyChanged);
            binding.NullValue = null;
            // Under Mono a null value reaches the editor as DBNull and would come back as DBNull.
            binding.Parse += delegate(object s, ConvertEventArgs e) { if (e.Value is DBNull) e.Value = null; };
            binding.BindingComplete += new BindingCompleteEventHandler(this.binding_BindingComplete);
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            this.panelFields.Controls.Add(label);
            this.panelFields.Controls.Add(edit);
            return edit;
        }

        #region load and update
        public void NewObject(Equipment equipment)
        {
            LoadObjects(new Dictionary<int, Equipment> { { 0, equipment } });
            isNew = true;
            btnOk.Enabled = btnStorno.Enabled = true;
        }

        public void LoadObjects(Dictionary<int, Equipment> equipments)
        {
            isNew = false;
            this.equipments = equipments;
            ReloadData();
        }

        private void ReloadData()
        {
            isLoading = true;
            // The first item seeds the edit and the rest are merged into it.
            Dictionary<int, Equipment>.Enumerator e = equipments.GetEnumerator();
            if (!e.MoveNext() || e.Current.Value == null)
            {
                return;
            }
            equipmentEdit = new EquipmentEdit(e.Current.Value);
            while (e.MoveNext())
            {
                equipmentEdit.Merge(e.Current.Value);
            }
            string[][] lists = new string[][] {
                RepositoryHelper.Repository.Categories, RepositoryHelper.Repository.EquipmentClasses,
                RepositoryHelper.Repository.ProtectionClasses, RepositoryHelper.Repository.Groups,
                RepositoryHelper.Repository.ConnectionMethods };
            for (int i = 0; i < propertyCombos.Count; i++)
            {
                propertyCombos[i].Properties.Items.Clear();
                propertyCombos[i].Properties.Items.AddRange(lists[i]);
            }
            lookUpReport.Properties.DataSource = ReportDao.FindAllPublic();
            measuredValuesControl1.SetDataObject(equipmentEdit.MeasuredValues);
            this.textEditId.Enabled = !equipmentEdit.IsMultiple;
            this.labelMain.Text = " " + equipmentEdit.Text;
            this.labelMain.Appearance.Image = equipmentEdit.Icon;
            bindingSource1.DataSource = equipmentEdit;
            isLoading = false;
            changed = false;
            this.btnOk.Enabled = btnStorno.Enabled = false;
        }

        public void SaveObjects()
        {
            equipmentEdit.MeasuredValues = (IList)measuredValuesControl1.GetDataObject();
            foreach (Equipment equipment in equipments.Values)
            {
                equipmentEdit.Save(equipment);
            }
            this.labelMain.Text = " " + equipmentEdit.Text;
            this.btnOk.Enabled = btnStorno.Enabled = false;
        }
        #endregion

        #region validation
        private void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            ErrorInfo errorInfo = new ErrorInfo();
            object editValue = (e.Binding.Control as BaseEdit).EditValue;
            if (editValue == DBNull.Value)
            {
                editValue = null;
            }
            equipmentEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, errorInfo);
            this.dxErrorProvider1.SetError(e.Binding.Control, errorInfo.ErrorText, errorInfo.ErrorType);
            this.dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }

        /// <summary>
        /// Another item with the same Id blocks the save; a multiple edit writes no Id.
        /// </summary>
        private void checkUniqueID()
        {
            if (equipmentEdit.IsMultiple || equipmentEdit.Id == null)
            {
                return;
            }
            Equipment equipment = equipments.Values.First();
            NHibernateHelper.OpenSession();
            Equipment found = EquipmentDao.GetByIdText(equipmentEdit.Id.ToString());
            NHibernateHelper.CloseSession();
            if (found != null && found.uid != equipment.uid)
            {
                this.dxErrorProvider1.SetError(this.textEditId, RevizeResources.GetString("TableViewControlWrongID"), ErrorType.Critical);
                this.dxErrorProvider1.SetIconAlignment(this.textEditId, ErrorIconAlignment.MiddleRight);
            }
        }
        #endregion

        #region event handling
        private void edit_Leave(object sender, EventArgs e)
        {
            BaseEdit b = sender as BaseEdit;
            if (b.EditValue != b.OldEditValue)
                edit_Changed(sender, e);
        }

        /// <summary>
        /// In table mode the host form owns saving, so the buttons stay as they are.
        /// </summary>
        private void edit_Changed(object sender, EventArgs e)
        {
            if (isLoading)
                return;
            changed = true;
            if (!tableMode)
                this.btnOk.Enabled = btnStorno.Enabled = true;
        }

        private void btnAttachments_Click(object sender, EventArgs e)
        {
            PopupEditForm popup = new PopupEditForm(RevizeResources.GetString("AttachmetsTitle"));
            AttachmentsControl attachments = new AttachmentsControl(Owner.Directory);
            attachments.IsMultiple = equipmentEdit.IsMultiple;
            popup.AddControl(attachments);
            popup.Data = equipmentEdit.Attachments;
            if (popup.ShowDialog() == DialogResult.OK)
            {
                equipmentEdit.Attachments = (ArrayList)popup.Data;
                edit_Changed(sender, e);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bindingSource1.EndEdit();
            checkUniqueID();
            if (!this.dxErrorProvider1.HasErrors)
            {
                this.SaveObjects();
                this.OnChanged(new EquipmentControlEventArgs(this.equipments, this.isNew));
                this.isNew = false;
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
            }
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            // Cancel rebuilds the edit from the unchanged items.
            ReloadData();
            this.EquipmentCancelEdit(this, new EquipmentControlEventArgs(this.equipments, this.isNew));
        }
        #endregion

        #region IPopupEditControl
        public object GetDataObject()
        {
            this.tableMode = false;
            this.SaveObjects();
            return this.equipments;
        }

        public void SetDataObject(object dataObject)
        {
            // The host form supplies its own OK and Cancel in table mode.
            this.btnOk.Visible = this.btnStorno.Visible = false;
            this.tableMode = true;
            this.LoadObjects((Dictionary<int, Equipment>)dataObject);
        }

        public bool ObjectChanged
        {
            get { return changed; }
        }

        public bool OnOkClick()
        {
            bindingSource1.EndEdit();
            checkUniqueID();
            if (!dxErrorProvider1.HasErrors)
            {
                return true;
            }
            XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
            return false;
        }

        public bool OnStornoClick()
        {
            return true;
        }
        #endregion

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // F2 saves while OK is enabled.
            if (m.WParam == (IntPtr)Keys.F2 && btnOk.Enabled)
            {
                btnOk_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
