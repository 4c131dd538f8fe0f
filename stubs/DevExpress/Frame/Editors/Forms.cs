// Stand-in for DevExpress XtraEditors (not served): form, user control and message box on plain Windows Forms.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm() { }

        public bool AllowFormSkin { get; set; } = true;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        protected virtual bool GetAllowSkin() => false;

        bool activated;
        protected override void OnActivated(EventArgs e) { activated = true; base.OnActivated(e); }

        // The tab strip and the window list activate an MDI child here: under Mono, Activate() brings
        // it forward without raising its Activated when one of its controls takes the focus.
        internal static void ActivateMdiChild(Form child)
        {
            var form = child as XtraForm;
            bool active = child.MdiParent?.ActiveMdiChild == child;
            if (form != null) form.activated = false;
            child.Activate();
            if (form != null && !active && !form.activated) form.OnActivated(EventArgs.Empty);
        }
    }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            MessageBox.Show(text, caption, buttons, icon);
    }
}
