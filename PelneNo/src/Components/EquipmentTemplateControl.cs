/*
 * Edits one equipment template in a tabbed form. SetDataObject loads a template, or builds a new
 * one from an equipment record, and wraps it in an EquipmentTemplateEdit; ReloadData then binds
 * that wrapper to the editors through bindingSource1. While isLoading is true, the change handlers
 * ignore events raised by binding. After loading, user edits go through OnChanged, which enables
 * the OK and cancel buttons, sets the changed flag and raises TemplateChanged. OnOkClick pushes
 * pending edits, validates, saves into the template object and raises TemplateSave for a new
 * template or TemplateUpdate otherwise, while OnStornoClick reloads an existing template and
 * raises TemplateCancelEdit; errors from BindingComplete and the name check share
 * dxErrorProvider1, whose error state decides whether saving goes ahead.
 */
#region namespaces
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using PelneNo;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Events;
using PelneNo.Interfaces;
using PelneNo.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
#endregion

namespace PelneNo.Components
{
    public partial class EquipmentTemplateControl : DevExpress.XtraEditors.XtraUserControl, IPopupEditControl
    {
        /// <summary>
        /// Chooses the event by isNew and then clears the flag, so only the first save of a new
        /// template raises TemplateSave and every later save raises TemplateUpdate.
        /// </summary>
        protected virtual void OnSaveObject(EquipmentTemplateControlEventArgs e)
        {
            if (isNew)
            {
                if (TemplateSave != null)
                    TemplateSave(this, e);
                isNew = false;
            }
            else
                if (TemplateUpdate != null)
                    TemplateUpdate(this, e);
        }

        /// <summary>
        /// Single path for marking edit state: true enables OK and cancel and flags the control as
        /// changed, false disables both; TemplateChanged is raised either way so hosts can read
        /// ObjectChanged.
        /// </summary>
        private void OnChanged(bool status)
        {
            this.btnOk.Enabled = this.btnStorno.Enabled = status;
            changed = status;
            if (TemplateChanged != null)
                TemplateChanged(this, EventArgs.Empty);
        }
      
        #region data
        /// <summary>
        /// templateObject is the persistent entity that GetDataObject returns; templateEdit is the
        /// editable copy the editors bind to, and its values reach templateObject only through
        /// Save.
        /// </summary>
        EquipmentTemplate templateObject = null;
        EquipmentTemplateEdit templateEdit = null;

        bool isNew = false;
        /// <summary>
        /// Starts true so that events fired while InitializeComponent and InitBindings run, before
        /// any data is set, are ignored; SetDataObject clears it once loading is done.
        /// </summary>
        bool isLoading = true;
        bool changed = false;
        /// <summary>
        /// Scratch value written by both edit_Enter and binding_BindingComplete.
        /// </summary>
        object editValue = null;

        #endregion

        #region events
      
        public event EquipmentTemplateUpdateEventHandler TemplateUpdate;
        public event EquipmentTemplateSaveEventHandler TemplateSave;
        public event EquipmentTemplateCancelEditEventHandler TemplateCancelEdit;
        public event System.EventHandler TemplateChanged;

        #endregion

        #region constructors
        /// <summary>
        /// InitBindings must run after InitializeComponent because it adds bindings to the controls
        /// created there; IsMultiple is then set to false, overriding the true the designer
        /// assigns.
        /// </summary>
        public EquipmentTemplateControl()
        {
            InitializeComponent();
            InitBindings();
            this.attachmentsControl1.IsMultiple = false;
        }

        /// <summary>
        /// Write-only; hands the folder straight to the attachments control.
        /// </summary>
        public string TempPath
        {
            set { this.attachmentsControl1.Path = value; }
        }
        #endregion

        /// <summary>
        /// Nastavi datove vazby jednotlivych prvku k datovemu zdroji pro editaci
        /// </summary>
        private void InitBindings()
        {
            // Each editor gets exactly one binding, so the handlers can read DataBindings[0] to
            // learn which property a control edits. Bindings added without an update mode write
            // back on validation, whereas the wizard check box and report lookup write as soon as
            // their value changes.
            this.textEditTemplateName.DataBindings.Add("EditValue", this.bindingSource1, "TemplateName", true);
            this.textEditName.DataBindings.Add("EditValue", this.bindingSource1, "Name", true);
            this.textEditSortingKey.DataBindings.Add("EditValue", this.bindingSource1, "SortingKey", true);
            this.textEditInventoryNumber.DataBindings.Add("EditValue", this.bindingSource1, "InvertoryNumber", true);
            this.textEditSerialNumber.DataBindings.Add("EditValue", this.bindingSource1, "SerialNumber", true);
            this.textEditCordLength.DataBindings.Add("EditValue", this.bindingSource1, "CordLength", true);
            this.textEditInterval.DataBindings.Add("EditValue", this.bindingSource1, "RevisionInterval", true);

            this.comboBoxGroup.DataBindings.Add("EditValue", this.bindingSource1, "Group", true);
            this.comboBoxProtectionClass.DataBindings.Add("EditValue", this.bindingSource1, "ProtectionClass", true);
            this.comboBoxCategory.DataBindings.Add("EditValue", this.bindingSource1, "Category", true);
            this.comboBoxEquipmentClass.DataBindings.Add("EditValue", this.bindingSource1, "EquipmentClass", true);
            this.comboBoxConnectionMethod.DataBindings.Add("EditValue", this.bindingSource1, "ConnectionMethod", true);

            this.checkUseAsWizard.DataBindings.Add("EditValue", this.bindingSource1, "UseAsWizard", true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookUpDefaultReport.DataBindings.Add("EditValue", this.bindingSource1, "Report", true, DataSourceUpdateMode.OnPropertyChanged, null);

            // Walks every binding created above on the shared currency manager: a null NullValue
            // makes an empty editor mean null, and BindingComplete runs the per-field validation.
            foreach (System.Windows.Forms.Binding binding in this.BindingContext[this.bindingSource1].Bindings)
            {
                binding.NullValue = null;
                binding.BindingComplete += new BindingCompleteEventHandler(binding_BindingComplete);
            }

            // The child grids bind to list properties of the same source, so they follow it when
            // ReloadData assigns a new DataSource.
            this.userValuesControl1.DataSource = this.bindingSource1;
            this.userValuesControl1.DataMember = "UserValues";

            this.attachmentsControl1.DataSource = this.bindingSource1;
            this.attachmentsControl1.DataMember = "Attachments";
        }

        /// <summary>
        /// Naplni DropDown kolekci a pripojı vazby na atributy objektu
        /// </summary>
        /// <param name="data"></param>
        /// <param name="lookUp"></param>
        /// <param name="valueMember"></param>
        /// <param name="displayMember"></param>
        private void bindListToLookUp(IList data, LookUpEdit lookUp, string valueMember, string displayMember)
        {
            // ReloadData passes "uid" as the stored value and "Text" as the shown text of each
            // report.
            lookUp.Properties.DisplayMember = displayMember;
            lookUp.Properties.ValueMember = valueMember;
            lookUp.Properties.DataSource = data;
        }

        /// <summary>
        /// Naplni combo polozkami kolekce
        /// </summary>
        /// <param name="data"></param>
        /// <param name="comboBox"></param>
        private void bindListToComboBox(IList data, ComboBoxEdit comboBox)
        {
            // Clearing first keeps repeated reloads from duplicating items; the list's objects are
            // added as the items.
            comboBox.Properties.Items.Clear();            
            comboBox.Properties.Items.AddRange(data);
        }

        /// <summary>
        /// Napln combo hodnotami danych enumeraci
        /// </summary>
        /// <param name="type"></param>
        /// <param name="comboBox"></param>
        private void bindEnumToComboBox(Type type, ComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.Clear();
            string displayName;

            // Type.GetFields on an enum also returns the instance field value__ that holds the
            // underlying value, so it is skipped, and NotSet is shown as an empty entry; for
            // members NotSet, A, B the items are "", "A", "B".
            foreach (System.Reflection.FieldInfo fi in type.GetFields())
            {
                if (fi.Name != "value__")
                {
                    displayName = fi.Name != "NotSet" ? fi.Name : "";
                    comboBox.Properties.Items.Add(displayName);
                }
            }
        }

        private void ReloadData()
        {
            // The combo lists are refilled from the repository on each reload, before the binding
            // source is pointed at the new templateEdit.
            bindListToComboBox(RepositoryHelper.Repository.ProtectionClasses, this.comboBoxProtectionClass);
            bindListToComboBox(RepositoryHelper.Repository.Groups, this.comboBoxGroup); 
            bindListToComboBox(RepositoryHelper.Repository.Categories, this.comboBoxCategory); 
            bindListToComboBox(RepositoryHelper.Repository.EquipmentClasses, this.comboBoxEquipmentClass); 
            bindListToComboBox(RepositoryHelper.Repository.ConnectionMethods, this.comboBoxConnectionMethod);

            bindListToLookUp(ReportDao.FindAllPublic(), this.lookUpDefaultReport, "uid", "Text");

            // Copies the entity's values into the edit copy; OnStornoClick relies on this to
            // discard unsaved edits.
            this.templateEdit.Load(this.templateObject);
            this.labelMain.Text = " " + this.templateObject.TemplateName;

            this.measuredValuesControl1.SetDataObject(this.templateEdit.MeasuredValues);
            this.attachmentsControl1.SetDataObject(this.templateEdit.Attachments);

            // Assigning the data source last makes all bindings read the freshly loaded values
            // together.
            this.bindingSource1.DataSource = this.templateEdit;

            // A new template starts as changed with OK enabled, so it can be saved without edits;
            // an existing one starts unchanged.
            OnChanged(isNew);
        }

        #region Properties

        /// <summary>
        /// Both appearance properties only forward to the header panel and the outer panel.
        /// </summary>
        [DefaultValue(false)]
        [Category("Appearance")]
        public bool LabelVisible
        {
            get { return panelHeader.Visible; }
            set { panelHeader.Visible = value; }
        }

        [Category("Appearance"), DefaultValue(BorderStyles.NoBorder)]
        public BorderStyles ControlBorderStyle
        {
            get { return panel1.BorderStyle; }
            set { panel1.BorderStyle = value; }
        }

        #endregion



        #region Public methods

        public void SaveObject()
        {
            // SetDataObject closes the session it loaded the template in, so an existing template
            // is loaded again by uid when the current session does not hold it, before Save writes
            // to it.
            if (!this.isNew)
            {
                // pokud objekt neni v session, je nutne jej znovu nacist
                if (!NHibernateHelper.Session.Contains(this.templateObject))
                    this.templateObject = BrabeTroDao<EquipmentTemplate>.Load(this.templateObject.uid);
            }

            // The measured value and attachment controls keep their own lists, which are copied
            // back into templateEdit before Save.
            this.templateEdit.MeasuredValues = (IList)this.measuredValuesControl1.GetDataObject();
            this.templateEdit.Attachments = (IList)this.attachmentsControl1.GetDataObject();
            this.templateEdit.Save(this.templateObject);
            this.labelMain.Text = " " + this.templateObject.TemplateName;
            // Clears the changed state directly rather than through OnChanged, so no
            // TemplateChanged is raised here.
            this.btnOk.Enabled = this.btnStorno.Enabled = false;
            this.changed = false;
        }

        #endregion

        /// <summary>
        /// Compares the editor's current EditValue with its OldEditValue.
        /// </summary>
        private bool EditValueChanged(object sender)
        {
            BaseEdit edit = sender as BaseEdit;
            return edit.EditValue != edit.OldEditValue;
        }        
      
        

        /// <summary>
        /// Validates one field after each binding transfer: the value checked is SelectedIndex for
        /// combo boxes and EditValue for other editors, with DBNull turned into null, and
        /// templateEdit.GetPropertyError supplies the error text and type shown beside the control.
        /// </summary>
        void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            ErrorInfo errorInfo = new ErrorInfo();
            
            if (e.Binding.Control is ComboBoxEdit)
                editValue = (e.Binding.Control as ComboBoxEdit).SelectedIndex;
            else if (e.Binding.Control is BaseEdit)
                editValue = (e.Binding.Control as BaseEdit).EditValue;

            if (editValue == DBNull.Value)
                editValue = null;                        

            templateEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, errorInfo);

            dxErrorProvider1.SetError(e.Binding.Control, errorInfo.ErrorText, errorInfo.ErrorType);
            dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);

            // The category decides whether equipment class and group apply; a combo that gets
            // disabled also has its value cleared.
            if (e.Binding.BindingMemberInfo.BindingMember == "Category"){
                this.comboBoxEquipmentClass.Enabled = this.templateEdit.GetEquipmentClassEnabled();
                if (!this.comboBoxEquipmentClass.Enabled)
                    this.comboBoxEquipmentClass.EditValue = null;
                this.comboBoxGroup.Enabled = this.templateEdit.GetGroupEnabled();
                if (!this.comboBoxGroup.Enabled)
                    this.comboBoxGroup.EditValue = null;
                }
        }

        #region event handling

        private void edit_Enter(object sender, EventArgs e)
        {
            BaseEdit edit = sender as BaseEdit;
            editValue = edit.EditValue;
        }

        private void edit_Leave(object sender, EventArgs e)
        {
            // Does nothing during loading or when the editor's value equals its OldEditValue.
            if (isLoading || !EditValueChanged(sender))
                return;
                        
            // The interval is written into templateEdit first so RevisionIntervalChanged sees the
            // new value, and the group is read back because that call may change it; isLoading
            // stays true meanwhile so the group combo's SelectedIndexChanged from ReadValue
            // returns early instead of re-entering.
            if ((sender as BaseEdit).DataBindings[0].BindingMemberInfo.BindingMember == "RevisionInterval")
            {
                this.isLoading = true;
                this.textEditInterval.DataBindings["EditValue"].WriteValue();
                this.templateEdit.RevisionIntervalChanged();
                this.comboBoxGroup.DataBindings["EditValue"].ReadValue();
                this.isLoading = false;
            }
            OnChanged(true);
        }

        private void lookUp_EditValueChanged(object sender, EventArgs e)
        {
            if (isLoading || !EditValueChanged(sender))
                return;                        

            if ((sender as BaseEdit).DataBindings[0].BindingMemberInfo.BindingMember == "EquipmentClass")
            {
                this.isLoading = true;

                this.comboBoxEquipmentClass.DataBindings["EditValue"].WriteValue();
                this.templateEdit.EquipmentClassChanged();
                this.textEditInterval.DataBindings["EditValue"].ReadValue();
                this.isLoading = false;
            }
            OnChanged(true);
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoading)
                return;

            // Mirror of the interval case: the group is written, GroupChanged runs and the
            // interval is read back. There is no old/new comparison here, so any index change
            // outside loading marks the template changed.
            if ((sender as BaseEdit).DataBindings[0].BindingMemberInfo.BindingMember == "Group")
            {
                this.isLoading = true;

                this.comboBoxGroup.DataBindings["EditValue"].WriteValue();
                this.templateEdit.GroupChanged();
                this.textEditInterval.DataBindings["EditValue"].ReadValue();
                this.isLoading = false;
            }
            OnChanged(true);
        }



        #endregion

        #region IPopupEditControl Member

        public object GetDataObject()
        {
            // May be a different instance from the one passed in, since SetDataObject and
            // SaveObject can reload it by uid.
            return templateObject;
        }

        public void SetDataObject(object dataObject, bool isNewObject)
        {
            // Set before anything is bound so binding events during the load do not mark the
            // template changed.
            this.isLoading = true;
            this.isNew = isNewObject;
            NHibernateHelper.OpenSession();
            this.xtraTabControl1.SelectedTabPage = this.tabBasic;
            
            // An EquipmentTemplate is edited directly, an existing one being reloaded by uid in
            // the session just opened; any other object is taken as an Equipment from which a new
            // template is built.
            if (dataObject is EquipmentTemplate)
            {
                this.templateObject = (EquipmentTemplate)dataObject;
                if (!this.isNew)
                    this.templateObject = BrabeTroDao<EquipmentTemplate>.Load(this.templateObject.uid);
            }
            else
            {
                // novy template
                this.templateObject = new EquipmentTemplate(RevizeResources.GetString("TemplateTitle") + " " + Guid.NewGuid().ToString().Substring(1, 5));
                // The new name is the resource title plus five characters of a fresh Guid starting
                // at index 1, e.g. "f2504" from a Guid beginning "3f2504e0"; fields come from the
                // reloaded equipment and measured values from its last revision, if there is one.
                Equipment eqFromLoad = BrabeTroDao<Equipment>.Load((dataObject as Equipment).uid);
                EquipmentDao.Copy(eqFromLoad, templateObject);
                if (eqFromLoad.LastRevision != null)
                {
                    foreach (MeasuredValue mv in eqFromLoad.LastRevision.Values.Values)
                    {
                        templateObject.AddValue(mv);
                    }
                }
            }
            this.templateEdit = new EquipmentTemplateEdit(this.templateObject);

            NHibernateHelper.CloseSession();
            this.ReloadData();
            this.isLoading = false;
        }

        public void SetDataObject(object dataObject)
        {
            SetDataObject(dataObject, false);
        }

        public bool ObjectChanged
        {
            get { return changed; }
        }

        #endregion

        /// <summary>
        /// Skipped when IsMultiple is set; otherwise the database is queried only when a name is
        /// set and the template is new or renamed. A match that is a different object sets a
        /// critical error, which makes HasErrors stop the save in OnOkClick.
        /// </summary>
        private void checkUniqueID()
        {
            if (templateEdit.IsMultiple)
                return;

            if (templateEdit.TemplateName != null && (isNew || !templateEdit.TemplateName.Equals(templateObject.TemplateName)))
            {
                EquipmentTemplate eq = EquipmentTemplateDao.FindByName(templateEdit.TemplateName.ToString());
                NHibernateHelper.CloseSession();
                if (eq != null && eq != templateObject)
                {
                    dxErrorProvider1.SetError(this.textEditTemplateName, RevizeResources.GetString("TemplateNameNotUnique"), ErrorType.Critical);
                    dxErrorProvider1.SetIconAlignment(this.textEditTemplateName, ErrorIconAlignment.MiddleRight);
                }
            }
        }

        public bool OnOkClick()
        {
            // EndEdit pushes values still held in the editors into templateEdit before anything is
            // checked.
            this.bindingSource1.EndEdit();

            // Keeps OK and cancel enabled so the user can retry if validation fails; SaveObject
            // disables them on success.
            OnChanged(true);

            checkUniqueID();

            if (!this.dxErrorProvider1.HasErrors)
            {
                SaveObject();
                // The arguments capture isNew before OnSaveObject clears it, so TemplateSave
                // handlers see true on the first save.
                OnSaveObject(new EquipmentTemplateControlEventArgs(this.templateObject, this.isNew));                
                this.isNew = false;
                return true;
            }
            else
            {                
                DevExpress.XtraEditors.XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"));
                return false;
            }
        }

        public bool OnStornoClick()
        {
            // An existing template is reset by reloading templateEdit from the unchanged entity; a
            // new one is left as it is. The method always returns true.
            if (!this.isNew)
                ReloadData();

            if (TemplateCancelEdit != null)
                TemplateCancelEdit(this, new EquipmentTemplateControlEventArgs(templateObject, isNew));

            return true;
            
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OnOkClick();
        }

        private void btnStorno_Click(object sender, EventArgs e)
        {
            OnStornoClick();
        }

        #region event handling

        /// <summary>
        /// Unlike the handlers below, this one does not check isLoading.
        /// </summary>
        private void measuredValuesControl1_ValuesChanged(object sender, EventArgs e)
        {
            OnChanged(true);
        }

        private void checkUseAsWizard_EditValueChanged(object sender, EventArgs e)
        {
            if (this.isLoading)
                return;
        }

        private void checkUseAsWizard_Modified(object sender, EventArgs e)
        {
            if (this.isLoading)
                return;
            OnChanged(true);
        }

        /// <summary>
        /// Edits in the child user values and attachment controls count as changes only outside
        /// loading.
        /// </summary>
        private void userValuesControl1_DataChanged(object sender, EventArgs e)
        {
            if (this.isLoading)
                return;
            OnChanged(true);
        }

        private void attachmentsControl1_DataChanged(object sender, EventArgs e)
        {
            if (this.isLoading)
                return;
            OnChanged(true);
        }
        #endregion

    }
}
