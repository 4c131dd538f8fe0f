using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PelneNo.Components
{
    /// <summary>
    /// Help › About: program name, version and the licence holder (or demo mode).
    /// </summary>
    public class AboutForm : InfoForm
    {
        public AboutForm()
            : base("O programu", string.Format("BrabeTro 2\r\n\r\nVerze {0}\r\n\r\n{1}", StartForm.GetVersion(),
                StartForm.IsDemoModeEnabled() ? "DEMOVERZE" : "Licence: " + RevizeSecurity.GetInstance().Data.Firm))
        {
        }
    }

    /// <summary>
    /// A fixed dialog showing one text and an OK button; the base of the small info windows.
    /// </summary>
    public class InfoForm : XtraForm
    {
        public InfoForm(string title, string text)
        {
            LabelControl labelInfo = new LabelControl();
            labelInfo.Location = new Point(20, 20);
            labelInfo.Text = text;
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(200, 120);
            this.AcceptButton = btnOk;
            this.ClientSize = new Size(290, 160);
            this.Controls.Add(labelInfo);
            this.Controls.Add(btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
        }
    }
}
