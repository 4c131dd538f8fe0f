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
    /// Detail editor of one or several customers, as PlaceControl is for places: the edits go to
    /// one merged CustomerEdit and are written to every customer on OK.
    /// </summary>
    public class CustomerControl : XtraUserControl, IPopupEditControl
    {
        #region members
        private bool isLoading = true;
        private Dictionary<int, Customer> customers;
        private CustomerEdit customerEdit;
        private bool isNew;
        private object editValue;
        private bool tableMode;
        private bool changed;
        private ChildForm owner;

        private System.ComponentModel.IContainer components;
        private LabelControl labelMain;
        private TableLayoutPanel panelFields;
        private TextEdit textEditId;
        private UserValuesControl userValuesControl1;
        private SimpleButton btnOk;
        private SimpleButton btnStorno;
        private SimpleButton btnAttachments;
        private DXErrorProvider dxErrorProvider1;
        private BindingSource bindingSource1;
        #endregion

        public CustomerControl()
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
        public event CustomerUpdateEventHandler CustomerUpdate;
        public event CustomerSaveEventHandler CustomerSave;
        public event CustomerCancelEditEventHandler CustomerCancelEdit;

        protected virtual void OnChanged(CustomerControlEventArgs e)
        {
            // A new customer raises CustomerSave once and then counts as existing.
            if (isNew)
            {
                CustomerSave(this, e);
                isNew = false;
            }
            else
            {
                CustomerUpdate(this, e);
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dxErrorProvider1 = new DXErrorProvider(this.components);
            this.bindingSource1 = new BindingSource(this.components);
            this.bindingSource1.DataSource = typeof(CustomerEdit);

            this.labelMain = new LabelControl();
            this.labelMain.Appearance.BackColor = Color.Gray;
            this.labelMain.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelMain.Appearance.ForeColor = Color.White;
            this.labelMain.Appearance.Image = global::PelneNo.Properties.Resources.iCustomer;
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
            this.panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelFields.Dock = DockStyle.Fill;
            this.textEditId = addField("Id", "Číslo:", new TextEdit());
            addField("Firm", "Firma:", new TextEdit());
            addField("FirstName", "Jméno:", new TextEdit());
            addField("SecondName", "Příjmení:", new TextEdit());
            addField("ICO", "IČ:", new TextEdit());
            addField("DIC", "DIČ:", new TextEdit());
            addField("AddressStreet", "Ulice:", new TextEdit());
            addField("AddressCity", "Obec:", new TextEdit());
            addField("AddressPostcode", "PSČ:", new TextEdit());
            addField("ContactTelephone", "Telefon:", new TextEdit());
            addField("ContactFax", "Fax:", new TextEdit());
            addField("ContactEmail", "E-mail:", new TextEdit());
            addField("SortingKey", "Třídicí klíč:", new TextEdit());
            addField("Note", "Poznámka:", new MemoEdit()).Height = 60;
            this.userValuesControl1 = new UserValuesControl();
            this.userValuesControl1.Dock = DockStyle.Fill;
            this.userValuesControl1.Height = 200;
            this.userValuesControl1.DataChanged += new EventHandler(this.userValuesControl1_DataChanged);
            addRow("Uživatelské údaje:", this.userValuesControl1);
            this.btnAttachments = new SimpleButton();
            this.btnAttachments.Text = "Přílohy...";
            this.btnAttachments.Click += new EventHandler(this.btnAttachments_Click);
            addRow("", this.btnAttachments);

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
            buttons.Controls.Add(this.btnStorno);
            buttons.Controls.Add(this.btnOk);

            this.Controls.Add(this.panelFields);
            this.Controls.Add(buttons);
            this.Controls.Add(this.labelMain);
            this.dxErrorProvider1.ContainerControl = this;
            this.Name = "CustomerControl";
            this.Size = new Size(420, 520);
        }

        private void addRow(string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            this.panelFields.Controls.Add(label);
            this.panelFields.Controls.Add(control);
        }

        /// <summary>
        /// One labelled editor bound to the CustomerEdit property of the same name.
        /// </summary>
        private T addField<T>(string member, string caption, T edit) where T : BaseEdit
        {
            edit.Dock = DockStyle.Fill;
            edit.EnterMoveNextControl = true;
            edit.Enter += new EventHandler(this.edit_Enter);
            edit.Leave += new EventHandler(this.edit_Leave);
            Binding binding = edit.DataBindings.Add("EditValue", this.bindingSource1, member, true);
            binding.NullValue = null;
            // Under Mono a null value reaches the editor as DBNull and would come back as DBNull.
            binding.Parse += delegate(object s, ConvertEventArgs e) { if (e.Value is DBNull) e.Value = null; };
            binding.BindingComplete += new BindingCompleteEventHandler(this.binding_BindingComplete);
            addRow(caption, edit);
            return edit;
        }

        #region load and update
        public void NewObject(Customer customer)
        {
            LoadObjects(new Dictionary<int, Customer> { { 0, customer } });
            isNew = true;
            btnOk.Enabled = btnStorno.Enabled = true;
        }

        public void LoadObjects(Dictionary<int, Customer> customers)
        {
            isNew = false;
            this.customers = customers;
            ReloadData();
        }

        private void ReloadData()
        {
            isLoading = true;
            // The first customer seeds the edit and the rest are merged into it.
            Dictionary<int, Customer>.Enumerator e = customers.GetEnumerator();
            if (!e.MoveNext() || e.Current.Value == null)
            {
                return;
            }
            customerEdit = new CustomerEdit(e.Current.Value);
            while (e.MoveNext())
            {
                customerEdit.Merge(e.Current.Value);
            }
            this.textEditId.Enabled = !customerEdit.IsMultiple;
            this.labelMain.Text = " " + customerEdit.Text;
            this.labelMain.Appearance.Image = customerEdit.Icon;
            bindingSource1.DataSource = customerEdit;
            isLoading = false;
            changed = false;
            this.btnOk.Enabled = btnStorno.Enabled = false;
        }

        public void SaveObjects()
        {
            foreach (Customer customer in customers.Values)
            {
                customerEdit.Save(customer);
            }
            this.labelMain.Text = " " + customerEdit.Text;
            this.btnOk.Enabled = btnStorno.Enabled = false;
        }
        #endregion

        #region validation
        private void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            ErrorInfo errorInfo = new ErrorInfo();
            editValue = (e.Binding.Control as BaseEdit).EditValue;
            if (editValue == DBNull.Value)
            {
                editValue = null;
            }
            customerEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, errorInfo);
            this.dxErrorProvider1.SetError(e.Binding.Control, errorInfo.ErrorText, errorInfo.ErrorType);
            this.dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }

        /// <summary>
        /// Another customer with the same Id blocks the save; a multiple edit writes no Id.
        /// </summary>
        private void checkUniqueID()
        {
            if (customerEdit.IsMultiple || customerEdit.Id == null)
            {
                return;
            }
            Customer customer = customers.Values.First();
            NHibernateHelper.OpenSession();
            Customer found = CustomerDao.GetByIdText(customerEdit.Id.ToString());
            NHibernateHelper.CloseSession();
            if (found != null && found.uid != customer.uid)
            {
                this.dxErrorProvider1.SetError(this.textEditId, RevizeResources.GetString("TableViewControlWrongID"), ErrorType.Critical);
                this.dxErrorProvider1.SetIconAlignment(this.textEditId, ErrorIconAlignment.MiddleRight);
            }
        }
        #endregion

        #region event handling
        private void edit_Enter(object sender, EventArgs e)
        {
            editValue = (sender as BaseEdit).EditValue;
        }

        private void edit_Leave(object sender, EventArgs e)
        {
            BaseEdit b = sender as BaseEdit;
            if (!isLoading && b.EditValue != b.OldEditValue)
            {
                onDataChanged();
            }
        }

        private void userValuesControl1_DataChanged(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                onDataChanged();
            }
        }

        /// <summary>
        /// In table mode the host form owns saving, so the buttons stay as they are.
        /// </summary>
        private void onDataChanged()
        {
            changed = true;
            if (!tableMode)
            {
                this.btnOk.Enabled = btnStorno.Enabled = true;
            }
        }

        private void btnAttachments_Click(object sender, EventArgs e)
        {
            PopupEditForm popup = new PopupEditForm(RevizeResources.GetString("AttachmetsTitle"));
            AttachmentsControl attachments = new AttachmentsControl(Owner.Directory);
            attachments.IsMultiple = customerEdit.IsMultiple;
            popup.AddControl(attachments);
            popup.Data = customerEdit.Attachments;
            customerEdit.ownerDirectory = Owner.Directory;
            if (popup.ShowDialog() == DialogResult.OK)
            {
                customerEdit.Attachments = (ArrayList)popup.Data;
                onDataChanged();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bindingSource1.EndEdit();
            checkUniqueID();
            if (!this.dxErrorProvider1.HasErrors)
            {
                this.SaveObjects();
                this.OnChanged(new CustomerControlEventArgs(this.customers, this.isNew));
                this.isNew = false;
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
            }
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            // Cancel rebuilds the edit from the unchanged customers.
            ReloadData();
            this.CustomerCancelEdit(this, new CustomerControlEventArgs(this.customers, this.isNew));
        }
        #endregion

        #region IPopupEditControl
        public object GetDataObject()
        {
            this.tableMode = false;
            this.SaveObjects();
            return this.customers;
        }

        public void SetDataObject(object dataObject)
        {
            // The host form supplies its own OK and Cancel in table mode.
            this.btnOk.Visible = this.btnStorno.Visible = false;
            this.tableMode = true;
            this.LoadObjects((Dictionary<int, Customer>)dataObject);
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
