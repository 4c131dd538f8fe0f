// Stand-in for DevExpress XtraEditors DXErrorProvider (not served): typed errors shown as icons inside the controls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public ErrorInfo() { }
        public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; } = "";
        public ErrorType ErrorType { get; set; } = ErrorType.None;
    }

    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    public class DXErrorProvider : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        // Each control's mark is the icon of its error type at its right end, inside it, as the editors show their errors
        // (Mono's ErrorProvider adds its icon windows to the control's parent, where a table lays them out in cells of their own).
        readonly Dictionary<Control, PictureBox> marks = new Dictionary<Control, PictureBox>();
        readonly ToolTip tips = new ToolTip();
        readonly Dictionary<Control, ErrorInfo> set = new Dictionary<Control, ErrorInfo>();

        public DXErrorProvider(IContainer container) { container?.Add(this); }

        public ContainerControl ContainerControl { get; set; }

        // Warnings and information do not count as errors.
        public bool HasErrors
        {
            get
            {
                foreach (ErrorInfo e in set.Values)
                    if (!string.IsNullOrEmpty(e.ErrorText) && e.ErrorType != ErrorType.Warning && e.ErrorType != ErrorType.Information && e.ErrorType != ErrorType.None)
                        return true;
                return false;
            }
        }

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) { errorText = ""; set.Remove(control); }
            else set[control] = new ErrorInfo(errorText, errorType);
            if (errorText != "" && !marks.ContainsKey(control))
                control.Controls.Add(marks[control] = new PictureBox { Dock = DockStyle.Right, Width = 16, SizeMode = PictureBoxSizeMode.Zoom });
            if (!marks.TryGetValue(control, out PictureBox mark)) return;
            mark.Visible = errorText != "";
            if (errorText != "") mark.Image = (errorType == ErrorType.Warning ? SystemIcons.Warning : errorType == ErrorType.Information ? SystemIcons.Information : SystemIcons.Error).ToBitmap();
            tips.SetToolTip(mark, errorText);
        }

        // The callers ask for the middle right, where the mark stands.
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tips.Dispose();
            base.Dispose(disposing);
        }
    }
}
