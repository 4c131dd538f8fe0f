/*
 * Wraps an editing control in a fixed-size modal dialog with OK and Storno buttons. AddControl
 * places the control and sizes the form around it, and Changed and Data forward to the control
 * through IPopupEditControl. The OK handler asks the control's OnOkClick whether the dialog may
 * finish with OK, then raises OkClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelneNo.Interfaces;
using DevExpress.XtraEditors;

namespace PelneNo.Components
{
	/// <summary>
	/// Zobrazuje Windows formu v modalnim rezimu.
    /// Nevraci DialogResult.OK pokud IPopupEditControl.OnOkClick()=false.
	/// </summary>
	public class PopupEditForm : DevExpress.XtraEditors.XtraForm
	{
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnStorno;

		/// <summary>
		/// Null until AddControl runs. While it is null, the button handlers skip the interface
		/// callbacks, but Changed and Data throw NullReferenceException.
		/// </summary>
		private Control popupEditControl;

        /// <summary>
        /// Vytvori novou instanci.
        /// </summary>
		public PopupEditForm()
		{
			InitializeComponent();           
		}

        /// <summary>
        /// Vytvori novou instanci.
        /// </summary>
        public PopupEditForm(string title)
            : this()
        {
            // Runs after the chained constructor's InitializeComponent, so this title overrides
            // any caption stored in the resources.
            this.Text = title;
        }

		/// <summary>
		/// Prida control s tlacitky pro Ok, Storno.
		/// </summary>
		/// <param name="ctrl">Control</param>
		public void AddControl(Control ctrl)
		{
			popupEditControl = ctrl;

            popupEditControl.Location = new Point(10, 10); ;
            // Example: a 400 by 300 control gives a 425 by 385 form, with 25 extra pixels in width
            // and 85 in height. A second call adds another control without removing the first, and
            // only the newest one is used afterwards.
            this.Size = new System.Drawing.Size(popupEditControl.Size.Width + 25, popupEditControl.Size.Height + 85);

			this.Controls.Add(popupEditControl);   
            this.Invalidate();
		}

		/// <summary>
		/// Informuje, je-li aktualni editovany objekt zmenen.
		/// </summary>
		public Boolean Changed
		{
			get { return (popupEditControl as IPopupEditControl).ObjectChanged; }
		}

		/// <summary>
		/// Ziskava nebo nastavuje aktualni editovany objekt.
		/// </summary>
		public Object Data
		{
			get { return (popupEditControl as IPopupEditControl).GetDataObject(); }
			set { (popupEditControl as IPopupEditControl).SetDataObject(value); }
		}

		/// <summary>
		/// Vola se po zmacknuti Ok tlacitka.
		/// </summary>
		public event EventHandler OkClick;

		/// <summary>
		/// Vola se po zmacknuti Storno tlacitka.
		/// </summary>
		public event EventHandler StornoClick;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupEditForm));
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnStorno = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btns_KeyDown);
            // 
            // btnStorno
            // 
            resources.ApplyResources(this.btnStorno, "btnStorno");
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            this.btnStorno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btns_KeyDown);
            // 
            // PopupEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnStorno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PopupEditForm_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btns_KeyDown);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void btnOk_Click(object sender, EventArgs e)
		{
			// OnOkClick returning false sets None, which keeps a modal form open. OkClick is
			// raised in either case.
			if(popupEditControl is IPopupEditControl && !(popupEditControl as IPopupEditControl).OnOkClick())
				this.DialogResult = DialogResult.None;
			else
				this.DialogResult = DialogResult.OK;

			if(OkClick!=null)
				OkClick (this, new EventArgs());
		}

		private void btnStorno_Click(object sender, EventArgs e)
		{
            if (popupEditControl is IPopupEditControl)
                (popupEditControl as IPopupEditControl).OnStornoClick();

			if(StornoClick!=null)
				StornoClick (this, new EventArgs());
		}

        private void PopupEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void btns_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form without calling OnStornoClick or raising StornoClick.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
	}
}
