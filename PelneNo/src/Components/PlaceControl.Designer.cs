namespace PelneNo.Components
{
	partial class PlaceControl
	{
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaceControl));
			this.panelPlace = new DevExpress.XtraEditors.PanelControl();
			this.btnStorno = new DevExpress.XtraEditors.DropDownButton();
			this.btnOk = new DevExpress.XtraEditors.DropDownButton();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.dropDownAttachements = new DevExpress.XtraEditors.DropDownButton();
			this.labelSortingKey = new System.Windows.Forms.Label();
			this.textEditSortingKey = new DevExpress.XtraEditors.TextEdit();
			this.userValuesControl1 = new UserValuesControl();
			this.labelValues = new System.Windows.Forms.Label();
			this.memoNote = new DevExpress.XtraEditors.MemoEdit();
			this.labelNote = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.textEditName = new DevExpress.XtraEditors.TextEdit();
			this.labelMain = new DevExpress.XtraEditors.LabelControl();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelPlace)).BeginInit();
			this.panelPlace.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditSortingKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelPlace
			// 
			this.panelPlace.Controls.Add(this.btnStorno);
			this.panelPlace.Controls.Add(this.btnOk);
			this.panelPlace.Controls.Add(this.xtraScrollableControl1);
			this.panelPlace.Controls.Add(this.labelMain);
			resources.ApplyResources(this.panelPlace, "panelPlace");
			this.panelPlace.Name = "panelPlace";
			// 
			// btnStorno
			// 
			resources.ApplyResources(this.btnStorno, "btnStorno");
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.ShowArrowButton = false;
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.ShowArrowButton = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// xtraScrollableControl1
			// 
			resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
			this.xtraScrollableControl1.Controls.Add(this.dropDownAttachements);
			this.xtraScrollableControl1.Controls.Add(this.labelSortingKey);
			this.xtraScrollableControl1.Controls.Add(this.textEditSortingKey);
			this.xtraScrollableControl1.Controls.Add(this.userValuesControl1);
			this.xtraScrollableControl1.Controls.Add(this.labelValues);
			this.xtraScrollableControl1.Controls.Add(this.memoNote);
			this.xtraScrollableControl1.Controls.Add(this.labelNote);
			this.xtraScrollableControl1.Controls.Add(this.labelName);
			this.xtraScrollableControl1.Controls.Add(this.textEditName);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			// 
			// dropDownAttachements
			// 
			this.dropDownAttachements.Image = ((System.Drawing.Image)(resources.GetObject("dropDownAttachements.Image")));
			resources.ApplyResources(this.dropDownAttachements, "dropDownAttachements");
			this.dropDownAttachements.Name = "dropDownAttachements";
			this.dropDownAttachements.ShowArrowButton = false;
			this.dropDownAttachements.Click += new System.EventHandler(this.dropDownAttachements_Click);
			// 
			// labelSortingKey
			// 
			resources.ApplyResources(this.labelSortingKey, "labelSortingKey");
			this.labelSortingKey.Name = "labelSortingKey";
			// 
			// textEditSortingKey
			// 
			this.textEditSortingKey.EnterMoveNextControl = true;
			resources.ApplyResources(this.textEditSortingKey, "textEditSortingKey");
			this.textEditSortingKey.Name = "textEditSortingKey";
			this.textEditSortingKey.Leave += new System.EventHandler(this.edit_Leave);
			this.textEditSortingKey.Enter += new System.EventHandler(this.edit_Enter);
			// 
			// userValuesControl1
			// 
			this.userValuesControl1.DataMember = "";
			resources.ApplyResources(this.userValuesControl1, "userValuesControl1");
			this.userValuesControl1.Name = "userValuesControl1";
			this.userValuesControl1.DataChanged += new System.EventHandler(this.userValuesControl1_DataChanged);
			// 
			// labelValues
			// 
			resources.ApplyResources(this.labelValues, "labelValues");
			this.labelValues.Name = "labelValues";
			// 
			// memoNote
			// 
			this.memoNote.EnterMoveNextControl = true;
			resources.ApplyResources(this.memoNote, "memoNote");
			this.memoNote.Name = "memoNote";
			this.memoNote.Leave += new System.EventHandler(this.edit_Leave);
			this.memoNote.Enter += new System.EventHandler(this.edit_Enter);
			// 
			// labelNote
			// 
			resources.ApplyResources(this.labelNote, "labelNote");
			this.labelNote.Name = "labelNote";
			// 
			// labelName
			// 
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// textEditName
			// 
			this.textEditName.EnterMoveNextControl = true;
			resources.ApplyResources(this.textEditName, "textEditName");
			this.textEditName.Name = "textEditName";
			this.textEditName.Leave += new System.EventHandler(this.edit_Leave);
			this.textEditName.Enter += new System.EventHandler(this.edit_Enter);
			// 
			// labelMain
			// 
			this.labelMain.Appearance.BackColor = System.Drawing.Color.Gray;
			this.labelMain.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.labelMain.Appearance.ForeColor = System.Drawing.Color.White;
			this.labelMain.Appearance.Image = global::PelneNo.Properties.Resources.iPlace;
			this.labelMain.Appearance.Options.UseBackColor = true;
			this.labelMain.Appearance.Options.UseFont = true;
			this.labelMain.Appearance.Options.UseForeColor = true;
			this.labelMain.Appearance.Options.UseImage = true;
			resources.ApplyResources(this.labelMain, "labelMain");
			this.labelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.labelMain.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.labelMain.Name = "labelMain";
			// 
			// dxErrorProvider1
			// 
			this.dxErrorProvider1.ContainerControl = this;
			// 
			// bindingSource1
			// 
			this.bindingSource1.DataSource = typeof(PelneNo.BussinessObjects.PlaceEdit);
			// 
			// PlaceControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelPlace);
			this.Name = "PlaceControl";
			((System.ComponentModel.ISupportInitialize)(this.panelPlace)).EndInit();
			this.panelPlace.ResumeLayout(false);
			this.panelPlace.PerformLayout();
			this.xtraScrollableControl1.ResumeLayout(false);
			this.xtraScrollableControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditSortingKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			this.ResumeLayout(false);
		}
		
		private DevExpress.XtraEditors.PanelControl panelPlace;
		private DevExpress.XtraEditors.LabelControl labelMain;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		private DevExpress.XtraEditors.MemoEdit memoNote;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.Label labelName;
		private DevExpress.XtraEditors.TextEdit textEditName;
		private System.Windows.Forms.Label labelValues;
		private System.Windows.Forms.BindingSource bindingSource1;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
		private DevExpress.XtraEditors.DropDownButton btnStorno;
		private DevExpress.XtraEditors.DropDownButton btnOk;
		private UserValuesControl userValuesControl1;
		private System.Windows.Forms.Label labelSortingKey;
		private DevExpress.XtraEditors.TextEdit textEditSortingKey;
		private DevExpress.XtraEditors.DropDownButton dropDownAttachements;
	}
}
