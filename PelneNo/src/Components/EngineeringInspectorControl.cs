/*
 * Edits an inspector's name, license number and contact details in six text editors. The editors
 * are bound through bindingSource1 to an InspectorEdit wrapper, not to the EngineeringInspector
 * itself. SetDataObject or LoadObject must run first, because it creates the wrapper that the
 * validation handler and the save methods use. Each completed binding asks the wrapper for that
 * property's error and shows it beside the editor. OnOkClick commits pending edits and passes only
 * when the error provider holds no errors. GetDataObject then copies the wrapper's values back
 * into an inspector, which is a newly made private one in global mode.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PelneNo.Dao;
using PelneNo.BussinessObjects;

namespace PelneNo.Components
{
    /// <summary>
    /// Rolovaci menu pro parametry zkousejiciho - inspektora
    /// </summary>
    public class EngineeringInspectorControl : DevExpress.XtraEditors.XtraUserControl, PelneNo.Interfaces.IPopupEditControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit boxLicNum;
        private DevExpress.XtraEditors.TextEdit boxSecondName;
        private DevExpress.XtraEditors.TextEdit boxFirstName;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.TextEdit emailTextBox;
        private DevExpress.XtraEditors.TextEdit faxTextBox;
        private DevExpress.XtraEditors.TextEdit telephoneTextBox;
        /// <summary>
        /// The inspector given to LoadObject, which GetDataObject replaces with a new object in
        /// global mode.
        /// </summary>
        private EngineeringInspector inspectorObject;
        private InspectorEdit inspectorEdit;
        /// <summary>
        /// Kept between binding events, so a control that is not a BaseEdit is checked against the
        /// last value seen.
        /// </summary>
        private object editValue;
        /// <summary>
        /// When true, results go to a new private inspector instead of the loaded one.
        /// </summary>
        private bool globalMode;

        /// <summary> 
        /// Uvolni vsechny pouzite prostredky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat 
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label licLabel;
            System.Windows.Forms.Label secondNameLabel;
            System.Windows.Forms.Label nameLabel;
            System.Windows.Forms.Label emailLabel;
            System.Windows.Forms.Label faxLabel;
            System.Windows.Forms.Label telephoneLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EngineeringInspectorControl));
            this.boxLicNum = new DevExpress.XtraEditors.TextEdit();
            this.boxSecondName = new DevExpress.XtraEditors.TextEdit();
            this.boxFirstName = new DevExpress.XtraEditors.TextEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.emailTextBox = new DevExpress.XtraEditors.TextEdit();
            this.faxTextBox = new DevExpress.XtraEditors.TextEdit();
            this.telephoneTextBox = new DevExpress.XtraEditors.TextEdit();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            licLabel = new System.Windows.Forms.Label();
            secondNameLabel = new System.Windows.Forms.Label();
            nameLabel = new System.Windows.Forms.Label();
            emailLabel = new System.Windows.Forms.Label();
            faxLabel = new System.Windows.Forms.Label();
            telephoneLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.boxLicNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxSecondName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxFirstName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telephoneTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // licLabel
            // 
            resources.ApplyResources(licLabel, "licLabel");
            licLabel.Name = "licLabel";
            // 
            // secondNameLabel
            // 
            resources.ApplyResources(secondNameLabel, "secondNameLabel");
            secondNameLabel.Name = "secondNameLabel";
            // 
            // nameLabel
            // 
            resources.ApplyResources(nameLabel, "nameLabel");
            nameLabel.Name = "nameLabel";
            // 
            // boxLicNum
            // 
            this.boxLicNum.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxLicNum, "boxLicNum");
            this.boxLicNum.Name = "boxLicNum";
            // 
            // boxSecondName
            // 
            this.boxSecondName.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxSecondName, "boxSecondName");
            this.boxSecondName.Name = "boxSecondName";
            // 
            // boxFirstName
            // 
            this.boxFirstName.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxFirstName, "boxFirstName");
            this.boxFirstName.Name = "boxFirstName";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // emailLabel
            // 
            resources.ApplyResources(emailLabel, "emailLabel");
            emailLabel.Name = "emailLabel";
            // 
            // emailTextBox
            // 
            this.emailTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.emailTextBox, "emailTextBox");
            this.emailTextBox.Name = "emailTextBox";
            // 
            // faxLabel
            // 
            resources.ApplyResources(faxLabel, "faxLabel");
            faxLabel.Name = "faxLabel";
            // 
            // faxTextBox
            // 
            this.faxTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.faxTextBox, "faxTextBox");
            this.faxTextBox.Name = "faxTextBox";
            // 
            // telephoneLabel
            // 
            resources.ApplyResources(telephoneLabel, "telephoneLabel");
            telephoneLabel.Name = "telephoneLabel";
            // 
            // telephoneTextBox
            // 
            this.telephoneTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.telephoneTextBox, "telephoneTextBox");
            this.telephoneTextBox.Name = "telephoneTextBox";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(PelneNo.BussinessObjects.InspectorEdit);
            // 
            // EngineeringInspectorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(emailLabel);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(faxLabel);
            this.Controls.Add(this.faxTextBox);
            this.Controls.Add(telephoneLabel);
            this.Controls.Add(this.telephoneTextBox);
            this.Controls.Add(licLabel);
            this.Controls.Add(this.boxLicNum);
            this.Controls.Add(secondNameLabel);
            this.Controls.Add(this.boxSecondName);
            this.Controls.Add(nameLabel);
            this.Controls.Add(this.boxFirstName);
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "EngineeringInspectorControl";
            ((System.ComponentModel.ISupportInitialize)(this.boxLicNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxSecondName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxFirstName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telephoneTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public EngineeringInspectorControl()
        {
            InitializeComponent();

            InitBindings();
        }

        /// <summary>
        /// Chained to the parameterless constructor so the components and bindings exist before the
        /// flag is set.
        /// </summary>
        public EngineeringInspectorControl(bool globalMode) :this()
        {
            this.globalMode = globalMode;
        }

        [System.ComponentModel.Category("Behavior")]
        public bool GlobalMode
        {
            get { return globalMode; }
            set { globalMode = value; }
        }

        private void InitBindings()
        {
            // Each editor's EditValue maps to the wrapper property of the named field, with
            // formatting enabled.
            this.boxFirstName.DataBindings.Add("EditValue", this.bindingSource1, "FirstName", true);
            this.boxSecondName.DataBindings.Add("EditValue", this.bindingSource1, "SecondName", true);
            this.boxLicNum.DataBindings.Add("EditValue", this.bindingSource1, "LicenseNumber", true);
            this.telephoneTextBox.DataBindings.Add("EditValue", this.bindingSource1, "ContactTelephone", true);
            this.faxTextBox.DataBindings.Add("EditValue", this.bindingSource1, "ContactFax", true);
            this.emailTextBox.DataBindings.Add("EditValue", this.bindingSource1, "ContactEmail", true);

            // Hooks the validation handler onto the bindings managed for bindingSource1, so a
            // committed field gets checked.
            foreach (Binding b in BindingContext[bindingSource1].Bindings)
            {
                b.BindingComplete += new BindingCompleteEventHandler(binding_BindingComplete);
            }
        }

        /// <summary>
        /// Runs after a binding transfers a value; inspectorEdit must already have been created by
        /// LoadObject.
        /// </summary>
        void binding_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            var err=new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
       
            if (e.Binding.Control is BaseEdit)
                editValue=(e.Binding.Control as BaseEdit).EditValue;

           // Empty editors report DBNull, so the wrapper is handed null instead.
           if(editValue==DBNull.Value)
               editValue=null;

            inspectorEdit.GetPropertyError(e.Binding.BindingMemberInfo.BindingMember, editValue, err);
            // Set from whatever the wrapper reported, so an editor's error is replaced on each
            // check.
            this.dxErrorProvider1.SetError(e.Binding.Control, err.ErrorText, err.ErrorType);
            dxErrorProvider1.SetIconAlignment(e.Binding.Control, ErrorIconAlignment.MiddleRight);
        }


        public void LoadObject(EngineeringInspector insp)
        {
            inspectorObject = insp;
            inspectorEdit = new InspectorEdit(inspectorObject);
            // An instance replaces the design-time type set in InitializeComponent, so the editors
            // now show and write to this wrapper.
            bindingSource1.DataSource = inspectorEdit;

            dxErrorProvider1.ContainerControl = this;            
        }

        public void SaveObject()
        {
              
            // Copies the edited values from the wrapper into inspectorObject.
            inspectorEdit.Save(inspectorObject);
        }

        public void SaveObjectTo(PelneNo.Dao.EngineeringInspector targetObject)
        {
            // Writes into the caller's object and leaves inspectorObject untouched.
            inspectorEdit.Save(targetObject);
        }


        #region IPopupEditControl Members

        public object GetDataObject()
        {
            // Global mode builds a new private inspector, so the loaded object is not written to.
            if(globalMode)
            {
                this.inspectorObject = new EngineeringInspector();
                this.inspectorObject.IsPrivate = true;
            }
          
            // Runs after the global-mode swap, so the values land in whichever object is returned.
            SaveObject();
            return inspectorObject;
        }

        public void SetDataObject(object dataObject)
        {
            LoadObject((EngineeringInspector)dataObject);
        }

        public bool ObjectChanged
        {
            get { throw new NotSupportedException(); }
        }

        public bool OnOkClick()
        {
            // Commits pending edits in the binding source before the error state is read.
            bindingSource1.EndEdit();
            if (!this.dxErrorProvider1.HasErrors)
            {
                // The modified date is set only when every field passes validation; on failure the
                // user stays in the dialog. In global mode GetDataObject fills a new inspector, dated
                // when it is made, and the loaded one is left unchanged.
                if (!globalMode)
                    inspectorObject.ModifiedDate = DateTime.Now;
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
            // Cancel needs no checks, and nothing is written back here.
            return true;
        }

        #endregion
    }
}
