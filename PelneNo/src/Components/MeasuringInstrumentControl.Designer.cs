namespace PelneNo.Components
{
    public partial class MeasuringInstrumentControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label calExpirlLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasuringInstrumentControl));
            this.boxCalNum = new DevExpress.XtraEditors.TextEdit();
            this.boxSerNum = new DevExpress.XtraEditors.TextEdit();
            this.boxType = new DevExpress.XtraEditors.TextEdit();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.boxCalExp = new DevExpress.XtraEditors.TextEdit();
            System.Windows.Forms.Label faxLabel;
            System.Windows.Forms.Label telephoneLabel;
            System.Windows.Forms.Label typeLabel;
            calExpirlLabel = new System.Windows.Forms.Label();
            faxLabel = new System.Windows.Forms.Label();
            telephoneLabel = new System.Windows.Forms.Label();
            typeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.boxCalNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxSerNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxCalExp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // calExpirlLabel
            // 
            resources.ApplyResources(calExpirlLabel, "calExpirlLabel");
            calExpirlLabel.Name = "calExpirlLabel";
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
            // typeLabel
            // 
            resources.ApplyResources(typeLabel, "typeLabel");
            typeLabel.Name = "typeLabel";
            // 
            // boxCalNum
            // 
            this.boxCalNum.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxCalNum, "boxCalNum");
            this.boxCalNum.Name = "boxCalNum";
            // 
            // boxSerNum
            // 
            this.boxSerNum.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxSerNum, "boxSerNum");
            this.boxSerNum.Name = "boxSerNum";
            // 
            // boxType
            // 
            this.boxType.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxType, "boxType");
            this.boxType.Name = "boxType";
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataSource = typeof(PelneNo.BussinessObjects.MeasInstrumentEdit);
            // 
            // boxCalExp
            // 
            this.boxCalExp.EnterMoveNextControl = true;
            resources.ApplyResources(this.boxCalExp, "boxCalExp");
            this.boxCalExp.Name = "boxCalExp";
            // 
            // MeasuringInstrumentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.boxCalExp);
            this.Controls.Add(calExpirlLabel);
            this.Controls.Add(faxLabel);
            this.Controls.Add(this.boxCalNum);
            this.Controls.Add(telephoneLabel);
            this.Controls.Add(this.boxSerNum);
            this.Controls.Add(typeLabel);
            this.Controls.Add(this.boxType);
            this.MinimumSize = new System.Drawing.Size(300, 0);
            this.Name = "MeasuringInstrumentControl";
            ((System.ComponentModel.ISupportInitialize)(this.boxCalNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxSerNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxCalExp.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit boxCalNum;
        private DevExpress.XtraEditors.TextEdit boxSerNum;
        private DevExpress.XtraEditors.TextEdit boxType;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.TextEdit boxCalExp;
    }
}
