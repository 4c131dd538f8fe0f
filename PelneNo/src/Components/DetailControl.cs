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
using PelneNo.Interfaces;

namespace PelneNo.Components
{
    /// <summary>
    /// Detail editor of one or several objects, as PlaceControl is for places: the edits go to
    /// one merged edit object and are written to every object on OK. CustomerControl and
    /// EquipmentControl add their fields, events and extra parts.
    /// </summary>
    public abstract class DetailControl<T, TBase, TEdit> : XtraUserControl, IPopupEditControl
        where T : TBase, IVersionedObject
        where TEdit : BaseEdit<TBase>
    {
        #region members
        private bool isLoading = true;
        protected Dictionary<int, T> objects;
        protected TEdit edit;
        protected bool isNew;
        private bool tableMode;
        private bool changed;
        private ChildForm owner;
        private readonly DataSourceUpdateMode updateMode;

        private System.ComponentModel.IContainer components;
        protected LabelControl labelMain;
        protected TableLayoutPanel panelFields;
        protected TextEdit textEditId;
        protected UserValuesControl userValuesControl1;
        protected SimpleButton btnOk;
        protected SimpleButton btnStorno;
        private DXErrorProvider dxErrorProvider1;
        private BindingSource bindingSource1;
        #endregion

        protected DetailControl(Image icon, float captionWidth, DataSourceUpdateMode updateMode)
        {
            this.updateMode = updateMode;
            this.components = new System.ComponentModel.Container();
            this.dxErrorProvider1 = new DXErrorProvider(this.components);
            this.bindingSource1 = new BindingSource(this.components);
            this.bindingSource1.DataSource = typeof(TEdit);

            this.labelMain = new LabelControl();
            this.labelMain.Appearance.BackColor = Color.Gray;
            this.labelMain.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelMain.Appearance.ForeColor = Color.White;
            this.labelMain.Appearance.Image = icon;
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
            this.panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, captionWidth));
            this.panelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.panelFields.Dock = DockStyle.Fill;

            this.userValuesControl1 = new UserValuesControl();
            this.userValuesControl1.Dock = DockStyle.Fill;
            this.userValuesControl1.DataChanged += new EventHandler(this.edit_Changed);

            this.btnStorno = new SimpleButton();
            this.btnStorno.Text = "Storno";
            this.btnStorno.Click += new EventHandler(this.btnStorno_Click);
            this.btnOk = new SimpleButton();
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
        }

        /// <summary>Lays out the body under the title, with Storno, OK and the given buttons at the bottom.</summary>
        protected void Compose(Control body, params Control[] moreButtons)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            buttons.Controls.AddRange(new Control[] { this.btnStorno, this.btnOk }.Concat(moreButtons).ToArray());

            this.Controls.Add(body);
            this.Controls.Add(buttons);
            this.Controls.Add(this.labelMain);
            this.dxErrorProvider1.ContainerControl = this;
            userValuesControl1.DataSource = bindingSource1;
            userValuesControl1.DataMember = "UserValues";
        }

        /// <summary>A button that shows the attachments of the edited objects.</summary>
        protected SimpleButton AttachmentsButton()
        {
            SimpleButton button = new SimpleButton();
            button.Text = "Přílohy...";
            button.Click += new EventHandler(this.btnAttachments_Click);
            return button;
        }

        public ChildForm Owner
        {
            get { return (this.ParentForm is ChildForm) ? this.ParentForm as ChildForm : owner; }
            set { owner = value; }
        }

        #region what the panes add
        protected abstract TEdit CreateEdit(T first);
        protected abstract object EditId { get; }
        protected abstract T FindById(string id);
        protected abstract IList EditAttachments { get; set; }
        /// <summary>Raises the pane's save (new object) or update event.</summary>
        protected abstract void RaiseChanged();
        protected abstract void RaiseCancelEdit();

        /// <summary>Fills the pane's own parts from the new edit, before it is bound.</summary>
        protected virtual void LoadParts() { }
        /// <summary>Takes the pane's own parts into the edit, before it is saved.</summary>
        protected virtual void SaveParts() { }
        protected virtual void AttachmentsOpening(string directory) { }
        /// <summary>Merges one more object into the edit; a pane whose edit has overloads for T calls them.</summary>
        protected virtual void Merge(T obj) { edit.Merge(obj); }
        /// <summary>Writes the edit to one object; a pane whose edit has overloads for T calls them.</summary>
        protected virtual void Save(T obj) { edit.Save(obj); }
        #endregion

        protected void addRow(string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            // Each caption and its control take a row of their own.
            this.panelFields.Controls.Add(label, 0, this.panelFields.RowCount);
            this.panelFields.Controls.Add(control, 1, this.panelFields.RowCount++);
        }

        /// <summary>
        /// One labelled editor bound to the edit's property of the same name.
        /// </summary>
        protected TControl addField<TControl>(string member, string caption, TControl control) where TControl : BaseEdit
        {
            control.Dock = DockStyle.Fill;
            control.EnterMoveNextControl = true;
            control.Leave += new EventHandler(this.edit_Leave);
            Binding binding = control.DataBindings.Add("EditValue", this.bindingSource1, member, true, updateMode);
            binding.NullValue = null;
            // Under Mono a null value reaches the editor as DBNull and would come back as DBNull.
            binding.Parse += delegate(object s, ConvertEventArgs e) { if (e.Value is DBNull) e.Value = null; };
            binding.BindingComplete += new BindingCompleteEventHandler(this.binding_BindingComplete);
            addRow(caption, control);
            return control;
        }

        #region load and update
        public void NewObject(T obj)
        {
            LoadObjects(new Dictionary<int, T> { { 0, obj } });
            isNew = true;
            btnOk.Enabled = btnStorno.Enabled = true;
        }

        public void LoadObjects(Dictionary<int, T> objects)
        {
            isNew = false;
            this.objects = objects;
            ReloadData();
        }

        private void ReloadData()
        {
            isLoading = true;
            // The first object seeds the edit and the rest are merged into it.
            Dictionary<int, T>.Enumerator e = objects.GetEnumerator();
            if (!e.MoveNext() || e.Current.Value == null)
            {
                return;
            }
            edit = CreateEdit(e.Current.Value);
            while (e.MoveNext())
            {
                Merge(e.Current.Value);
            }
            LoadParts();
            this.textEditId.Enabled = !edit.IsMultiple;
            this.labelMain.Text = " " + edit.Text;
            this.labelMain.Appearance.Image = edit.Icon;
            bindingSource1.DataSource = edit;
            isLoading = false;
            changed = false;
            this.btnOk.Enabled = btnStorno.Enabled = false;
        }

        public void SaveObjects()
        {
            SaveParts();
            foreach (T obj in objects.Values)
            {
                Save(obj);
            }
            this.labelMain.Text = " " + edit.Text;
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
            edit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, errorInfo);
            this.dxErrorProvider1.SetError(e.Binding.Control, errorInfo.ErrorText, errorInfo.ErrorType);
            this.dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }

        /// <summary>
        /// Another object with the same Id blocks the save; a multiple edit writes no Id.
        /// </summary>
        private void checkUniqueID()
        {
            if (edit.IsMultiple || EditId == null)
            {
                return;
            }
            T first = objects.Values.First();
            NHibernateHelper.OpenSession();
            T found = FindById(EditId.ToString());
            NHibernateHelper.CloseSession();
            if (found != null && found.uid != first.uid)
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
        protected void edit_Changed(object sender, EventArgs e)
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
            attachments.IsMultiple = edit.IsMultiple;
            popup.AddControl(attachments);
            popup.Data = EditAttachments;
            AttachmentsOpening(Owner.Directory);
            if (popup.ShowDialog() == DialogResult.OK)
            {
                EditAttachments = (ArrayList)popup.Data;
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
                this.RaiseChanged();
                this.isNew = false;
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
            }
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            // Cancel rebuilds the edit from the unchanged objects.
            ReloadData();
            this.RaiseCancelEdit();
        }
        #endregion

        #region IPopupEditControl
        public object GetDataObject()
        {
            this.tableMode = false;
            this.SaveObjects();
            return this.objects;
        }

        public void SetDataObject(object dataObject)
        {
            // The host form supplies its own OK and Cancel in table mode.
            this.btnOk.Visible = this.btnStorno.Visible = false;
            this.tableMode = true;
            this.LoadObjects((Dictionary<int, T>)dataObject);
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
            // F2 saves while OK is enabled; only its key-down message (WM_KEYDOWN, 0x0100) counts,
            // not a typed character of the same code.
            if (m.Msg == 0x0100 && m.WParam == (IntPtr)Keys.F2 && btnOk.Enabled)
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
