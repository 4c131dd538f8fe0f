/*
 * A fixed-size dialog that lets the user pick one engineering inspector from a drop-down, or pick
 * all technicians. Callers fill the list with SetInspectors and can reveal the all button with
 * ShowButtAll. After the dialog closes, they read GetSelectedEngInspector and IsAllTechnicians.
 * The OK button, the all button and Enter in the combo each close the dialog with DialogResult.OK.
 * Only the all button also sets the flag, so IsAllTechnicians tells those cases apart.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using PelneNo.Dao;
namespace PelneNo.Components
{
	/// <summary>
	/// Summary description for EngineeringInspectorSelect.
	/// </summary>
	public class EngineeringInspectorSelect : DevExpress.XtraEditors.XtraForm
	{
        private DevExpress.XtraEditors.ComboBoxEdit boxEngineeringInspector;
        private System.Windows.Forms.Label labeSelectEngineeringInsp;
        private DevExpress.XtraEditors.DropDownButton btnOk;
        private DevExpress.XtraEditors.DropDownButton btnCancel;
        private DevExpress.XtraEditors.DropDownButton buttAllTech;
        /// <summary>
        /// True pri vybere vsetkych
        /// </summary>
        private bool allTech = false; 
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public EngineeringInspectorSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EngineeringInspectorSelect));
            this.boxEngineeringInspector = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labeSelectEngineeringInsp = new System.Windows.Forms.Label();
            this.btnOk = new DevExpress.XtraEditors.DropDownButton();
            this.btnCancel = new DevExpress.XtraEditors.DropDownButton();
            this.buttAllTech = new DevExpress.XtraEditors.DropDownButton();
            ((System.ComponentModel.ISupportInitialize)(this.boxEngineeringInspector.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // boxEngineeringInspector
            // 
            resources.ApplyResources(this.boxEngineeringInspector, "boxEngineeringInspector");
            this.boxEngineeringInspector.Name = "boxEngineeringInspector";
            this.boxEngineeringInspector.Properties.AllowFocused = false;
            this.boxEngineeringInspector.Properties.Appearance.Options.UseTextOptions = true;
            this.boxEngineeringInspector.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.boxEngineeringInspector.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.boxEngineeringInspector.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.boxEngineeringInspector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("boxEngineeringInspector.Properties.Buttons"))))});
            this.boxEngineeringInspector.Properties.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.boxEngineeringInspector.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.boxEngineeringInspector.Properties.ValidateOnEnterKey = true;
            this.boxEngineeringInspector.KeyDown += new System.Windows.Forms.KeyEventHandler(this.boxEngineeringInspector_KeyDown);
            // 
            // labeSelectEngineeringInsp
            // 
            resources.ApplyResources(this.labeSelectEngineeringInsp, "labeSelectEngineeringInsp");
            this.labeSelectEngineeringInsp.Name = "labeSelectEngineeringInsp";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.ShowArrowButton = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowArrowButton = false;
            // 
            // buttAllTech
            // 
            resources.ApplyResources(this.buttAllTech, "buttAllTech");
            this.buttAllTech.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttAllTech.MinimumSize = new System.Drawing.Size(79, 23);
            this.buttAllTech.Name = "buttAllTech";
            this.buttAllTech.ShowArrowButton = false;
            this.buttAllTech.Click += new System.EventHandler(this.buttAllTech_Click);
            // 
            // EngineeringInspectorSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttAllTech);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labeSelectEngineeringInsp);
            this.Controls.Add(this.boxEngineeringInspector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EngineeringInspectorSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.boxEngineeringInspector.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Replaces the list and selects the first item, so a non-empty list always opens with a
		/// selection.
		/// </summary>
		public void SetInspectors(IList inspectors){
            this.boxEngineeringInspector.Properties.Items.Clear();
            this.boxEngineeringInspector.Properties.Items.AddRange(inspectors);
            if(this.boxEngineeringInspector.Properties.Items.Count > 0){
                this.boxEngineeringInspector.SelectedIndex = 0;
            }
		}

		/// <summary>
		/// Returns null for an empty list, or when the selected item is not an
		/// EngineeringInspector, because of the as cast.
		/// </summary>
		public EngineeringInspector GetSelectedEngInspector(){
            if(this.boxEngineeringInspector.Properties.Items.Count==0){
                return null;
            }else{
                return boxEngineeringInspector.SelectedItem as EngineeringInspector;
            }
		}

        private void buttAllTech_Click(object sender, EventArgs e) {
            // The flag is never reset, so it stays true for the rest of this form's life.
            allTech = true;
        }

        public void ShowButtAll() {
            buttAllTech.Visible = true;
        }

        public bool IsAllTechnicians() {
            return allTech;
        }

        private void boxEngineeringInspector_KeyDown(object sender, KeyEventArgs e) {
            // Enter accepts the current selection just as the OK button does.
            if (e.KeyCode == Keys.Enter) {
                this.DialogResult = DialogResult.OK;
            }
        }
	}
}
