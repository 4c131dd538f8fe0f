namespace PelneNo.Components {
    /// <summary>
    ///    Represents the {User Control}.
    /// </summary>
    public partial class TemplateListControl : DevExpress.XtraEditors.XtraUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.ListBoxControl listBoxTemplates;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
		#region Component Designer generated code

		private void InitializeComponent() {
			this.listBoxTemplates = new DevExpress.XtraEditors.ListBoxControl();
			((System.ComponentModel.ISupportInitialize)(this.listBoxTemplates)).BeginInit();
			this.SuspendLayout();
			// 
			// listBoxTemplates
			// 
			this.listBoxTemplates.Location = new System.Drawing.Point(0, 0);
			this.listBoxTemplates.Name = "listBoxTemplates";
			this.listBoxTemplates.Size = new System.Drawing.Size(208, 227);
			this.listBoxTemplates.TabIndex = 0;
			// 
			// TemplateListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listBoxTemplates);
			this.Name = "TemplateListControl";
			this.Size = new System.Drawing.Size(208, 227);
			((System.ComponentModel.ISupportInitialize)(this.listBoxTemplates)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
