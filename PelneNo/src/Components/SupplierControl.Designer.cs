namespace PelneNo.Components
{
    partial class SupplierControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.TextEdit dICTextBox;
        private DevExpress.XtraEditors.TextEdit firmTextBox;
        private DevExpress.XtraEditors.TextEdit firstNameTextBox;
        private DevExpress.XtraEditors.TextEdit iCOTextBox;
        private DevExpress.XtraEditors.TextEdit secondNameTextBox;
        private DevExpress.XtraEditors.TextEdit cityTextBox;
        private DevExpress.XtraEditors.TextEdit postcodeTextBox;
        private DevExpress.XtraEditors.TextEdit streetTextBox;
        private DevExpress.XtraEditors.TextEdit emailTextBox;
        private DevExpress.XtraEditors.TextEdit faxTextBox;
        private DevExpress.XtraEditors.TextEdit telephoneTextBox;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;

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
            System.Windows.Forms.Label dICLabel;
            System.Windows.Forms.Label firmLabel;
            System.Windows.Forms.Label firstNameLabel;
            System.Windows.Forms.Label iCOLabel;
            System.Windows.Forms.Label secondNameLabel;
            System.Windows.Forms.Label cityLabel;
            System.Windows.Forms.Label postcodeLabel;
            System.Windows.Forms.Label streetLabel;
            System.Windows.Forms.Label emailLabel;
            System.Windows.Forms.Label faxLabel;
            System.Windows.Forms.Label telephoneLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupplierControl));
            this.dICTextBox = new DevExpress.XtraEditors.TextEdit();
            this.firmTextBox = new DevExpress.XtraEditors.TextEdit();
            this.firstNameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.iCOTextBox = new DevExpress.XtraEditors.TextEdit();
            this.secondNameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.cityTextBox = new DevExpress.XtraEditors.TextEdit();
            this.postcodeTextBox = new DevExpress.XtraEditors.TextEdit();
            this.streetTextBox = new DevExpress.XtraEditors.TextEdit();
            this.emailTextBox = new DevExpress.XtraEditors.TextEdit();
            this.faxTextBox = new DevExpress.XtraEditors.TextEdit();
            this.telephoneTextBox = new DevExpress.XtraEditors.TextEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            dICLabel = new System.Windows.Forms.Label();
            firmLabel = new System.Windows.Forms.Label();
            firstNameLabel = new System.Windows.Forms.Label();
            iCOLabel = new System.Windows.Forms.Label();
            secondNameLabel = new System.Windows.Forms.Label();
            cityLabel = new System.Windows.Forms.Label();
            postcodeLabel = new System.Windows.Forms.Label();
            streetLabel = new System.Windows.Forms.Label();
            emailLabel = new System.Windows.Forms.Label();
            faxLabel = new System.Windows.Forms.Label();
            telephoneLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dICTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iCOTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cityTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.postcodeTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telephoneTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // dICLabel
            // 
            resources.ApplyResources(dICLabel, "dICLabel");
            dICLabel.Name = "dICLabel";
            // 
            // firmLabel
            // 
            resources.ApplyResources(firmLabel, "firmLabel");
            firmLabel.Name = "firmLabel";
            // 
            // firstNameLabel
            // 
            resources.ApplyResources(firstNameLabel, "firstNameLabel");
            firstNameLabel.Name = "firstNameLabel";
            // 
            // iCOLabel
            // 
            resources.ApplyResources(iCOLabel, "iCOLabel");
            iCOLabel.Name = "iCOLabel";
            // 
            // secondNameLabel
            // 
            resources.ApplyResources(secondNameLabel, "secondNameLabel");
            secondNameLabel.Name = "secondNameLabel";
            // 
            // cityLabel
            // 
            resources.ApplyResources(cityLabel, "cityLabel");
            cityLabel.Name = "cityLabel";
            // 
            // postcodeLabel
            // 
            resources.ApplyResources(postcodeLabel, "postcodeLabel");
            postcodeLabel.Name = "postcodeLabel";
            // 
            // streetLabel
            // 
            resources.ApplyResources(streetLabel, "streetLabel");
            streetLabel.Name = "streetLabel";
            // 
            // emailLabel
            // 
            resources.ApplyResources(emailLabel, "emailLabel");
            emailLabel.Name = "emailLabel";
            // 
            // faxLabel
            // 
            resources.ApplyResources(faxLabel, "faxLabel");
            faxLabel.Name = "faxLabel";
            // 
            // telephoneLabel
            // 
            resources.ApplyResources(telephoneLabel, "telephoneLabel");
            telephoneLabel.Name = "telephoneLabel";
            // 
            // dICTextBox
            // 
            this.dICTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.dICTextBox, "dICTextBox");
            this.dICTextBox.Name = "dICTextBox";
            // 
            // firmTextBox
            // 
            this.firmTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.firmTextBox, "firmTextBox");
            this.firmTextBox.Name = "firmTextBox";
            // 
            // firstNameTextBox
            // 
            this.firstNameTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.firstNameTextBox, "firstNameTextBox");
            this.firstNameTextBox.Name = "firstNameTextBox";
            // 
            // iCOTextBox
            // 
            this.iCOTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.iCOTextBox, "iCOTextBox");
            this.iCOTextBox.Name = "iCOTextBox";
            // 
            // secondNameTextBox
            // 
            this.secondNameTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.secondNameTextBox, "secondNameTextBox");
            this.secondNameTextBox.Name = "secondNameTextBox";
            // 
            // cityTextBox
            // 
            this.cityTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.cityTextBox, "cityTextBox");
            this.cityTextBox.Name = "cityTextBox";
            // 
            // postcodeTextBox
            // 
            this.postcodeTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.postcodeTextBox, "postcodeTextBox");
            this.postcodeTextBox.Name = "postcodeTextBox";
            // 
            // streetTextBox
            // 
            this.streetTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.streetTextBox, "streetTextBox");
            this.streetTextBox.Name = "streetTextBox";
            // 
            // emailTextBox
            // 
            this.emailTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.emailTextBox, "emailTextBox");
            this.emailTextBox.Name = "emailTextBox";
            // 
            // faxTextBox
            // 
            this.faxTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.faxTextBox, "faxTextBox");
            this.faxTextBox.Name = "faxTextBox";
            // 
            // telephoneTextBox
            // 
            this.telephoneTextBox.EnterMoveNextControl = true;
            resources.ApplyResources(this.telephoneTextBox, "telephoneTextBox");
            this.telephoneTextBox.Name = "telephoneTextBox";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(PelneNo.BussinessObjects.SupplierEdit);
            // 
            // SupplierControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(emailLabel);
            this.Controls.Add(this.emailTextBox);
            this.Controls.Add(faxLabel);
            this.Controls.Add(this.faxTextBox);
            this.Controls.Add(telephoneLabel);
            this.Controls.Add(this.telephoneTextBox);
            this.Controls.Add(cityLabel);
            this.Controls.Add(this.cityTextBox);
            this.Controls.Add(postcodeLabel);
            this.Controls.Add(this.postcodeTextBox);
            this.Controls.Add(streetLabel);
            this.Controls.Add(this.streetTextBox);
            this.Controls.Add(dICLabel);
            this.Controls.Add(this.dICTextBox);
            this.Controls.Add(firmLabel);
            this.Controls.Add(this.firmTextBox);
            this.Controls.Add(firstNameLabel);
            this.Controls.Add(this.firstNameTextBox);
            this.Controls.Add(iCOLabel);
            this.Controls.Add(this.iCOTextBox);
            this.Controls.Add(secondNameLabel);
            this.Controls.Add(this.secondNameTextBox);
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "SupplierControl";
            ((System.ComponentModel.ISupportInitialize)(this.dICTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firmTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iCOTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.secondNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cityTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.postcodeTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.streetTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emailTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telephoneTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
