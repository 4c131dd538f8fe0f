/*
 * Edits a Supplier through a SupplierEdit copy that is bound to eleven text editors. Each time a
 * binding completes, the value is checked with SupplierEdit.GetPropertyError and the result is
 * shown in the error provider. supplierEdit is set only by LoadObject (or SetDataObject), so one
 * of them must run before any binding completes or anything is saved. OnOkClick commits pending
 * edits and refuses while errors remain. GetDataObject then copies the edited fields into the
 * loaded supplier, or in global mode into a new private one.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using PelneNo.BussinessObjects;
using PelneNo.Dao;
using PelneNo.Interfaces;

namespace PelneNo.Components
{
    public partial class SupplierControl : DevExpress.XtraEditors.XtraUserControl, IPopupEditControl
    {
        /// <summary>
        /// Supplier passed to LoadObject; in global mode GetDataObject replaces it with a newly
        /// created supplier.
        /// </summary>
        private Supplier supplierObject;
        /// <summary>
        /// Editable copy that the editors bind to; changes reach a Supplier only through Save.
        /// </summary>
        private SupplierEdit supplierEdit;
        /// <summary>
        /// Last value read from a bound editor in binding_BindingComplete, with DBNull already
        /// turned into null.
        /// </summary>
        private object editValue;
        private bool globalMode;
        
        public SupplierControl()
        {
            InitializeComponent();
            InitBindings();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the editors and bindings exist before the
        /// mode is set.
        /// </summary>
        public SupplierControl(bool globalMode) : this()
        {
            this.globalMode = globalMode;
        }

        [System.ComponentModel.Category("Behavior")]
        public bool GlobalMode
        {
            get{ return globalMode; }
            set{ globalMode = value;}
        }

        /// <summary>
        /// The final true enables formatting, so each editor shows the SupplierEdit property
        /// converted to text.
        /// </summary>
        private void InitBindings()
        {
            firmTextBox.DataBindings.Add("EditValue", bindingSource1, "Firm", true);
            firstNameTextBox.DataBindings.Add("EditValue", bindingSource1, "FirstName", true);
            iCOTextBox.DataBindings.Add("EditValue", bindingSource1, "ICO", true);
            dICTextBox.DataBindings.Add("EditValue", bindingSource1, "DIC", true);
            secondNameTextBox.DataBindings.Add("EditValue", bindingSource1, "SecondName", true);
            streetTextBox.DataBindings.Add("EditValue", bindingSource1, "AddressStreet", true);
            cityTextBox.DataBindings.Add("EditValue", bindingSource1, "AddressCity", true);
            postcodeTextBox.DataBindings.Add("EditValue", bindingSource1, "AddressPostcode", true);
            telephoneTextBox.DataBindings.Add("EditValue", bindingSource1, "ContactTelephone", true);
            faxTextBox.DataBindings.Add("EditValue", bindingSource1, "ContactFax", true);
            emailTextBox.DataBindings.Add("EditValue", bindingSource1, "ContactEmail", true);

            // Every binding added above uses bindingSource1, so this loop attaches the validation
            // handler to each of the eleven.
            foreach (Binding b in BindingContext[bindingSource1].Bindings)
            {
                b.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(binding_BindingComplete);
            }
        }

        private void binding_BindingComplete(object sender, System.Windows.Forms.BindingCompleteEventArgs e)
        {
            ErrorInfo errorInfo = new ErrorInfo();

            if (e.Binding.Control is BaseEdit)
            {
                editValue = (e.Binding.Control as BaseEdit).EditValue;
            }
            // An empty editor can yield DBNull; the business object is given null instead.
            if (editValue == DBNull.Value)
            {
                editValue = null;
            }
            // validate the value through the SupplierEdit business object
            supplierEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, errorInfo);

            dxErrorProvider1.SetError(e.Binding.Control, errorInfo.ErrorText, errorInfo.ErrorType);
            dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }

        public void LoadObject(Supplier supplier)
        {
            supplierObject = supplier;
            // A new SupplierEdit on each load discards earlier unsaved edits, and repointing the
            // binding source refreshes all editors.
            supplierEdit = new SupplierEdit(supplierObject);
            this.bindingSource1.DataSource = supplierEdit;
            dxErrorProvider1.ContainerControl = this;
        }

        private void SaveObject()
        {
            supplierEdit.Save(supplierObject);
        }

        public void SaveObjectTo(Supplier targetObject)
        {
            supplierEdit.Save(targetObject);
        }


        #region IPopupEditControl Members

        /// <summary>
        /// In global mode the edits go into a new supplier marked private, leaving the loaded one
        /// unchanged.
        /// </summary>
        public object GetDataObject()
        {
            if(globalMode)
            {
                supplierObject = new Supplier();
                supplierObject.IsPrivate = true;
            }

            SaveObject();
            return supplierObject;
        }

        public void SetDataObject(object dataObject)
        {
            LoadObject((Supplier)dataObject);
        }

        public bool ObjectChanged
        {
            // Throws on every read, so callers must not use this property.
            get { throw new NotSupportedException(); }
        }

        public bool OnOkClick()
        {
            // Commits pending edits before the error check, so HasErrors reflects the latest
            // values.
            bindingSource1.EndEdit();

            if (!dxErrorProvider1.HasErrors)
            {
                // ModifiedDate is set here, but the fields are copied only when GetDataObject or
                // SaveObjectTo runs. In global mode GetDataObject fills a new supplier, dated when
                // it is made, and the loaded one is left unchanged.
                if (!globalMode)
                    supplierObject.ModifiedDate = DateTime.Now;
                return true;
            }
            else
            {
                XtraMessageBox.Show(RevizeResources.GetString("ErrorCouldNotSaveRepair"), "BrabeTro");
                return false;                    
            }
        }

        public bool OnStornoClick()
        {
            // Cancel is always accepted and nothing is saved.
            return true;
        }

        #endregion
    }
}
