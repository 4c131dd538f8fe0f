// Stand-in for DevExpress XtraEditors (not served): form, user control and message box on plain Windows Forms.
using System;
using System.Linq;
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

        XtraForm activatedChild;
        bool created;

        // Under Mono, MdiClient.ActivateChild brings an MDI child forward without raising its Activated when the
        // focus has already made it the parent's ActiveControl or it was not deactivated since its last one. So the
        // parent raises it, once each time a child becomes the active one as on .NET: after Activate() (the tab
        // strip, the window list, the code, another child's closing) and when a click on its title bar or into it
        // gives it the focus.
        void RaiseChildActivated()
        {
            if (ActiveMdiChild is XtraForm child && child != activatedChild) child.OnActivated(EventArgs.Empty);
        }

        protected override void OnMdiChildActivate(EventArgs e) { RaiseChildActivated(); base.OnMdiChildActivate(e); }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_SETFOCUS = 7;
            if (m.Msg == WM_SETFOCUS) (MdiParent as XtraForm)?.RaiseChildActivated();
        }

        protected override void OnActivated(EventArgs e)
        {
            if (MdiParent is XtraForm parent)
            {
                if (parent.activatedChild == this) return;
                parent.activatedChild = this;
            }
            base.OnActivated(e);
        }

        // Under Mono a closed MDI child leaves its parent in its Closed event, raised before FormClosed, and the next
        // child is activated there; on .NET the closed child is still the active one during its FormClosed and the next
        // one is activated after it. So an MDI child raises Closed after FormClosed.
        protected override void OnClosed(EventArgs e) { if (!IsMdiChild) base.OnClosed(e); }

        // Under Mono the parent's close raises FormClosing and FormClosed for each MDI child, also for one that never got
        // its window (made but never shown); as on .NET, a form without a window gets neither.
        protected override void OnHandleCreated(EventArgs e) { created = true; base.OnHandleCreated(e); }

        protected override void OnFormClosing(FormClosingEventArgs e) { if (created) base.OnFormClosing(e); }

        // Under Mono the keyboard focus stays with a closed modal dialog's window, so keys reach no control (Ctrl+F4
        // closes no file); as on .NET, it goes back to the control that had it in the dialog's owner. A dialog shown
        // without one is owned on .NET by the window active when it opened; Mono leaves its Owner null (and knows no
        // active window without a window manager), so it is the window that had the focus then.
        Form opener;

        protected override void OnLoad(EventArgs e)
        {
            if (Modal) opener = Owner ?? FocusedForm();
            base.OnLoad(e);
        }

        internal static Form FocusedForm() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (created) base.OnFormClosed(e);
            if (IsMdiChild) base.OnClosed(EventArgs.Empty);
            if (Modal) opener?.ActiveControl?.Focus();
        }
    }

    public class XtraUserControl : UserControl { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => Show(() => MessageBox.Show(text));
        public static DialogResult Show(string text, string caption) => Show(() => MessageBox.Show(text, caption));
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => Show(() => MessageBox.Show(text, caption, buttons));
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            Show(() => MessageBox.Show(text, caption, buttons, icon));

        // Mono's message box, shown without an owner, leaves the focus with its closed window too (see XtraForm): it goes
        // back to the window that had it.
        private static DialogResult Show(Func<DialogResult> show)
        {
            Form opener = XtraForm.FocusedForm();
            DialogResult result = show();
            opener?.ActiveControl?.Focus();
            return result;
        }
    }
}
