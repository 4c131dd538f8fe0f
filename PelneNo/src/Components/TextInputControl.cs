/*
 * Supplies a single-line text editor for a popup edit. SetDataObject shows the value's text with
 * all of it selected, so typing replaces it, and GetDataObject returns the text trimmed.
 * ObjectChanged, OnOkClick and OnStornoClick all return true, so every edit counts as a change and
 * neither button is blocked.
 */
using System;
using System.Windows.Forms;
using PelneNo.Interfaces;
using DevExpress.XtraEditors;

namespace PelneNo.Components
{
    public partial class TextInputControl : XtraUserControl, PelneNo.Interfaces.IPopupEditControl
    {
        public TextInputControl()
        {
            InitializeComponent();
        }

        public TextInputControl(string message)
            : this()
        {
            SetDataObject(message);
        }

        public object GetDataObject()
        {
            return Input.Text.Trim();
        }

        public void SetDataObject(object dataObject)
        {
            Input.Text = dataObject.ToString();
            Input.SelectAll();
        }

        public bool ObjectChanged
        {
            get { return true; }
        }

        public bool OnOkClick()
        {
            return true;
        }

        public bool OnStornoClick()
        {
            return true;
        }
    }
}
