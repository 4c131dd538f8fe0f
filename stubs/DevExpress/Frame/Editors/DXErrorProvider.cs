// Stand-in for DevExpress XtraEditors DXErrorProvider (not served): typed errors shown through WinForms ErrorProviders.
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

        readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly ErrorProvider warnings = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, Icon = SystemIcons.Warning };
        readonly ErrorProvider infos = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, Icon = SystemIcons.Information };
        readonly Dictionary<Control, ErrorInfo> set = new Dictionary<Control, ErrorInfo>();

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public DXErrorProvider(ContainerControl parentControl) { ContainerControl = parentControl; }

        public ContainerControl ContainerControl
        {
            get => errors.ContainerControl;
            set { errors.ContainerControl = value; warnings.ContainerControl = value; infos.ContainerControl = value; }
        }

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

        public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None) { errorText = ""; set.Remove(control); }
            else set[control] = new ErrorInfo(errorText, errorType);
            ErrorProvider target = errorType == ErrorType.Warning ? warnings : errorType == ErrorType.Information ? infos : errors;
            foreach (ErrorProvider p in new[] { errors, warnings, infos }) p.SetError(control, p == target ? errorText : "");
        }

        public string GetError(Control control) => set.TryGetValue(control, out ErrorInfo e) ? e.ErrorText : "";
        public ErrorType GetErrorType(Control control) => set.TryGetValue(control, out ErrorInfo e) ? e.ErrorType : ErrorType.None;

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment)
        {
            foreach (ErrorProvider p in new[] { errors, warnings, infos }) p.SetIconAlignment(control, alignment);
        }

        public void ClearErrors()
        {
            foreach (Control c in new List<Control>(set.Keys)) SetError(c, "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { errors.Dispose(); warnings.Dispose(); infos.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
